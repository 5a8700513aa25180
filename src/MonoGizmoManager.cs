/*
 * Draws debug text over the game view from one lazily created object: short-lived popups at world
 * points, labels that follow transforms, and one fixed HUD text line. Callers reach it through
 * GetInstance, then queue entries with PopupTextAtWorld, StickTextToTransform (or its NPC and
 * player health wrappers) or SetCommonText. OnGUI walks both entry lists on every GUI event and
 * projects world positions through Camera.main into GUI coordinates. A coroutine removes each
 * popup after two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace QuavaVan
{
    public partial class MonoGizmoManager : MonoBehaviour
    {
        /// <summary>
        /// Shared instance handed out by GetInstance; it is set only there and reset to null in
        /// OnDestroy, so a later call builds a fresh object.
        /// </summary>
        private static MonoGizmoManager instance;

        private System.Collections.Generic.List<GizmoData.WorldTextEntry> worldTexts;

        private System.Collections.Generic.List<GizmoData.StickyTextEntry> stickyTexts;

        private GUIStyle worldTextStyle;

        private GUIStyle stickyTextStyle;

        private Font textFont;

        private Vector3 lastPopupPosition;

        private string commonText;

        public MonoGizmoManager()
        {
        }

        public static MonoGizmoManager GetInstance()
        {
            if (MonoGizmoManager.instance != null)
            {
                return MonoGizmoManager.instance;
            }
            // AddComponent runs Awake at once, so both lists and the HUD text object exist before
            // the instance is returned.
            GameObject gameObject = new GameObject("GizmoManager");
            gameObject.AddComponent(typeof(MonoGizmoManager));
            MonoGizmoManager.instance = gameObject.GetComponent<MonoGizmoManager>();
            return MonoGizmoManager.instance;
        }

        public void Awake()
        {
            this.worldTexts = new System.Collections.Generic.List<GizmoData.WorldTextEntry>();
            this.stickyTexts = new System.Collections.Generic.List<GizmoData.StickyTextEntry>();
            // The as cast yields null if the loaded asset is not a Font, and textFont.material
            // further down then throws.
            this.textFont = (AssetBundleManager.abl().apbh("FontsV2/Helvetica") as Font);
            this.worldTextStyle = new GUIStyle();
            this.worldTextStyle.font = this.textFont;
            this.worldTextStyle.normal.textColor = Color.red;
            this.worldTextStyle.fontSize = 30;
            this.stickyTextStyle = new GUIStyle();
            this.stickyTextStyle.font = this.textFont;
            this.stickyTextStyle.normal.textColor = Color.green;
            this.stickyTextStyle.fontSize = 30;
            this.lastPopupPosition = Vector3.zero;
            this.commonText = string.Empty;
            // OnGUI looks this child up by the name "CommonText" on every call, so the name here
            // and the Find there must match.
            GameObject gameObject = new GameObject("CommonText");
            gameObject.transform.parent = base.transform;
            gameObject.transform.localScale = Vector3.one * 14f;
            // Integer division comes before the subtraction. If GetScreenWidth() returned 1280, x would be
            // 1280 / 2 - 40 = 600. With the MiddleRight anchor, the text ends there and grows
            // leftward.
            gameObject.transform.localPosition = new Vector3((float)(GlobalVars.GetScreenWidth() / 2 - 40), 200f, 0f);
            gameObject.layer = LayerMask.NameToLayer("HUDLayer");
            TextMesh textMesh = gameObject.AddComponent<TextMesh>();
            textMesh.anchor = TextAnchor.MiddleRight;
            textMesh.font = this.textFont;
            textMesh.fontSize = 30;
            textMesh.color = Color.green;
            gameObject.GetComponent<MeshRenderer>().material = this.textFont.material;
        }

        public void OnGUI()
        {
            using (List<GizmoData.WorldTextEntry>.Enumerator enumerator = this.worldTexts.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GizmoData.WorldTextEntry current = enumerator.Current;
                    // WorldToScreenPoint measures y from the bottom of the screen while GUI rects
                    // measure from the top, hence Screen.height - vector.y. Subtracting Age lifts
                    // the label one pixel per OnGUI call, so at Age 30 it sits 30 pixels higher.
                    Vector2 vector = Camera.main.WorldToScreenPoint(current.Position);
                    GUI.Label(new Rect(vector.x, (float)Screen.height - vector.y - (float)current.Age, 50f, 20f), current.Text, this.worldTextStyle);
                    // WorldTextEntry is a class, so this increment persists in the list. OnGUI can
                    // run several times per frame, so Age counts GUI events, not frames.
                    current.Age++;
                }
            }
            // Walking backwards lets RemoveAt drop an entry without skipping the one after it.
            for (int i = this.stickyTexts.Count - 1; i >= 0; i--)
            {
                GizmoData.StickyTextEntry entry = this.stickyTexts[i];
                // The text function runs on every GUI event, so the label shows the current value.
                // A destroyed target (Unity's overloaded null check) or an empty string removes
                // the entry for good.
                string str = string.Empty + entry.TextFunc.Invoke();
                if (entry.Target == null || str == string.Empty)
                {
                    this.stickyTexts.RemoveAt(i);
                }
                else
                {
                    Vector2 vector2 = Camera.main.WorldToScreenPoint(entry.Target.position);
                    GUI.Label(new Rect(vector2.x + entry.Offset.x, (float)Screen.height - vector2.y + entry.Offset.y, 50f, 20f), "" + str, this.stickyTextStyle);
                }
            }
            base.transform.Find("CommonText").GetComponent<TextMesh>().text = this.commonText;
        }

        public void SetCommonText(string settext)
        {
            this.commonText = settext;
        }

        public void StickTextToTransform(Transform parent, Vector2 offset, Func<string> textFunc)
        {
            GizmoData.StickyTextEntry item = new GizmoData.StickyTextEntry(parent, offset, textFunc);
            this.stickyTexts.Add(item);
        }

        public void StickNPCHealth(BaseNPC npc)
        {
            MonoGizmoManager.NpcHealthState state = new MonoGizmoManager.NpcHealthState();
            state.acrm = npc;
            // The state object captures the NPC so the delegate reads its HP each time OnGUI asks,
            // and the -25 x offset moves the label left of the projected point.
            this.StickTextToTransform(state.acrm.apiw(), new Vector2(-25f, 0f), new Func<string>(state.acrn));
        }

        public void StickPlayerHealth(BasicPlayer player)
        {
            MonoGizmoManager.PlayerHealthState state = new MonoGizmoManager.PlayerHealthState();
            state.acro = player;
            this.StickTextToTransform(state.acro.GetPLHips(), new Vector2(-25f, 0f), new Func<string>(state.acrp));
        }

        public void PopupTextAtWorld(Vector3 pos, string text)
        {
            // Only the last position is remembered. Two popups at (0,0,0) put the second at
            // (0,50,0), but a third at (0,0,0) differs from that stored value and lands on the
            // first.
            if (this.lastPopupPosition == pos)
            {
                pos.y += 50f;
            }
            this.lastPopupPosition = pos;
            Coroutine routine = base.StartCoroutine(this.PopupTextRoutine(pos, text));
        }

        private IEnumerator PopupTextRoutine(Vector3 pos, string text)
        {
            // This 50 is added in world units before projection, on top of any shift already made
            // in PopupTextAtWorld.
            pos.y += 50f;
            GizmoData.WorldTextEntry entry = new GizmoData.WorldTextEntry(pos, text);
            this.worldTexts.Add(entry);
            yield return new WaitForSeconds(2f);
            // The entry is removed by reference, so another entry with the same text and position
            // stays in the list.
            this.worldTexts.Remove(entry);
        }

        public void OnDestroy()
        {
            MonoGizmoManager.instance = null;
        }

        private sealed partial class NpcHealthState
        {
            internal BaseNPC acrm;

            internal string acrn()
            {
                return string.Empty + this.acrm.GetHp();
            }
        }

        private sealed partial class PlayerHealthState
        {
            internal BasicPlayer acro;

            internal string acrp()
            {
                return string.Empty + this.acro.getCurHP();
            }
        }
    }
}

namespace GizmoData
{
    internal sealed class WorldTextEntry
    {
        public Vector3 Position;

        public string Text;

        /// <summary>
        /// Counts the OnGUI calls since the entry was added and serves as a pixel lift.
        /// </summary>
        public int Age;

        public WorldTextEntry(Vector3 a, string b)
        {
            this.Position = a;
            this.Text = b;
            this.Age = 0;
        }
    }

    internal sealed class StickyTextEntry
    {
        /// <summary>
        /// Invoked on every GUI event; returning an empty string tells OnGUI to drop the entry.
        /// </summary>
        public Func<string> TextFunc;

        public Transform Target;

        public Vector2 Offset;

        public StickyTextEntry(Transform a, Vector2 b, Func<string> g)
        {
            this.Target = a;
            this.Offset = b;
            this.TextFunc = g;
        }
    }
}
