/*
 * Keeps the static state of the map mini game between plays: a hit count, reward and out-twins
 * counters, a list of start positions carrying a shader flag, the stored placement of a left and a
 * right piece, and the last play and receive times. Init resets the counters and positions. It
 * also loads the last play time and the in-progress index from LanraRaGameDataV2, creating both on
 * first run. ShowDailyPlay combines the hit count with both times to decide whether a play is
 * offered. UpdateLastPlayTime and Reset move those times, and the store and set pairs save
 * transform state and write it back later.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MapMiniGameGeneralLogic
    {
        private static int mRewardCount;
        /// <summary>
        /// Must be above zero for ShowDailyPlay to return true. Init sets it to 0, so no play is
        /// offered until SetHitCount gives a positive count.
        /// </summary>
        private static int mEffectiveHitCount;
        private static int mOutTwinsCount;

        /// <summary>
        /// Each entry holds a local x and y, with z reused as a flag: 1 for an item whose name
        /// contains FireB, otherwise 0.
        /// </summary>
        private static List<Vector3> mLStartPosAndShader;
        private static int mLAwardCount;
        /// <summary>
        /// Placement saved by StoreAwardCnt and written back by SetAwardCnt. The angles are the z
        /// component of the local rotation quaternion, not degrees.
        /// </summary>
        private static Vector2 mRefLPos;
        private static Vector2 mRefRPos;
        private static float mRefLAngle;
        private static float mRefRAngle;

        /// <summary>
        /// Persisted under MiniGameLastPlayedTime as a string, whereas mLastReceiveTime lives only
        /// in memory.
        /// </summary>
        private static DateTime mLastPlayTime;
        private static bool mShowOldPlayerEvent;

        public const int TIME_QUARTER = 1;
        public const int TIME_BEER = 2;
        public const int TIME_WEEK = 3;

        protected static readonly string[] DATA_KEY_PLAYER_PREFERENCE = new string[] { "MiniGameLastPlayedTime", "MiniGameInProgressIx" };

        public static TimeSpan TIME_FOR_RECEIVE_HOUR = new TimeSpan(0, 5, 0);
        public static TimeSpan TIME_FOR_RECEIVE_QUARTER = new TimeSpan(0, 30, 0);
        public static  readonly int[] ACTION_WEIGHT = new int[]
        {
            0x2,
            0x5,
            0x8,
            0xe
        };
        /// <summary>
        /// Starts at the moment the class loads, so ShowDailyPlay returns false for the first five
        /// minutes unless SetLastReceiveTime or Reset moves it back.
        /// </summary>
        private static DateTime mLastReceiveTime = DateTime.Now;

        public MapMiniGameGeneralLogic()
        {
        }

        /// <summary>
        /// Does not touch mLastReceiveTime, so calling Init again leaves the receive cooldown
        /// running.
        /// </summary>
        public static void Init()
        {
            SetHitCount(0);
            mShowOldPlayerEvent = false;
            InitRewardCount();
            InitOutTwinsCount();
            InitStartPosAndShader();
            InitAngles();

            if (!LanraRaGameDataV2.GetInstance().hasKey("MiniGameLastPlayedTime"))
            {
                // A first run saves 1970 as the last play time, so the 30-minute play gap is
                // already met.
                mLastPlayTime = new DateTime(0x7b2, 1, 1);
                LanraRaGameDataV2.GetInstance().setString("MiniGameLastPlayedTime", mLastPlayTime.ToString());
            }
            else
            {
                // DateTime.TryParse reads back the string written by ToString on this device; if a
                // culture change between save and load makes it unreadable, 1970 is used instead.
                if (!DateTime.TryParse(LanraRaGameDataV2.GetInstance().getString("MiniGameLastPlayedTime"), out mLastPlayTime))
                {
                    mLastPlayTime = new DateTime(0x7b2, 1, 1);
                }
            }

            // The in-progress index defaults to 0 only when absent; an existing value survives
            // Init.
            if (!LanraRaGameDataV2.GetInstance().hasKey("MiniGameInProgressIx"))
            {
                LanraRaGameDataV2.GetInstance().setInt("MiniGameInProgressIx", 0);
            }
        }

        //=========================================================================
        // Daily
        //=========================================================================
        public static bool ShowDailyPlay()
        {
            // check effective hit
            if(mEffectiveHitCount <= 0)
            {
                return false;
            }

            // check last receive time
            DateTime now = DateTime.Now;
            // Receive cooldown: TIME_FOR_RECEIVE_HOUR is five minutes, so a chance received at
            // 10:00 blocks the offer until 10:05.
            if(mLastReceiveTime + TIME_FOR_RECEIVE_HOUR > now)
            {
                return false;
            }

            // check last play time
            if(mLastPlayTime + TIME_FOR_RECEIVE_QUARTER < now)
            {
                return true;
            }

            return false;
        }

        /// <summary>The time the last chance was received, as the chance reply names it.</summary>
        public static void SetLastReceiveTime(DateTime receiveTime)
        {
            mLastReceiveTime = receiveTime;
        }

        public static void UpdateLastPlayTime()
        {
            mLastPlayTime = DateTime.Now;
            // Written with the device culture by ToString; Init reads it back with TryParse.
            LanraRaGameDataV2.GetInstance().setString("MiniGameLastPlayedTime", mLastPlayTime.ToString());
        }

        //=========================================================================
        // Minigame process
        //=========================================================================
        public static int GetMinigameIx()
        {
            // Read from LanraRaGameDataV2 on every call rather than cached, so it reflects
            // SetMinigameIx at once.
            return LanraRaGameDataV2.GetInstance().getInt("MiniGameInProgressIx");
        }

        public static void SetMinigameIx(int ix)
        {
            LanraRaGameDataV2.GetInstance().setInt("MiniGameInProgressIx", ix);
        }

        //=========================================================================
        // Effective hit 
        //=========================================================================
        public static void SetHitCount(int count)
        {
            mEffectiveHitCount = count;
        }

        //=========================================================================
        // Reward count
        //=========================================================================
        public static void SetRewardCount(int count)
        {
            mRewardCount = count;
        }

        public static int GetRewardCount()
        {
            return mRewardCount;
        }

        public static void InitRewardCount()
        {
            mRewardCount = 0;
        }

        //=========================================================================
        // Out twins count
        //=========================================================================
        public static void SetOutTwinsCount(int count)
        {
            mOutTwinsCount = count;
        }

        public static int GetOutTwinsCount()
        {
            return mOutTwinsCount;
        }

        public static void InitOutTwinsCount()
        {
            mOutTwinsCount = 0;
        }

        //=============================================================
        //star pos and shader param
        //===============================================================
        public static void StoreStartPosAndShader(List<Transform> items)
        {
            // Replaces the list with a new one, so a list obtained earlier from
            // GetStartPosAndShader keeps its old entries.
            mLStartPosAndShader = new List<Vector3>();
            for (int i = 0; i < items.Count; i++)
            {
                Vector3 localPosition = items[i].localPosition;
                // The item's own z position is dropped in favour of the shader flag.
                localPosition.z = (items[i].name.Contains("FireB")) ? 1f : 0f;
                mLStartPosAndShader.Add(localPosition);
            }
        }

        public static List<Vector3> GetStartPosAndShader()
        {
            // Returns the stored list itself, so changes one caller makes are seen by every later
            // caller until the next Store or Init.
            return mLStartPosAndShader;
        }

        public static void InitStartPosAndShader()
        {
            // Twelve default entries in the same x, y, flag form that StoreStartPosAndShader
            // writes.
            mLStartPosAndShader = new List<Vector3>();
            mLStartPosAndShader.Add(new Vector3(-293f, 196f, 0f));
            mLStartPosAndShader.Add(new Vector3(-43f, 150f, 1f));
            mLStartPosAndShader.Add(new Vector3(165f, 205f, 0f));
            mLStartPosAndShader.Add(new Vector3(485f, 131f, 0f));
            mLStartPosAndShader.Add(new Vector3(405f, 82f, 1f));
            mLStartPosAndShader.Add(new Vector3(-349f, -156f, 0f));
            mLStartPosAndShader.Add(new Vector3(-248f, -204f, 1f));
            mLStartPosAndShader.Add(new Vector3(-187f, -204f, 0f));
            mLStartPosAndShader.Add(new Vector3(-25f, -109f, 1f));
            mLStartPosAndShader.Add(new Vector3(148f, -200f, 1f));
            mLStartPosAndShader.Add(new Vector3(224f, -157f, 0f));
            mLStartPosAndShader.Add(new Vector3(267f, -187f, 0f));
        }

        //=============================================================
        //Left && Right Award process
        //===============================================================
        public static int SetAwardCnt(Transform l, Transform r)
        {
            // Puts the left piece back at the stored x and y; its z position is left as is.
            TransformExtension.SetLocalPositionX(l, mRefLPos.x);
            TransformExtension.SetLocalPositionY(l, mRefLPos.y);
            Quaternion rotation = l.localRotation;
            // Only the quaternion's z component is overwritten; x, y and w keep the transform's
            // current values.
            rotation.z = mRefLAngle;
            l.localRotation = rotation;

            TransformExtension.SetLocalPositionX(r, mRefRPos.x);
            TransformExtension.SetLocalPositionY(r, mRefRPos.y);
            rotation = r.localRotation;
            rotation.z = mRefRAngle;
            r.localRotation = rotation;

            // Returns the left index given to the last StoreAwardCnt, or 0 after InitAngles.
            return mLAwardCount;
        }

        /// <summary>
        /// Counterpart of SetAwardCnt: the positions, z components and index captured here are
        /// exactly what SetAwardCnt later writes back.
        /// </summary>
        public static void StoreAwardCnt(Transform l, Transform r, int lIndex)
        {
            // Left
            Vector3 refPos = l.localPosition;
            mRefLPos = new Vector2(refPos.x, l.localPosition.y);
            // Right
            refPos = r.localPosition;
            mRefRPos = new Vector2(refPos.x, r.localPosition.y);
            // LAngle , RAngle
            mRefLAngle = l.localRotation.z;
            mRefRAngle = r.localRotation.z;

            mLAwardCount = lIndex;
        }

        public static void InitAngles()
        {
            // Defaults used until StoreAwardCnt runs. SetAwardCnt applies them with a zero z
            // component.
            mRefLPos = new Vector2(-90f, 161f);
            mRefRPos = new Vector2(191f, 141f);
            mRefLAngle = 0f;
            mRefRAngle = 0f;
            mLAwardCount = 0;
        }

        public static void Reset()
        {
            // Setting both times to 1970 satisfies both time checks in ShowDailyPlay, leaving only
            // the hit count to decide.
            mLastPlayTime = new DateTime(0x7b2, 1, 1);
            mLastReceiveTime = new DateTime(0x7b2, 1, 1);
            // Only the play time is persisted; the receive time stays in memory.
            LanraRaGameDataV2.GetInstance().setString("MiniGameLastPlayedTime", mLastPlayTime.ToString());
        }

        //=============================================================
        //old player info
        //===============================================================
        public static void SetOldPlayerEvent(bool showEvent)
        {
            mShowOldPlayerEvent = showEvent;
        }

        public static bool GetOldPlayerEvent()
        {
            return mShowOldPlayerEvent;
        }

        //=============================================================
        //ghost fire figs sound
        //===============================================================
        // Placeholder path (no data names the figs' sound asset); a missing asset loads blank.
        private const string GHOST_FIRE_FIGS_SOUND_PATH = "Audio/Sound/UI/GhostFireFigs";
        /// <summary>
        /// A single shared instance, created on the first call with true and destroyed on a call
        /// with false.
        /// </summary>
        private static AudioSource mGhostFireFigsSound;

        /// <summary>
        /// Starts the figs sound of the ghost fire game, or stops and releases it. The game calls
        /// it with true on every frame of the figs animation, so a playing sound is not restarted.
        /// </summary>
        public static void PlayGhostFireFigsSound(bool play)
        {
            if (play)
            {
                if (mGhostFireFigsSound == null)
                {
                    // The sound object is instantiated even while sound is muted; the mute check
                    // below only skips Play.
                    mGhostFireFigsSound = (UnityEngine.Object.Instantiate(
                        AssetBundleManager.GetInstance().GetSharedAsset(GHOST_FIRE_FIGS_SOUND_PATH)) as GameObject).GetComponent<AudioSource>();
                }
                // Mute is checked only when starting. A sound already playing keeps playing if
                // mute is switched on, until a call with false.
                if (!AudioGeneralLogicV2.IsSoundMuted() && !mGhostFireFigsSound.isPlaying)
                {
                    mGhostFireFigsSound.Play();
                }
            }
            else if (mGhostFireFigsSound != null)
            {
                mGhostFireFigsSound.Stop();
                UnityEngine.Object.Destroy(mGhostFireFigsSound.gameObject);
                // Cleared so the next call with true instantiates a fresh object.
                mGhostFireFigsSound = null;
            }
        }

        // The members above under the names the mini game manager, the pinball game and the
        // debugger use.
        public static int InitPinBouncesLeft(Transform l, Transform r) { return SetAwardCnt(l, r); }
        /// <summary>
        /// GetPinBouncesLeft saves the transforms through StoreAwardCnt; InitPinBouncesLeft is the
        /// side that writes them back.
        /// </summary>
        public static void GetPinBouncesLeft(Transform l, Transform r, int lIndex) { StoreAwardCnt(l, r, lIndex); }
        /// <summary>
        /// SyncPinball returns the stored placement to the InitAngles defaults, and
        /// ReplayLastMiniGame clears both times through Reset.
        /// </summary>
        public static void SyncPinball() { InitAngles(); }
        public static void ReplayLastMiniGame() { Reset(); }
    }
}
