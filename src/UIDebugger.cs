/*
 * Gives testers a debug-only way to type commands on the device and shows live counts of loaded
 * objects. Update opens the touch keyboard on a four-finger touch, copies its text while it is
 * open, and when it closes runs a few local commands and sends the text to the server as a
 * GMTalkPacket. OnGUI, when GlobalVars.AMOUNT_DEBUGGER is also set, recounts loaded assets and
 * managed memory about once a second and draws them as labels. The remaining methods log loaded
 * assets or parse the same text field for prefixed commands and send request packets; nothing in
 * this class calls them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class UIDebugger : MonoBehaviour
    {
        /// <summary>
        /// Holds a keyboard only from the frame it is opened until the frame its done flag is seen.
        /// </summary>
        private TouchScreenKeyboard keyboard;

        /// <summary>
        /// Keeps the last entered text after the keyboard closes, so the next keyboard opens with
        /// it already filled in; only the FL command clears it.
        /// </summary>
        private string text = string.Empty;

        /// <summary>
        /// Cached counts redrawn on each OnGUI call and refreshed only when _timeLeft runs out.
        /// </summary>
        protected int _all;

        protected int _tex;

        protected int _aud;

        protected int _meh;

        protected int _mat;

        protected int _gbj;

        protected int _com;

        protected long _mem;

        /// <summary>
        /// Starts at 0, so the first OnGUI pass takes the counts at once.
        /// </summary>
        protected float _timeLeft;

        public void Start()
        {
        }

        public void Update()
        {
            if (!GlobalVars.IS_DEBUG)
            {
                return;
            }
            // The check runs every frame, so holding four fingers reopens the keyboard each frame
            // and replaces the reference.
            if (Input.touchCount >= 4)
            {
                this.keyboard = TouchScreenKeyboard.Open(this.text, TouchScreenKeyboardType.Default, false, false, false, false);
            }
            if (this.keyboard != null)
            {
                if (this.keyboard.active)
                {
                    this.text = this.keyboard.text;
                }
            }
            if (this.keyboard != null)
            {
                // The reference is dropped first, so the commands below run once per closed
                // keyboard.
                if (this.keyboard.done)
                {
                    this.keyboard = null;
                    // FL needs an object named BasicLevel in the scene; without one, FL matches no
                    // other case and is only sent to the server.
                    if (this.text == "FL" && GameObject.Find("BasicLevel"))
                    {
                        MonoBasicLevel.levelManager.ShowCollider(true);
                        this.text = string.Empty;
                    }
                    else
                    {
                        if (this.text == "CON")
                        {
                            SPGeneralLogic.UpdateConnectionDialogInDebug(true);
                        }
                        else
                        {
                            if (this.text == "COFF")
                            {
                                SPGeneralLogic.UpdateConnectionDialogInDebug(false);
                            }
                            else
                            {
                                if (this.text == "MINI")
                                {
                                    MapMiniGameGeneralLogic.ReplayLastMiniGame();
                                }
                                else
                                {
                                    if (this.text == "UNSEENEXT")
                                    {
                                        StoryGeneralLogic.SkipOneUnseenStory();
                                    }
                                }
                            }
                        }
                    }
                    // Every non-empty text is sent, including CON, COFF, MINI and UNSEENEXT after
                    // their local action; FL is not, since it cleared the text.
                    if (this.text != string.Empty)
                    {
                        GMTalkPacket packet = new GMTalkPacket(this.text);
                        MonoNetworkManagerV2.GetInstance().SendPack(packet);
                    }
                }
            }
        }

        public void OnGUI()
        {
            if (!GlobalVars.IS_DEBUG)
            {
                return;
            }
            if (!GlobalVars.AMOUNT_DEBUGGER)
            {
                return;
            }
            // OnGUI can run several times a frame, once per GUI event, and each run subtracts that
            // frame's deltaTime, so the refresh can come sooner than a second.
            this._timeLeft -= Time.deltaTime;
            if (this._timeLeft < 0f)
            {
                this._timeLeft = 1f;
                // Each FindObjectsOfTypeAll call walks every loaded object of the type, assets and
                // inactive ones included, which is why the counts are only refreshed when the
                // countdown ends.
                this._all = Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Object)).Length;
                this._tex = Resources.FindObjectsOfTypeAll(typeof(Texture)).Length;
                this._aud = Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length;
                this._meh = Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length;
                this._mat = Resources.FindObjectsOfTypeAll(typeof(Material)).Length;
                this._gbj = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length;
                this._com = Resources.FindObjectsOfTypeAll(typeof(Component)).Length;
                // Passing true lets a collection run before measuring, and dividing by 1024 gives
                // kilobytes, so 5,242,880 bytes shows as 5120.
                this._mem = GC.GetTotalMemory(true) / 1024L;
            }
            GUILayout.Label("All " + this._all, new GUILayoutOption[0]);
            GUILayout.Label("Textures " + this._tex, new GUILayoutOption[0]);
            GUILayout.Label("AudioClips " + this._aud, new GUILayoutOption[0]);
            GUILayout.Label("Meshes " + this._meh, new GUILayoutOption[0]);
            GUILayout.Label("Materials " + this._mat, new GUILayoutOption[0]);
            GUILayout.Label("GameObjects " + this._gbj, new GUILayoutOption[0]);
            GUILayout.Label("Components " + this._com, new GUILayoutOption[0]);
            GUILayout.Label("Total Mem " + this._mem, new GUILayoutOption[0]);
        }

        public void PrintAllTextureLoaded()
        {
            UnityEngine.Object[] array = Resources.FindObjectsOfTypeAll(typeof(Texture));
            for (int i = 0; i < array.Length; i++)
            {
                Texture texture = array[i] as Texture;
                // Only textures at least 128 in both width and height are logged; a 256 by 64
                // texture is skipped.
                if (texture.width >= 128)
                {
                    if (texture.height >= 128)
                    {
                        SuperDebug.Log(0, (array[i] as Texture).name + ":" + texture.width + "," + texture.height);
                    }
                }
            }
            SuperDebug.Log(0, "*********************************");
        }

        public void PrintAllMaterialLoaded()
        {
            UnityEngine.Object[] array = Resources.FindObjectsOfTypeAll(typeof(Material));
            for (int i = 0; i < array.Length; i++)
            {
                SuperDebug.Log(0, (array[i] as Material).name);
            }
            SuperDebug.Log(0, "*********************************");
        }

        public void PrintAllGameObjectLoaded()
        {
            UnityEngine.Object[] array = Resources.FindObjectsOfTypeAll(typeof(GameObject));
            for (int i = 0; i < array.Length; i++)
            {
                SuperDebug.Log(0, (array[i] as GameObject).name);
            }
            SuperDebug.Log(0, "*********************************");
        }

        public void UpdatePetCheatCode()
        {
            // Commands are split on single spaces and read with int.Parse; a missing second token
            // skips the send, but a non-numeric one, or an empty token from a double space, throws
            // FormatException.
            if (this.text.StartsWith("//CHANGEPET"))
            {
                string[] array = this.text.Split(new char[]
                {
                    ' '
                });
                if (array.Length >= 2)
                {
                    RequestStatusManager.SendFetchPetChangePetPacket(int.Parse(array[1]));
                }
            }
            else
            {
                if (this.text.StartsWith("//FULLPETSYN"))
                {
                    string[] array2 = this.text.Split(new char[]
                    {
                        ' '
                    });
                    if (array2.Length >= 2)
                    {
                        RequestStatusManager.SendFetchPetFullSynPacket(int.Parse(array2[1]));
                    }
                }
                else
                {
                    if (this.text.StartsWith("//EVOPET"))
                    {
                        string[] array3 = this.text.Split(new char[]
                        {
                            ' '
                        });
                        if (array3.Length >= 2)
                        {
                            RequestStatusManager.SendFetchPetEvolvePacket(int.Parse(array3[1]));
                        }
                    }
                    else
                    {
                        // //FEEDPET always sends: with no id the pet id is 0, and tokens from the
                        // third on become the list, so "//FEEDPET 12 3 4" sends 12 with {3, 4}.
                        if (this.text.StartsWith("//FEEDPET"))
                        {
                            string[] array4 = this.text.Split(new char[]
                            {
                                ' '
                            });
                            int petIID = 0;
                            List<int> list = new List<int>();
                            if (array4.Length >= 2)
                            {
                                petIID = int.Parse(array4[1]);
                            }
                            if (array4.Length >= 3)
                            {
                                for (int i = 2; i < array4.Length; i++)
                                {
                                    list.Add(int.Parse(array4[i]));
                                }
                            }
                            RequestStatusManager.SendFetchPetFeedPacket(petIID, list.ToArray());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignores the text field and sends three fixed FETCH strings in order; each send happens
        /// whether or not the one before it succeeded.
        /// </summary>
        public void UpdateFetchSpecialCheatCode()
        {
            GMTalkPacket packet = null;
            packet = new GMTalkPacket("FETCH 99;108;147;185;226;");
            bool firstSent = MonoNetworkManagerV2.GetInstance().SendPack(packet);
            packet = new GMTalkPacket("FETCH 247;1055;1057;1102;2086;");
            bool secondSent = MonoNetworkManagerV2.GetInstance().SendPack(packet);
            packet = new GMTalkPacket("FETCH 2048;94;153;159;290;");
            bool thirdSent = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }

        public void UpdateFetchStoreAndRankCheatCode()
        {
            if (this.text.StartsWith("//FETCHSTORE"))
            {
                string[] array = this.text.Split(new char[]
                {
                    ' '
                });
                if (array.Length >= 2)
                {
                    // The enum cast accepts any integer, so an unknown store type is passed on as
                    // it is.
                    RequestStatusManager.SendFetchStoreInfoPacket((StoreType)int.Parse(array[1]));
                }
            }
            else
            {
                if (this.text.StartsWith("//FETCHRANK"))
                {
                    string[] array2 = this.text.Split(new char[]
                    {
                        ' '
                    });
                    // //FETCHRANK needs a type and one value, so "//FETCHRANK 2 5" sends type 2
                    // with the array {5}; tokens after the third are ignored.
                    if (array2.Length >= 3)
                    {
                        RequestStatusManager.SendFetchHighestRankPacket((RankInfoType)int.Parse(array2[1]), new int[]
                        {
                            int.Parse(array2[2])
                        });
                    }
                }
            }
        }

        private void UpdateInvincible()
        {
            // Only the prefix is checked, and anything typed after //INVINCIBLE is ignored.
            if (this.text.StartsWith("//INVINCIBLE"))
            {
                MonoBasicLevel.levelManager.GetPlayer().ucm(true);
            }
        }
    }
}
