/*
 * Holds the audio resource paths and playback settings the game reads by name: fixed clip paths,
 * channel numbers, pitches and volumes as constants, plus tables indexed by id. A second set of
 * paths depends on a leader id. initializeCutsceneAudioData gets a folder from MiscData and
 * AudioGeneralLogicV2, then writes that folder plus a short suffix into the public per-leader
 * arrays and into CUTSCENE_AUDIO_NAMES, the 30-slot UI sound table that SFX_PATH returns. These
 * arrays are shared static state: they hold nulls until the first call, and each later call
 * overwrites them element by element, so the last leader passed in sets every path. The members at
 * the end give other names to these tables and calls.
 */
using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// Every member is const, static or a nested enum, so an instance carries no data. All run-time
    /// state lives in the static arrays below.
    /// </summary>
    public class AudioData
    {
        /// <summary>
        /// AUDIO_ID values run from 0 to 28 in steps of one, so they can index a 29-entry array.
        /// The next free id is 29.
        /// </summary>
        public const int AUDIO_ID__CARNIVAL_TV_DOWN = 0;
        public const int AUDIO_ID__CARNIVAL_TV_SHOW = 1;
        public const int AUDIO_ID__WEAPON_READY = 2;
        public const int AUDIO_ID__WEAPON_EMPTY = 3;
        public const int AUDIO_ID__WEAPON_SNIPER_UP = 4;
        public const int AUDIO_ID__WEAPON_SNIPER_READY = 5;
        public const int AUDIO_ID__WEAPON_EXPLODE = 6;
        public const int AUDIO_ID__WEAPON_FREEZE_EXPLODE = 7;
        public const int AUDIO_ID__WEAPON_CHAINSAW_IDLE = 8;
        public const int AUDIO_ID__WEAPON_CHAINSAW_REV = 9;
        public const int AUDIO_ID__WEAPON_HIT_1 = 10;
        public const int AUDIO_ID__WEAPON_HIT_2 = 11;
        public const int AUDIO_ID__WEAPON_HIT_BY_PLAYER = 12;
        public const int AUDIO_ID__WEAPON_NEAR_WAVE = 13;
        public const int AUDIO_ID__WEAPON_THROW_ABANDON = 14;
        public const int AUDIO_ID__WEAPON_THROW_EXPLODE_1 = 15;
        public const int AUDIO_ID__WEAPON_THROW_EXPLODE_2 = 16;
        public const int AUDIO_ID__WEAPON_THROW_LOOP_1 = 17;
        public const int AUDIO_ID__WEAPON_THROW_LOOP_2 = 18;
        public const int AUDIO_ID__WEAPON_EXPLODE_GLASS = 19;
        /// <summary>
        /// The per-id settings below are named after these ids (CLIP, CHANNEL, PITCH, VOLUME), but
        /// not every id has all four. For example, CARNIVAL_TV_SHOW has a clip, a volume and a
        /// channel but no pitch, and the throw explode and loop ids 15 to 18 have only clip paths.
        /// </summary>
        public const int AUDIO_ID__WEAPON_FULLY_CHARGED = 20;
        public const int AUDIO_ID__WEAPON_BLACK_HOLE = 21;
        public const int AUDIO_ID__WEAPON_BLACK_HOLE_EXPLODE = 22;
        public const int AUDIO_ID__WEAPON_WINGMAN_FIRE = 23;
        public const int AUDIO_ID__WEAPON_LITTLE_SKY_EXPLODE = 24;
        public const int AUDIO_ID__WEAPON_SHOTGUN_CRIT = 25;
        public const int AUDIO_ID__WEAPON_DE_BLACK_FIRE = 26;
        public const int AUDIO_ID__WEAPON_ICECOLD_HIT = 27;
        public const int AUDIO_ID__AWE_BOMB_PLANE = 28;

        /// <summary>
        /// A shared low volume that is not tied to one id. 0.2 is a fifth of the 1f given to
        /// WEAPON_EMPTY.
        /// </summary>
        public const float AUDIO_VOLUME__LOW = 0.2f;

        /// <summary>
        /// Each SOUND_UI id indexes SOUND_UI__CLIP and CUTSCENE_AUDIO_NAMES: id n reads entry n, so
        /// the clip array must stay in this order. For example, SOUND_UI__CHEER = 7 picks
        /// "Audio/Sound/UI/Cheer", the eighth entry.
        /// </summary>
        public const int SOUND_UI__GENERAL_CLICK = 0;
        public const int SOUND_UI__UI_BACK = 1;
        public const int SOUND_UI__GENERAL_BUY = 2;
        public const int SOUND_UI__WEAPON_EQUIP = 3;
        public const int SOUND_UI__UI_WEAPON_SWITCH = 4;
        public const int SOUND_UI__UI_SNAP_SHOOT = 5;
        public const int SOUND_UI__CG_PAGE = 6;
        public const int SOUND_UI__CHEER = 7;
        public const int SOUND_UI__PUSH_MACHINE = 8;
        public const int SOUND_UI__BOSS_ALERT = 9;
        public const int SOUND_UI__WIN_MUSIC = 10;
        public const int SOUND_UI__POWER_UP = 11;
        public const int SOUND_UI__SHOW_NEW_WEAPON = 12;
        public const int SOUND_UI__TRAIN = 13;
        public const int SOUND_UI__LIVE_MUSIC_NOTE = 14;
        public const int SOUND_UI__WORLD_BOSS_SOUND = 15;
        public const int SOUND_UI__STAMP = 16;
        /// <summary>
        /// The number of leading ids (0 to 16) whose SOUND_UI__CLIP entry is a complete path.
        /// initializeCutsceneAudioData copies entries below this index unchanged and puts the
        /// leader folder in front of the rest. If this value changes without a matching change to
        /// the clip table, a bare suffix such as "004" is left without a folder, or a full path
        /// gets one.
        /// </summary>
        public const int SOUND_UI__COMMON_COUNT = 17;
        /// <summary>
        /// This shares 17 with SOUND_UI__COMMON_COUNT, so the first voice id is the first slot the
        /// initializer prefixes. The voice ids then run up to 29 and fill the 30 slots of
        /// CUTSCENE_AUDIO_NAMES.
        /// </summary>
        public const int SOUND_UI__VOICE_004 = 17;
        public const int SOUND_UI__VOICE_005 = 18;
        public const int SOUND_UI__VOICE_006 = 19;
        public const int SOUND_UI__VOICE_007 = 20;
        public const int SOUND_UI__VOICE_008 = 21;
        public const int SOUND_UI__VOICE_037 = 22;
        public const int SOUND_UI__VOICE_038 = 23;
        public const int SOUND_UI__VOICE_039 = 24;
        public const int SOUND_UI__VOICE_040 = 25;
        public const int SOUND_UI__VOICE_041 = 26;
        public const int SOUND_UI__VOICE_042 = 27;
        /// <summary>
        /// VOICE_042, VOICE_042_B and VOICE_042_C (27, 28 and 29) all map to the suffix "042" in
        /// SOUND_UI__CLIP. After initialization the three slots hold the same path.
        /// </summary>
        public const int SOUND_UI__VOICE_042_B = 28;
        public const int SOUND_UI__VOICE_042_C = 29;

        /// <summary>
        /// The pitch constants mix int and float. This one is an int, which C# converts to float
        /// implicitly wherever a float is expected.
        /// </summary>
        public const int AUDIO_PITCH__CARNIVAL_TV_DOWN = 1;
        public const string AUDIO_CLIP__CARNIVAL_TV_DOWN = "Audio/Sound/Level/CarnivalTvDown";
        public const int AUDIO_CHANNEL__CARNIVAL_TV_DOWN = 3;
        /// <summary>
        /// Volumes here go above 1: 2f for TV_DOWN against 0.4f for TV_SHOW. Nothing in this class
        /// clamps them.
        /// </summary>
        public const float AUDIO_VOLUME__CARNIVAL_TV_DOWN = 2f;
        public const string AUDIO_CLIP__CARNIVAL_TV_SHOW = "Audio/Sound/Level/CarnivalTVShow";
        public const float AUDIO_VOLUME__CARNIVAL_TV_SHOW = 0.4f;
        public const int AUDIO_CHANNEL__CARNIVAL_TV_SHOW = 3;

        /// <summary>
        /// WEAPON_READY's settings are split in two: pitch, volume and channel here, and the clip
        /// path after them. All four belong to AUDIO_ID__WEAPON_READY = 2.
        /// </summary>
        public const float AUDIO_PITCH__WEAPON_READY = 3f;
        public const float AUDIO_VOLUME__WEAPON_READY = 0.7f;
        public const int AUDIO_CHANNEL__WEAPON_READY = 4;

        public const string AUDIO_CLIP__WEAPON_READY = "Audio/Sound/Player/Weapons/WeaponReady";
        public const string AUDIO_CLIP__WEAPON_EMPTY = "Audio/Sound/Player/Weapons/FireEmpty";
        /// <summary>
        /// WEAPON_EMPTY plays on channel 4 at pitch 2f and volume 1f, the same channel as
        /// WEAPON_READY and THROW_ABANDON.
        /// </summary>
        public const float AUDIO_PITCH__WEAPON_EMPTY = 2f;
        public const int AUDIO_CHANNEL__WEAPON_EMPTY = 4;
        public const float AUDIO_VOLUME__WEAPON_EMPTY = 1f;
        public const string AUDIO_CLIP__WEAPON_SNIPER_UP = "Audio/Sound/Player/Weapons/SniperUp";
        public const int AUDIO_CHANNEL__WEAPON_SNIPER_UP = 3;
        /// <summary>
        /// The SNIPER_READY constant loads the SniperAimed clip and uses channel 1, while SNIPER_UP
        /// uses channel 3.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_SNIPER_READY = "Audio/Sound/Player/Weapons/SniperAimed";
        /// <summary>
        /// This pitch sits among the sniper settings but belongs to WEAPON_EXPLODE, whose clip and
        /// channel follow two lines below.
        /// </summary>
        public const float AUDIO_PITCH__WEAPON_EXPLODE = 1.5f;
        public const int AUDIO_CHANNEL__WEAPON_SNIPER_READY = 1;
        public const string AUDIO_CLIP__WEAPON_EXPLODE = "Audio/Sound/Player/Weapons/RPGExplode";
        public const int AUDIO_CHANNEL__WEAPON_EXPLODE = 3;

        /// <summary>
        /// The freeze explosion plays on channel 1 at pitch 5f. Three NPC420 constants further down
        /// reuse the same FreezeExplode clip path.
        /// </summary>
        public const int AUDIO_CHANNEL__WEAPON_FREEZE_EXPLODE = 1;
        public const float AUDIO_PITCH__WEAPON_FREEZE_EXPLODE = 5f;
        public const string AUDIO_CLIP__WEAPON_FREEZE_EXPLODE = "Audio/Sound/Player/Weapons/FreezeExplode";
        public const string AUDIO_CLIP__WEAPON_CHAINSAW_IDLE = "Audio/Sound/Player/Weapons/ChainsawIdleLoop";
        public const int AUDIO_CHANNEL__WEAPON_CHAINSAW_IDLE = 1;
        public const float AUDIO_PITCH__WEAPON_CHAINSAW_IDLE = 5f;

        /// <summary>
        /// This constant is named LOOP but carries the ChainsawRev clip. No AUDIO_ID uses the LOOP
        /// name; the nearest is AUDIO_ID__WEAPON_CHAINSAW_REV = 9. The clip named ChainsawLoop
        /// appears only in AUDIO_CLIP__WEAPON_FIRE.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_CHAINSAW_LOOP = "Audio/Sound/Player/Weapons/ChainsawRev";
        public const int AUDIO_CHANNEL__WEAPON_CHAINSAW_LOOP = 2;
        /// <summary>
        /// At 20f this is the largest pitch in the class, four times the 5f of the chainsaw idle
        /// loop.
        /// </summary>
        public const float AUDIO_PITCH__WEAPON_CHAINSAW_LOOP = 20f;

        /// <summary>
        /// HIT_1 loads StickHit2 and HIT_2 loads BladeHit2. The StickHit1 and BladeHit1 clips are
        /// used by AUDIO_CLIP__WEAPON_FIRE instead.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_HIT_1 = "Audio/Sound/Player/Weapons/StickHit2";
        public const int AUDIO_CHANNEL__WEAPON_HIT_1 = 1;
        public const float AUDIO_PITCH__WEAPON_HIT_1 = 5f;

        /// <summary>
        /// HIT_2 has a clip and a pitch of 0.3f but no channel constant of its own.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_HIT_2 = "Audio/Sound/Player/Weapons/BladeHit2";
        public const float AUDIO_PITCH__WEAPON_HIT_2 = 0.3f;
        public const string AUDIO_CLIP__WEAPON_NEAR_WAVE = "Audio/Sound/Player/Weapons/NearWeaponWave";
        public const int AUDIO_CHANNEL__WEAPON_NEAR_WAVE = 1;
        public const float AUDIO_PITCH__WEAPON_NEAR_WAVE = 5f;
        /// <summary>
        /// At 0.3f, THROW_ABANDON shares the lowest pitch here with HIT_2.
        /// </summary>
        public const float AUDIO_PITCH__WEAPON_THROW_ABANDON = 0.3f;
        public const string AUDIO_CLIP__WEAPON_THROW_ABANDON = "Audio/Sound/Player/Weapons/ThrowAbandon";
        public const int AUDIO_CHANNEL__WEAPON_THROW_ABANDON = 4;

        /// <summary>
        /// The value is 30. Every channel number in this class, including those in
        /// AUDIO_CHANNEL__WEAPON_NEW_FIRE, is below it.
        /// </summary>
        public const int LAST_CHANNEL = 30;

        /// <summary>
        /// The A and D explode clips pair with ids 15 and 16, and the A and B loop clips pair with
        /// ids 17 and 18. No pitch, channel or volume is set for them here.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_THROW_EXPLODE_1 = "Audio/Sound/Player/Weapons/ThrowAExplode";
        public const string AUDIO_CLIP__WEAPON_THROW_EXPLODE_2 = "Audio/Sound/Player/Weapons/ThrowDExplode";

        public const string AUDIO_CLIP__WEAPON_THROW_LOOP_1 = "Audio/Sound/Player/Weapons/ThrowALoop";
        public const string AUDIO_CLIP__WEAPON_THROW_LOOP_2 = "Audio/Sound/Player/Weapons/ThrowBLoop";

        /// <summary>
        /// The channel numbers are kept in listed order, not sorted. The field is static and
        /// neither const nor readonly, so any code can add, remove or replace entries, and every
        /// reader shares the one List object.
        /// </summary>
        public static List<int> AUDIO_CHANNEL__WEAPON_NEW_FIRE = new List<int> {
            4,
            11,
            18,
            14
        };

        /// <summary>
        /// Fire sound paths indexed from 0. Runs of consecutive entries repeat one clip, so several
        /// indices give the same path: index 0 is StickHit1, 1 to 4 are PistolFire, and 5 to 8 are
        /// ShotgunFire. Nothing here checks the index, so reading past the last entry throws
        /// IndexOutOfRangeException. The field is readonly but its elements are not, so a write
        /// through this array or through bgx changes what every reader sees.
        /// </summary>
        public static readonly string[] AUDIO_CLIP__WEAPON_FIRE = new string[] {
            "Audio/Sound/Player/Weapons/StickHit1",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/StickHit1", "Audio/Sound/Player/Weapons/StickHit1",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/SprayFire", "Audio/Sound/Player/Weapons/SprayFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/ChainsawLoop", "Audio/Sound/Player/Weapons/ChainsawLoop", "Audio/Sound/Player/Weapons/ChainsawLoop",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/SprayFire", "Audio/Sound/Player/Weapons/SprayFire", "Audio/Sound/Player/Weapons/SprayFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/ChainsawLoop", "Audio/Sound/Player/Weapons/ChainsawLoop",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/StickHit1", "Audio/Sound/Player/Weapons/StickHit1",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/MinigunFire", "Audio/Sound/Player/Weapons/MinigunFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ChainsawLoop", "Audio/Sound/Player/Weapons/ChainsawLoop", "Audio/Sound/Player/Weapons/ChainsawLoop",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/StickHit1",
            "Audio/Sound/Player/Weapons/Flame", "Audio/Sound/Player/Weapons/Flame", "Audio/Sound/Player/Weapons/Flame",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/SprayFire", "Audio/Sound/Player/Weapons/SprayFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/SprayFire", "Audio/Sound/Player/Weapons/SprayFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/WhipHit", "Audio/Sound/Player/Weapons/WhipHit",
            "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/Flame", "Audio/Sound/Player/Weapons/Flame",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/SprayFire", "Audio/Sound/Player/Weapons/SprayFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/WhipHit",
            "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/AweBombFire", "Audio/Sound/Player/Weapons/AweBombFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/Flame", "Audio/Sound/Player/Weapons/Flame",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ChainsawLoop", "Audio/Sound/Player/Weapons/ChainsawLoop",
            "Audio/Sound/Player/Weapons/RPGFire", "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/SprayFire", "Audio/Sound/Player/Weapons/SprayFire",
            "Audio/Sound/Player/Weapons/SniperFire", "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/ShotgunFire", "Audio/Sound/Player/Weapons/ShotgunFire",
            "Audio/Sound/Player/Weapons/SniperFire",
            "Audio/Sound/Player/Weapons/ChainsawLoop",
            "Audio/Sound/Player/Weapons/RPGFire",
            "Audio/Sound/Player/Weapons/BladeHit1", "Audio/Sound/Player/Weapons/BladeHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/ThrowFire", "Audio/Sound/Player/Weapons/ThrowFire",
            "Audio/Sound/Player/Weapons/StickHit1", "Audio/Sound/Player/Weapons/StickHit1",
            "Audio/Sound/Player/Weapons/AutogunFire", "Audio/Sound/Player/Weapons/AutogunFire",
            "Audio/Sound/Player/Weapons/MagnumFire", "Audio/Sound/Player/Weapons/MagnumFire",
            "Audio/Sound/Player/Weapons/PistolFire", "Audio/Sound/Player/Weapons/PistolFire",
            "Audio/Sound/Player/Weapons/AutogunFire"
        };

        /// <summary>
        /// From here on the single-clip paths come from several folders (WeaponEffect,
        /// Player/Weapons, Item, UI, Player/Characters, NPC, NPCEffect, Pets). The folder in a path
        /// does not follow from the constant's prefix.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_EXPLODE_GLASS = "Audio/Sound/WeaponEffect/BottleBreak";

        public const string AUDIO_CLIP__WEAPON_FULLY_CHARGED = "Audio/Sound/WeaponEffect/FullyCharged";

        public const string AUDIO_CLIP__WEAPON_BLACK_HOLE = "Audio/Sound/Player/Weapons/BlackHole";

        public const string AUDIO_CLIP__WEAPON_BLACK_HOLE_EXPLODE = "Audio/Sound/Player/Weapons/BlackHoleExplode";

        public const string AUDIO_CLIP__WEAPON_WINGMAN_FIRE = "Audio/Sound/Player/Weapons/WingmanFire";

        public const string AUDIO_CLIP__WEAPON_LITTLE_SKY_EXPLODE = "Audio/Sound/Player/Weapons/AutoMissleExplode";

        public const string AUDIO_CLIP__WEAPON_SHOTGUN_CRIT = "Audio/Sound/Player/Weapons/ShotgunCrit";

        public const string AUDIO_CLIP__WEAPON_DE_BLACK_FIRE = "Audio/Sound/Player/Weapons/DeBlackFireSound";

        public const string AUDIO_CLIP__WEAPON_ICECOLD_HIT = "Audio/Sound/Player/Weapons/IceColdHit";
        /// <summary>
        /// ICECOLD_HIT and ICECOLD_FIRE load separate clips, IceColdHit and IceHalo. Only the HIT
        /// one has an AUDIO_ID (27).
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_ICECOLD_FIRE = "Audio/Sound/Player/Weapons/IceHalo";

        /// <summary>
        /// AWE_BOMB_PLANE pairs with id 28. AWE_BOMB_FALL below has no id, and the AweBombFire clip
        /// appears only inside AUDIO_CLIP__WEAPON_FIRE.
        /// </summary>
        public const string AUDIO_CLIP__AWE_BOMB_PLANE = "Audio/Sound/Player/Weapons/AweBombPlane";

        public const string AUDIO_CLIP__AWE_BOMB_FALL = "Audio/Sound/Player/Weapons/AweBombFall";

        public const string AUDIO_CLIP__WEAPON_LURE_SNIPED = "Audio/Sound/Player/Weapons/LureSniped";

        /// <summary>
        /// This is the same string as the SniperFire entries of AUDIO_CLIP__WEAPON_FIRE. They are
        /// separate literals in source, so editing one leaves the others unchanged.
        /// </summary>
        public const string AUDIO_CLIP__SNIPER_FIRE = "Audio/Sound/Player/Weapons/SniperFire";

        public const string AUDIO_CLIP__MAGNETIC = "Audio/Sound/Player/Weapons/MagneticAttraction";

        /// <summary>
        /// This is the same path as AUDIO_CLIP__NEAR_WEAPON_FIRE_ROUTE below: two names point at
        /// one clip, and each must be edited on its own.
        /// </summary>
        public const string AUDIO_CLIP__NEW_FIRE_FREQ_HACKER = "Audio/Sound/Player/Weapons/NearWeaponFireRoute";

        public const string AUDIO_CLIP__WEAPON_LAST_WORLD = "Audio/Sound/Player/Weapons/LastWorldFire";

        public const string AUDIO_CLIP__STALKER_WALK = "Audio/Sound/Player/Weapons/StalkerWalk";

        public const string AUDIO_CLIP__NEAR_WEAPON_FIRE_ROUTE = "Audio/Sound/Player/Weapons/NearWeaponFireRoute";

        public const string AUDIO_CLIP__WEAPON_QB_READY = "Audio/Sound/Player/Weapons/QBReady";

        public const string AUDIO_CLIP__WEAPON_FIREFLY = "Audio/Sound/WeaponEffect/FireFlyAttack";
        /// <summary>
        /// SANRST keeps a WEAPON prefix but loads from Audio/Sound/Item, as NPC460_BORN2 and the
        /// pickup clips do.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_SANRST = "Audio/Sound/Item/SanRest";

        public const string AUDIO_CLIP__WEAPON_THREE_EXPLODE = "Audio/Sound/WeaponEffect/ThreeExplode";

        public const string AUDIO_CLIP__GOLDEN_DITE = "Audio/Sound/WeaponEffect/GoldenDite";

        /// <summary>
        /// The REVIVE, UNTOUCH, MT, CHAOS and HALT effects are under Player/Characters, while
        /// DEBUFF and the other effect clips are under WeaponEffect.
        /// </summary>
        public const string AUDIO_CLIP__REVIVE_EFFECT = "Audio/Sound/Player/Characters/ReviveEffect";

        public const string AUDIO_CLIP__UNTOUCH_EFFECT = "Audio/Sound/Player/Characters/UntouchEffect";

        public const string AUDIO_CLIP__MT_EFFECT = "Audio/Sound/Player/Characters/MTEffect";

        public const string AUDIO_CLIP__DEBUFF = "Audio/Sound/WeaponEffect/Debuff";

        public const string AUDIO_CLIP__WEAPON_ELECT = "Audio/Sound/WeaponEffect/ElectShoot";

        public const string AUDIO_CLIP__WEAPON_SHEEP = "Audio/Sound/WeaponEffect/Sheep";

        public const string AUDIO_CLIP__WEAPON_SUMMON = "Audio/Sound/WeaponEffect/Summon";

        public const string AUDIO_CLIP__WEAPON_LIGHTNING_SHIELD = "Audio/Sound/WeaponEffect/LightningShield";

        public const string AUDIO_CLIP__WEAPON_MAGIC_BOOM = "Audio/Sound/WeaponEffect/Magicboom";

        public const string AUDIO_CLIP__WEAPON_DANKO = "Audio/Sound/WeaponEffect/Danko";

        /// <summary>
        /// WARN_EFFECT is the one path in this block under Audio/Sound/UI. It is not part of
        /// SOUND_UI__CLIP, so initializeCutsceneAudioData does not copy it into
        /// CUTSCENE_AUDIO_NAMES.
        /// </summary>
        public const string AUDIO_CLIP__WARN_EFFECT = "Audio/Sound/UI/WarnSound";

        public const string AUDIO_CLIP__CHAOS_EFFECT = "Audio/Sound/Player/Characters/ChaosEffect";

        public const string AUDIO_CLIP__HALT_EFFECT = "Audio/Sound/Player/Characters/HaltEffect";

        /// <summary>
        /// Most NPC clips live under NPC or NPCEffect, but several NPC names below point into
        /// Player/Weapons. These are NPC_EXPLODE (RPGExplode), NPC_HALLUCINATION_EXPLODE and
        /// NPC300_FIRE_ATTACK_MOTO (RPGFire), and the NPC420 throw and freeze constants.
        /// </summary>
        public const string AUDIO_CLIP__NPC_BOMB = "Audio/Sound/NPC/NPCBombExplode";

        public const string AUDIO_CLIP__NPC_THROW_EXPLOSION = "Audio/Sound/NPC/NPCThrowExplode";

        public const string AUDIO_CLIP__NPC_THROW = "Audio/Sound/NPC/NPCThrow";

        public const string AUDIO_CLIP__NPC_DIE = "Audio/Sound/NPC/NPCDie";
        /// <summary>
        /// This is the same RPGExplode path as AUDIO_CLIP__WEAPON_EXPLODE. Changing one constant
        /// leaves the other as it is.
        /// </summary>
        public const string AUDIO_CLIP__NPC_EXPLODE = "Audio/Sound/Player/Weapons/RPGExplode";

        public const string AUDIO_CLIP__NPC_BORN = "Audio/Sound/NPC/NPCBorn";

        public const string AUDIO_CLIP__NPC_BITE = "Audio/Sound/NPC/NPCBite";

        public const string AUDIO_CLIP__NPC_ARROW = "Audio/Sound/NPC/ArrowShot";

        public const string AUDIO_CLIP__NPC_BOW_DRAW = "Audio/Sound/NPC/BowDraw";

        public const string AUDIO_CLIP__NPC_SWORD_WAVE = "Audio/Sound/NPC/SwordWave";

        public const string AUDIO_CLIP__NPC_MAGIC = "Audio/Sound/NPCEffect/MagicSound";

        public const string AUDIO_CLIP__NPC_CHAIN = "Audio/Sound/NPCEffect/Chain";

        /// <summary>
        /// MOTO_LOOP and MOTO_ACCELERATE are separate clips. ITEM_SPLASH further down reuses the
        /// MotoAccelerate path, while NPC_SPLASH just below is a different clip.
        /// </summary>
        public const string AUDIO_CLIP__NPC_MOTO_LOOP = "Audio/Sound/NPCEffect/MotoLoop";
        public const string AUDIO_CLIP__NPC_MOTO_ACCELERATE = "Audio/Sound/NPCEffect/MotoAccelerate";

        public const string AUDIO_CLIP__NPC_SPLASH = "Audio/Sound/NPCEffect/Splash";

        public const string AUDIO_CLIP__NPC_LAVA = "Audio/Sound/NPCEffect/LavaSound";

        public const string AUDIO_CLIP__NPC_SPRING = "Audio/Sound/NPCEffect/SpringSound";

        public const string AUDIO_CLIP__NPC_FLY_BORN = "Audio/Sound/NPC/FlyNPCBorn";

        public const string AUDIO_CLIP__NPC_FLY_DIE = "Audio/Sound/NPC/FlyNPCDie";

        public const string AUDIO_CLIP__NPC_FLY_ENGINE = "Audio/Sound/NPC/FlyNPCEngine";

        /// <summary>
        /// This constant is named as an explosion but holds the RPGFire path, not RPGExplode.
        /// </summary>
        public const string AUDIO_CLIP__NPC_HALLUCINATION_EXPLODE = "Audio/Sound/Player/Weapons/RPGFire";

        public const string AUDIO_CLIP__NPC_SWORD_ATTACK_NEAR = "Audio/Sound/NPCEffect/FlySwordNearAttack";
        public const string AUDIO_CLIP__NPC_SWORD_ATTACK_FAR = "Audio/Sound/NPCEffect/FlySwordFarAttack";
        public const string AUDIO_CLIP__NPC_SWORD_ATTACK_ELECT = "Audio/Sound/NPCEffect/FlySwordFarAttackElect";
        public const string AUDIO_CLIP__NPC_FLY_SWORD_PREPARE_ATTACK = "Audio/Sound/NPCEffect/FlySwordPrepareAttack";

        public const string AUDIO_CLIP__NPC_ELECT_GENERAL = "Audio/Sound/NPCEffect/ElectGeneral";
        public const string AUDIO_CLIP__NPC_ELECT_SHOOT = "Audio/Sound/NPCEffect/BossElectShoot";
        public const string AUDIO_CLIP__NPC_ELECT_SWIRL = "Audio/Sound/NPCEffect/BossElectSwirl";
        public const string AUDIO_CLIP__NPC_ELECT_THUNDER = "Audio/Sound/NPCEffect/ElectThunder";
        public const string AUDIO_CLIP__NPC_THUNDERHEART_DIE = "Audio/Sound/NPCEffect/BossGhost";
        public const string AUDIO_CLIP__NPC_THUNDERHEART_NARROW_PREPARE = "Audio/Sound/NPCEffect/BossGhostChange";
        public const string AUDIO_CLIP__NPC_THUNDERHEART_NARROW_ATTACK = "Audio/Sound/NPCEffect/BossSummon";
        public const string AUDIO_CLIP__NPC_BOSS_SEAL = "Audio/Sound/NPCEffect/BossSeal";

        /// <summary>
        /// NPC300 clips sit directly under Audio/Sound/NPC, as do NPC320 and NPC340. The NPC370,
        /// NPC400, NPC420, NPC430, NPC460 and NPC480 groups use a subfolder named after the group.
        /// </summary>
        public const string AUDIO_CLIP__NPC300_BORN = "Audio/Sound/NPC/NPC300Born";
        public const string AUDIO_CLIP__NPC300_NEAR_ATTACK = "Audio/Sound/NPC/NPC300NearAttack";
        public const string AUDIO_CLIP__NPC300_FIRE_ATTACK_BEGIN = "Audio/Sound/NPC/NPC300FireAttackBegin";
        public const string AUDIO_CLIP__NPC300_FIRE_ATTACK_MOTO = "Audio/Sound/Player/Weapons/RPGFire";
        public const string AUDIO_CLIP__NPC300_LASER_ATTACK = "Audio/Sound/NPC/NPC300LaserAttack";
        public const string AUDIO_CLIP__NPC300_SPEAR_ATTACK_BEGIN = "Audio/Sound/NPC/NPC300SpearAttackBegin";
        public const string AUDIO_CLIP__NPC300_SPEAR_ATTACK = "Audio/Sound/NPC/NPC300SpearAttack";
        /// <summary>
        /// This is the fixed NPC300ShieldBeHit clip. The per-leader array
        /// AUDIO_CLIP__NPC_PHASE_BREAK_BORN below is a separate set of paths that the initializer
        /// builds.
        /// </summary>
        public const string AUDIO_CLIP__NPC300_PHASE_BREAK_BORN = "Audio/Sound/NPC/NPC300ShieldBeHit";
        /// <summary>
        /// This reuses the FlyNPCDie clip of AUDIO_CLIP__NPC_FLY_DIE.
        /// </summary>
        public const string AUDIO_CLIP__NPC300_COLLISION = "Audio/Sound/NPC/FlyNPCDie";

        /// <summary>
        /// Every NPC370 path lives in Audio/Sound/NPC/NPC370, and each file name repeats the NPC370
        /// prefix.
        /// </summary>
        public const string AUDIO_CLIP__NPC370_CLAW = "Audio/Sound/NPC/NPC370/NPC370FoxClaw";
        public const string AUDIO_CLIP__NPC370_FOX_ROAR = "Audio/Sound/NPC/NPC370/NPC370FoxEarthRoar";
        public const string AUDIO_CLIP__NPC370_FOX_EARTH_SINGLE = "Audio/Sound/NPC/NPC370/NPC370FoxEarthSingle";
        public const string AUDIO_CLIP__NPC370_FOX_FIREBALL_BEGIN = "Audio/Sound/NPC/NPC370/NPC370FoxFireBallBegin";
        public const string AUDIO_CLIP__NPC370_FOX_FIREBALL_EXPLODE = "Audio/Sound/NPC/NPC370/NPC370FoxFireBallExplode";
        public const string AUDIO_CLIP__NPC370_FOX_FIRESHOCK_EXPLODE = "Audio/Sound/NPC/NPC370/NPC370FoxFireShockExplode";
        public const string AUDIO_CLIP__NPC370_FOX_FIRESHOCK_START = "Audio/Sound/NPC/NPC370/NPC370FoxFireShockStart";
        /// <summary>
        /// ROAR_2 loads NPC370FoxRoar, while ROAR above loads NPC370FoxEarthRoar. The digit belongs
        /// to the constant name, not to the file.
        /// </summary>
        public const string AUDIO_CLIP__NPC370_FOX_ROAR_2 = "Audio/Sound/NPC/NPC370/NPC370FoxRoar";
        public const string AUDIO_CLIP__NPC370_FOX_STONE_EXPLODE = "Audio/Sound/NPC/NPC370/NPC370FoxStoneExplode";
        public const string AUDIO_CLIP__NPC370_FOX_STONE_GROUND = "Audio/Sound/NPC/NPC370/NPC370FoxStoneGround";
        public const string AUDIO_CLIP__NPC370_FOX_STONE_HEART = "Audio/Sound/NPC/NPC370/NPC370FoxStoneHeart";
        public const string AUDIO_CLIP__NPC370_GIRL_CLAW = "Audio/Sound/NPC/NPC370/NPC370GirlClaw";
        public const string AUDIO_CLIP__NPC370_GIRL_SEAL = "Audio/Sound/NPC/NPC370/NPC370GirlSeal";
        public const string AUDIO_CLIP__NPC370_GIRL_SEAL_BEGIN = "Audio/Sound/NPC/NPC370/NPC370GirlSealBegin";
        public const string AUDIO_CLIP__NPC370_GIRL_STRIKE = "Audio/Sound/NPC/NPC370/NPC370GirlStrike";
        public const string AUDIO_CLIP__NPC370_GIRL_STRIKE_BLOCK = "Audio/Sound/NPC/NPC370/NPC370GirlStrikeBlock";

        public const string AUDIO_CLIP__NPC370_FOX_FLAME_EXHALE = "Audio/Sound/NPC/NPC370/NPC370FoxFlameExhale";
        public const string AUDIO_CLIP__NPC370_FOX_FLAME_INHALE = "Audio/Sound/NPC/NPC370/NPC370FoxFlameInhale";
        public const string AUDIO_CLIP__NPC370_FOX_ROAR_LIGHT = "Audio/Sound/NPC/NPC370/NPC370FoxRoarLight";
        public const string AUDIO_CLIP__NPC370_GIRL_STRIKE_FLASH = "Audio/Sound/NPC/NPC370/NPC370GirlStrikeFlash";

        /// <summary>
        /// Despite the WEAPON prefix, these constants point into Audio/Sound/NPC/NPC400.
        /// </summary>
        public const string AUDIO_CLIP__WEAPON_400_SLAPSOUND = "Audio/Sound/NPC/NPC400/NPC400SlapSound";
        public const string AUDIO_CLIP__WEAPON_400_BREAKSOUND = "Audio/Sound/NPC/NPC400/NPC400BreakSound";
        public const string AUDIO_CLIP__WEAPON_400_RADIOSOUND = "Audio/Sound/NPC/NPC400/NPC400RadioSound";
        public const string AUDIO_CLIP__WEAPON_400_WIELDSOUND = "Audio/Sound/NPC/NPC400/NPC400WieldSound";
        public const string AUDIO_CLIP__WEAPON_400_CUTSOUND = "Audio/Sound/NPC/NPC400/NPC400CutSound";
        public const string AUDIO_CLIP__WEAPON_400_INTOSOUND = "Audio/Sound/NPC/NPC400/NPC400IntoSound";
        public const string AUDIO_CLIP__WEAPON_400_FALLSOUND = "Audio/Sound/NPC/NPC400/NPC400FallSound";
        public const string AUDIO_CLIP__WEAPON_400_TORNADOSOUND = "Audio/Sound/NPC/NPC400/NPC400TornadoSound";

        public const string AUDIO_CLIP__NPC320_FLIGHT_LAUGH = "Audio/Sound/NPC/NPC320FlightLaugh";

        public const string AUDIO_CLIP__NPC340_LASER = "Audio/Sound/NPC/NPC340Laser";

        /// <summary>
        /// Five of the ten NPC420 constants reuse clips from other folders. THROW_CHARGE_FIRE uses
        /// ThrowChargeFire from Player/Weapons. FREEZE_EXPLODE, PTERODACTYL_FREEZE_EXPLODE and
        /// LANDMINE_EXPLOSION are one FreezeExplode path. ARROW_SHOT is the same path as
        /// AUDIO_CLIP__NPC_ARROW.
        /// </summary>
        public const string AUDIO_CLIP__NPC420_PISTOL_SOUND = "Audio/Sound/NPC/NPC420/NPC420PistolSound";
        public const string AUDIO_CLIP__NPC420_BIGSHOT_SOUND = "Audio/Sound/NPC/NPC420/NPC420BigShotSound";
        public const string AUDIO_CLIP__NPC420_THROW_CHARGE_FIRE = "Audio/Sound/Player/Weapons/ThrowChargeFire";
        public const string AUDIO_CLIP__NPC420_FREEZE_EXPLODE = "Audio/Sound/Player/Weapons/FreezeExplode";
        public const string AUDIO_CLIP__NPC420_PTERODACTYL_FREEZE_EXPLODE = "Audio/Sound/Player/Weapons/FreezeExplode";
        public const string AUDIO_CLIP__NPC420_SHOTGUN_SOUND = "Audio/Sound/NPC/NPC420/NPC420ShotgunSound";
        public const string AUDIO_CLIP__NPC420_ARROW_SHOT = "Audio/Sound/NPC/ArrowShot";
        public const string AUDIO_CLIP__NPC420_TELEPORT_SOUND = "Audio/Sound/NPC/NPC420/NPC420TeleportSound";
        public const string AUDIO_CLIP__NPC420_LANDMINE_EXPLOSION = "Audio/Sound/Player/Weapons/FreezeExplode";
        public const string AUDIO_CLIP__NPC420_FIELD_ATTACK_SOUND = "Audio/Sound/NPC/NPC420/NPC420FieldAttackSound";

        public const string AUDIO_CLIP__NPC430_STONE_BORN = "Audio/Sound/NPC/NPC430/NPC430StoneBorn";
        public const string AUDIO_CLIP__NPC430_RUSH_SOUND = "Audio/Sound/NPC/NPC430/NPC430Rush";
        public const string AUDIO_CLIP__NPC430_HUGHATK_SOUND = "Audio/Sound/NPC/NPC430/NPC430Hughatk";
        public const string AUDIO_CLIP__NPC430_REBORN_SOUND = "Audio/Sound/NPC/NPC430/NPC430Reborn";
        public const string AUDIO_CLIP__NPC430_SUPER_SOUND = "Audio/Sound/NPC/NPC430/NPC430Super";

        /// <summary>
        /// NPC460 mixes clips from its own subfolder with one from Audio/Sound/Item (BORN2,
        /// MagicCircle).
        /// </summary>
        public const string AUDIO_CLIP__NPC460_FIREFLY_BORN = "Audio/Sound/NPC/NPC460/NPC460FireFlyBorn";
        public const string AUDIO_CLIP__NPC460_FIREFLY_ATTACK = "Audio/Sound/NPC/NPC460/NPC460FireFlyAttack";
        public const string AUDIO_CLIP__NPC460_FIREFLY_ACTIVE = "Audio/Sound/NPC/NPC460/NPC460FireFlyActive";
        public const string AUDIO_CLIP__NPC460_BORN = "Audio/Sound/NPC/NPC460/NPC460Born";
        public const string AUDIO_CLIP__NPC460_BORN2 = "Audio/Sound/Item/MagicCircle";
        /// <summary>
        /// This is the only constant in the class prefixed AUDIO_PATH rather than AUDIO_CLIP,
        /// though it holds a clip path like the others. A search for AUDIO_CLIP__ will not find it.
        /// </summary>
        public const string AUDIO_PATH__NPC460_MIRROR_BORN = "Audio/Sound/NPC/NPC460/NPC460MirrorBorn";
        public const string AUDIO_CLIP__NPC460_RAYBURST = "Audio/Sound/NPC/NPC460/NPC460RayBurst";
        public const string AUDIO_CLIP__NPC460_RAY_KEEP = "Audio/Sound/NPC/NPC460/NPC460RayKeep";
        public const string AUDIO_CLIP__NPC460_RAY_DISAPPEAR = "Audio/Sound/NPC/NPC460/NPC460RayDisappear";
        public const string AUDIO_CLIP__NPC460_RAY_HIT = "Audio/Sound/NPC/NPC460/NPC460RayHit";

        public const string AUDIO_CLIP__NPC480_BLADE_UP = "Audio/Sound/NPC/NPC480/NPC480BladeUp";
        public const string AUDIO_CLIP__NPC480_BLADE_SWEEP = "Audio/Sound/NPC/NPC480/NPC480BladeSweep";
        public const string AUDIO_CLIP__NPC480_BLADE_IMPACT = "Audio/Sound/NPC/NPC480/NPC480BladeImpact";
        public const string AUDIO_CLIP__NPC480_CONDEM_SOUND = "Audio/Sound/NPC/NPC480/NPC480Condem";

        public const string AUDIO_CLIP__NPC480_ROB = "Audio/Sound/NPC/NPC480/NPC480Rob";

        public const string AUDIO_CLIP__NPC480_RAIL_GUN = "Audio/Sound/NPC/NPC480/NPC480RailGun";
        public const string AUDIO_CLIP__NPC480_PHANTOM_FLASH = "Audio/Sound/NPC/NPC480/NPC480PhantomFlash";
        public const string AUDIO_CLIP__NPC480_PHANTOM_HIDE = "Audio/Sound/NPC/NPC480/NPC480PhantomHide";
        public const string AUDIO_CLIP__NPC480_PHANTOM_SKILL = "Audio/Sound/NPC/NPC480/NPC480PhantomSkill";

        /// <summary>
        /// The first pet constants use a single underscore (AUDIO_CLIP_PET_) and later ones a
        /// double one (AUDIO_CLIP__PET_). Some paths differ from their names: SUMMONON loads
        /// Pet_Dig, ROTARYBLADE loads Pet_Fit, THUNDERCLOUD loads Pet_RotaryBlade, and
        /// THUNDERCLOUD2 loads Pet_ThunderCloud2.
        /// </summary>
        public const string AUDIO_CLIP_PET_CUTIN = "Audio/Sound/Pets/Pet_Cutin";
        public const string AUDIO_CLIP_PET_START = "Audio/Sound/Pets/Pet_Start";
        public const string AUDIO_CLIP_PET_SUMMONON = "Audio/Sound/Pets/Pet_Dig";
        public const string AUDIO_CLIP_PET_ROTARYBLADE = "Audio/Sound/Pets/Pet_Fit";
        public const string AUDIO_CLIP_PET_THUNDERCLOUD = "Audio/Sound/Pets/Pet_RotaryBlade";
        public const string AUDIO_CLIP_PET_THUNDERCLOUD2 = "Audio/Sound/Pets/Pet_ThunderCloud2";
        public const string AUDIO_CLIP_PET_LASER = "Audio/Sound/Pets/Pet_Laser";
        public const string AUDIO_CLIP_PET_LASERFINISH = "Audio/Sound/Pets/Pet_LaserFinish";

        public const string AUDIO_CLIP__PET_WINGS_CUT = "Audio/Sound/Pets/Pet_WingsCut";
        public const string AUDIO_CLIP__PET_WINGS_SHOOT = "Audio/Sound/Pets/Pet_WingsShoot";
        public const string AUDIO_CLIP__PET_WINGS_CLAW = "Audio/Sound/Pets/Pet_WingsClaw";
        public const string AUDIO_CLIP__PET_WINGS_DANCE = "Audio/Sound/Pets/Pet_WingsDance";
        public const string AUDIO_CLIP__PET_WINGS_DANCE_EX = "Audio/Sound/Pets/Pet_WingsDanceEx";

        public const string AUDIO_CLIP__PET_CROW_DFEATHER = "Audio/Sound/Pets/Pet_CrowDFeather";
        public const string AUDIO_CLIP__PET_CROW_TORNADO1 = "Audio/Sound/Pets/Pet_CrowTornado1";
        public const string AUDIO_CLIP__PET_CROW_TORNADO2 = "Audio/Sound/Pets/Pet_CrowTornado2";
        public const string AUDIO_CLIP__PET_CROW_TORNADO_LOOP = "Audio/Sound/Pets/Pet_CrowTornadoLoop";

        public const string AUDIO_CLIP__PET_BIGCAT_FALL = "Audio/Sound/Pets/Pet_BigCatFall";
        public const string AUDIO_CLIP__PET_BIGCAT_SLIP = "Audio/Sound/Pets/Pet_BigCatSlip";

        public const string AUDIO_CLIP__PET_CLOCK_STOP = "Audio/Sound/Pets/Pet_ClockStop";
        public const string AUDIO_CLIP__PET_CLOCK_DRIP = "Audio/Sound/Pets/Pet_ClockDrip";
        public const string AUDIO_CLIP__PET_CLOCK_GEARS = "Audio/Sound/Pets/Pet_ClockGears";
        public const string AUDIO_CLIP__PET_CLOCK_GATHER = "Audio/Sound/Pets/Pet_ClockGather";
        public const string AUDIO_CLIP__PET_CLOCK_BITE = "Audio/Sound/Pets/Pet_ClockBite";
        public const string AUDIO_CLIP__PET_CLOCK_MIN = "Audio/Sound/Pets/Pet_ClockMin";

        public const string AUDIO_CLIP__PET_SAKURA_BLADE = "Audio/Sound/Pets/Pet_SakuraBlade";
        public const string AUDIO_CLIP__PET_SAKURA_END = "Audio/Sound/Pets/Pet_SakuraEnd";
        public const string AUDIO_CLIP__PET_SAKURA_SUPER = "Audio/Sound/Pets/Pet_SakuraSuper";
        public const string AUDIO_CLIP__PET_SAKURA_WAVE = "Audio/Sound/Pets/Pet_SakuraWave";

        public const string AUDIO_CLIP__PET_STAYNIGHT = "Audio/Sound/Pets/Pet_StayNight";

        public const string AUDIO_CLIP__PET_BURNINGCHAIN = "Audio/Sound/Pets/Pet_BurningChain";
        public const string AUDIO_CLIP__PET_BURNINGFIREBALL = "Audio/Sound/Pets/Pet_BurningFireBall";
        public const string AUDIO_CLIP__PET_BURNINGHAND = "Audio/Sound/Pets/Pet_BurningHand";

        /// <summary>
        /// FIREY_PATCH, ITEM_EXPLODE and GET_GREEN_CRYSTAL all resolve to
        /// Audio/Sound/Item/ItemExplode.
        /// </summary>
        public const string AUDIO_CLIP__PET_FIREY_PATCH = "Audio/Sound/Item/ItemExplode";

        public const string AUDIO_CLIP__ITEM_EXPLODE = "Audio/Sound/Item/ItemExplode";

        public const string AUDIO_CLIP__ITEM_SPLASH = "Audio/Sound/NPCEffect/MotoAccelerate";
        /// <summary>
        /// GET_COIN and GET_AMMO are named in ID_TO_ITEM_PICK_UP_AUDIO, so editing them changes
        /// those table slots too. The Medic path in that table is written out as a literal instead.
        /// </summary>
        public const string AUDIO_CLIP__GET_COIN = "Audio/Sound/Item/Money";
        public const string AUDIO_CLIP__GET_GREEN_CRYSTAL = "Audio/Sound/Item/ItemExplode";
        public const string AUDIO_CLIP__GET_AMMO = "Audio/Sound/Item/Ammo";
        public const string AUDIO_CLIP__WEAPON_PAINT_SHAKE = "Audio/Sound/Item/HHPaint_Shake";
        public const string AUDIO_CLIP__WEAPON_PAINT_GHOST = "Audio/Sound/Item/HHPaint_Ghost";

        /// <summary>
        /// Pickup sound by item id, with 15 slots for ids 0 to 14. Ids 2 and 10 give the Ammo path;
        /// ids 3, 9 and 11 to 14 give the Money path; id 4 gives the Medic path. Ids 0, 1 and 5 to
        /// 8 hold string.Empty instead of a path. A negative id or one of 15 or more throws
        /// IndexOutOfRangeException on read, since nothing here bounds it.
        /// </summary>
        public static readonly string[] ID_TO_ITEM_PICK_UP_AUDIO = new string[]{
            string.Empty,
            string.Empty,
            AUDIO_CLIP__GET_AMMO,
            AUDIO_CLIP__GET_COIN,
            "Audio/Sound/Item/Medic",
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            AUDIO_CLIP__GET_COIN,
            AUDIO_CLIP__GET_AMMO,
            AUDIO_CLIP__GET_COIN,
            AUDIO_CLIP__GET_COIN,
            AUDIO_CLIP__GET_COIN,
            AUDIO_CLIP__GET_COIN,
        };

        /// <summary>
        /// The per-leader arrays come in pairs: a public array sized to match a private table of
        /// suffixes. Until initializeCutsceneAudioData runs, each public slot is null; afterwards
        /// slot i holds the leader folder plus suffix i. The sizes must agree, because the fill
        /// loop walks the suffix table and writes into the public array. A longer suffix table
        /// throws IndexOutOfRangeException, and a shorter one leaves trailing nulls.
        /// </summary>
        public static string[] AUDIO_CLIP__NPC_PHASE_BREAK_BORN = new string[1];
        private static readonly string[] CUTSCENE_AUDIO_PATH__NPC300_PHASE_BREAK_BORN = new string[] { "001" };

        /// <summary>
        /// Three suffixes fill three slots. For example, if getCutsceneAudioPath returned
        /// "Audio/Sound/V/", the array would read "Audio/Sound/V/009", "Audio/Sound/V/010" and
        /// "Audio/Sound/V/011".
        /// </summary>
        public static string[] AUDIO_CLIP__NPC370_BEY_WARN = new string[3];
        private static readonly string[] CUTSCENE_AUDIO_PATH__NPC370_BEY_WARN = new string[] {
            "009",
            "010",
            "011"
        };

        /// <summary>
        /// The suffixes are 012 to 014. The suffix 014 also appears in the first row of
        /// CUTSCENE_AUDIO_SWIRLS, where it stays without a folder.
        /// </summary>
        public static string[] AUDIO_CLIP__NPC370_FOX_STONE_EXPLODE_SWIRL = new string[3];
        private static readonly string[] CUTSCENE_AUDIO_PATH__NPC370_FOX_STONE_EXPLODE_SWIRL = new string[] {
            "012",
            "013",
            "014"
        };

        /// <summary>
        /// Suffixes are not grouped in numeric order: FIRE takes 022 to 025, GIRL_SEAL_LINE_EXPLODE
        /// takes 015, 016, 017 and 019, and FLAME_KICK takes 018, 020 and 021. Each suffix belongs
        /// to exactly one per-leader group.
        /// </summary>
        public static string[] AUDIO_CLIP__NPC370_FIRE = new string[4];
        private static readonly string[] CUTSCENE_AUDIO_PATH__NPC370_FIRE = new string[] {
            "022",
            "023",
            "024",
            "025"
        };

        /// <summary>
        /// Suffix 018 is skipped here because it belongs to FLAME_KICK, so the four slots get 015,
        /// 016, 017 and 019.
        /// </summary>
        public static string[] AUDIO_CLIP__NPC370_GIRL_SEAL_LINE_EXPLODE = new string[4];
        private static readonly string[] CUTSCENE_AUDIO_PATH__NPC370_GIRL_SEAL_LINE_EXPLODE = new string[] {
            "015",
            "016",
            "017",
            "019"
        };

        public static string[] AUDIO_CLIP__NPC370_FOX_FLAME_KICK = new string[3];
        private static readonly string[] CUTSCENE_AUDIO_PATH__NPC370_FOX_FLAME_KICK = new string[] {
            "018",
            "020",
            "021"
        };

        /// <summary>
        /// The CUTSCENE_ groups are named after their suffixes (035; 032 to 034; 026; 027; 028 and
        /// 029; 030; 031), and each is filled like the NPC groups above.
        /// </summary>
        public static string[] AUDIO_CLIP__CUTSCENE_035 = new string[1];
        private static readonly string[] CUTSCENE_AUDIO_PATH__035 = new string[] { "035" };

        public static string[] AUDIO_CLIP__CUTSCENE_032_034 = new string[3];
        private static readonly string[] CUTSCENE_AUDIO_PATH__032_034 = new string[] {
            "032",
            "033",
            "034"
        };

        public static string[] AUDIO_CLIP__CUTSCENE_026 = new string[1];
        private static readonly string[] CUTSCENE_AUDIO_PATH__026 = new string[] { "026" };

        public static string[] AUDIO_CLIP__CUTSCENE_027 = new string[1];
        private static readonly string[] CUTSCENE_AUDIO_PATH__027 = new string[] { "027" };

        public static string[] AUDIO_CLIP__CUTSCENE_028_029 = new string[2];
        private static readonly string[] CUTSCENE_AUDIO_PATH__028_029 = new string[] {
            "028",
            "029"
        };

        public static string[] AUDIO_CLIP__CUTSCENE_030 = new string[1];
        private static readonly string[] CUTSCENE_AUDIO_PATH__030 = new string[] { "030" };

        public static string[] AUDIO_CLIP__CUTSCENE_031 = new string[1];
        private static readonly string[] CUTSCENE_AUDIO_PATH__031 = new string[] { "031" };

        /// <summary>
        /// The rows hold bare suffixes. initializeCutsceneAudioData does not put a folder in front
        /// of them, so unlike the arrays above they are not paths after initialization. Each row
        /// has four suffixes taken from the per-leader groups, such as 020 from FLAME_KICK, 023 and
        /// 025 from FIRE, and 009 from BEY_WARN. readonly covers only the outer reference, so rows
        /// and their elements can still be written.
        /// </summary>
        public static readonly string[][] CUTSCENE_AUDIO_SWIRLS = new string[][] {
            new string[]{
                "014",
                "020",
                "023",
                "025"
            },
            new string[]{
                "020",
                "023",
                "024",
                "025"
            },
            new string[]{
                "009",
                "013",
                "020",
                "025"
            }
        };

        /// <summary>
        /// One slot per SOUND_UI id from 0 to 29, all null until initializeCutsceneAudioData fills
        /// them. SOUND_UI__CLIP has exactly 30 entries, so the fill loop writes every slot. A 31st
        /// entry there would make the loop write index 30 and throw IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] CUTSCENE_AUDIO_NAMES = new string[30];

        /// <summary>
        /// This is a mixed table. Entries 0 to 16 are complete paths, and entries 17 to 29 are bare
        /// suffixes that get the leader folder. Entry order must match the SOUND_UI id values; only
        /// the first nine entries carry inline labels.
        /// </summary>
        private static readonly string[] SOUND_UI__CLIP = { 
            /* GENERAL_CLICK */ "Audio/Sound/UI/GeneralClick",
            /* UI_BACK */ "Audio/Sound/UI/UIBack",
            /* GENERAL_BUY */ "Audio/Sound/UI/GeneralBuy",
            /* WEAPON_EQUIP */ "Audio/Sound/UI/WeaponEquip",
            /* UI_WEAPON_SWITCH */ "Audio/Sound/UI/UIWeaponSwitch",
            /* UI_SNAP_SHOOT */ "Audio/Sound/UI/UISnapShoot",
            /* CG_PAGE */ "Audio/Sound/UI/CGPage",
            /* CHEER */ "Audio/Sound/UI/Cheer",
            /* PUSH_MACHINE */ "Audio/Sound/UI/PushMachine",

            "Audio/Sound/Level/BossAlert",
            "Audio/Sound/Level/WinMusic",
            "Audio/Sound/UI/PowerUp",
            "Audio/Sound/UI/ShowNewWeapon",
            "Audio/Sound/Level/Train",
            "Audio/Sound/UI/LiveMusicNote",
            "Audio/Sound/UI/WorldBossSound",
            "Audio/Sound/UI/Stamp",

            "004",
            "005",
            "006",
            "007",
            "008",
            "037",
            "038",
            "039",
            "040",
            "041",
            "042",
            "042",
            "042",
        };



        /// <summary>
        /// Builds the leader folder as "Audio/Sound/", then MiscData's name, then "/". The trailing
        /// slash lets a suffix such as "009" be appended directly. If MiscData returns null,
        /// string.Format renders it as an empty string, giving "Audio/Sound//".
        /// </summary>
        public static string getCutsceneAudioPath(int no, int type) => string.Format("Audio/Sound/{0}/", MiscData.getCutsceneAudioPath(no, type));

        /// <summary>
        /// Reads PlayerGeneralLogicV2.getLeaderID() at call time. Calling this again after the
        /// leader changes rebuilds every per-leader path for the new leader.
        /// </summary>
        public static void initializeCutsceneAudioData()
        {
            initializeCutsceneAudioData(PlayerGeneralLogicV2.getLeaderID());
        }

        /// <summary>
        /// Rebuilds the per-leader state in one pass: one folder lookup, a loop per group writing
        /// folder plus suffix into the matching public array, then the SOUND_UI fill. It writes
        /// into the existing arrays instead of creating new ones, so references taken earlier, such
        /// as one from SFX_PATH, see the new paths. Arrays and slots this method does not write
        /// keep their values.
        /// </summary>
        public static void initializeCutsceneAudioData(int leaderID)
        {
            // The type id comes from AudioGeneralLogicV2 for this leader, and both ids go to
            // MiscData. The folder is computed once and shared by every loop below.
            string commonAudioPath = getCutsceneAudioPath(leaderID, AudioGeneralLogicV2.getCutsceneAudioTypeID(leaderID));



            // One counter is shared by every loop. Each for statement resets it to 0, so nothing
            // carries over from one loop to the next.
            int i = 0;

            // There is a single suffix, so only slot 0 is written, with the folder plus "001".
            for (i = 0; i < CUTSCENE_AUDIO_PATH__NPC300_PHASE_BREAK_BORN.Length; i++) {
                AUDIO_CLIP__NPC_PHASE_BREAK_BORN[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__NPC300_PHASE_BREAK_BORN[i];
            }

            // The three BEY_WARN slots get the folder plus 009, 010 and 011, in that order.
            for (i = 0; i < CUTSCENE_AUDIO_PATH__NPC370_BEY_WARN.Length; i++) {
                AUDIO_CLIP__NPC370_BEY_WARN[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__NPC370_BEY_WARN[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__NPC370_FOX_STONE_EXPLODE_SWIRL.Length; i++) {
                AUDIO_CLIP__NPC370_FOX_STONE_EXPLODE_SWIRL[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__NPC370_FOX_STONE_EXPLODE_SWIRL[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__NPC370_FIRE.Length; i++) {
                AUDIO_CLIP__NPC370_FIRE[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__NPC370_FIRE[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__NPC370_GIRL_SEAL_LINE_EXPLODE.Length; i++) {
                AUDIO_CLIP__NPC370_GIRL_SEAL_LINE_EXPLODE[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__NPC370_GIRL_SEAL_LINE_EXPLODE[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__NPC370_FOX_FLAME_KICK.Length; i++) {
                AUDIO_CLIP__NPC370_FOX_FLAME_KICK[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__NPC370_FOX_FLAME_KICK[i];
            }

            // The CUTSCENE_ groups are filled the same way. Each loop is bounded by its own suffix
            // table, so the one-slot groups write slot 0 and CUTSCENE_032_034 writes slots 0 to 2.
            for (i = 0; i < CUTSCENE_AUDIO_PATH__035.Length; i++) {
                AUDIO_CLIP__CUTSCENE_035[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__035[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__032_034.Length; i++) {
                AUDIO_CLIP__CUTSCENE_032_034[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__032_034[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__026.Length; i++) {
                AUDIO_CLIP__CUTSCENE_026[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__026[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__027.Length; i++) {
                AUDIO_CLIP__CUTSCENE_027[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__027[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__028_029.Length; i++) {
                AUDIO_CLIP__CUTSCENE_028_029[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__028_029[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__030.Length; i++) {
                AUDIO_CLIP__CUTSCENE_030[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__030[i];
            }

            for (i = 0; i < CUTSCENE_AUDIO_PATH__031.Length; i++) {
                AUDIO_CLIP__CUTSCENE_031[i] = commonAudioPath + CUTSCENE_AUDIO_PATH__031[i];
            }

            // Covers ids 0 to 29. For example, i = 9 copies "Audio/Sound/Level/BossAlert"
            // unchanged, i = 17 writes the folder plus "004", and i = 27, 28 and 29 all write the
            // folder plus "042".
            for (i = 0; i < SOUND_UI__CLIP.Length; i++) {
                // Entries below SOUND_UI__COMMON_COUNT (17) are complete paths. Putting the leader
                // folder in front would yield a path inside the leader folder that repeats
                // Audio/Sound/UI.
                if (i < SOUND_UI__COMMON_COUNT) {
                    CUTSCENE_AUDIO_NAMES[i] = SOUND_UI__CLIP[i];
                } else {
                    // For i from 17 to 29, the slot gets the folder plus the suffix; i = 22 gets
                    // the folder plus "037", for example.
                    CUTSCENE_AUDIO_NAMES[i] = commonAudioPath + SOUND_UI__CLIP[i];
                }
            }
        }

        // The names callers use for the members above.
        // UIAudioManager loads its 30 menu sound sources from these paths, in SOUND_UI order.
        public static string[] SFX_PATH { get { return CUTSCENE_AUDIO_NAMES; } }
        /// <summary>
        /// The enum has a single member, whose value 0 equals SOUND_UI__GENERAL_CLICK.
        /// (int)Sfx.UIClick0 therefore indexes SFX_PATH at the general click path.
        /// </summary>
        public enum Sfx { UIClick0 = SOUND_UI__GENERAL_CLICK }
        // A role's voice paths are the per-leader paths built for that role.
        public static void LoadRoleVoices(int roleId) { initializeCutsceneAudioData(roleId); }
        /// <summary>
        /// Returns the AUDIO_CLIP__WEAPON_FIRE array itself, not a copy. The same index rules
        /// apply, and writes through it reach every reader.
        /// </summary>
        public static string[] bgx { get { return AUDIO_CLIP__WEAPON_FIRE; } }
        /// <summary>
        /// Returns the 15-slot pickup table by reference, including its string.Empty slots and the
        /// same bounds.
        /// </summary>
        public static string[] bgy { get { return ID_TO_ITEM_PICK_UP_AUDIO; } }
        // The voice lines CVManager loads, a group an array in the order it loads them; each is
        // the path of a voice prefab. The game's voice tables do not ship, so the groups are
        // numbered: group g's line i is Audio/CV/Voice_g_i.
        public static readonly string[] bhh = new string[] { "Audio/CV/Voice_0_0", "Audio/CV/Voice_0_1", "Audio/CV/Voice_0_2", "Audio/CV/Voice_0_3" };
        /// <summary>
        /// Each group is a readonly reference to a writable array. The groups hold one to four
        /// lines, so any index a caller uses must fit the group it reads.
        /// </summary>
        public static readonly string[] bhj = new string[] { "Audio/CV/Voice_1_0", "Audio/CV/Voice_1_1", "Audio/CV/Voice_1_2" };
        public static readonly string[] bhl = new string[] { "Audio/CV/Voice_2_0" };
        public static readonly string[] bhn = new string[] { "Audio/CV/Voice_3_0", "Audio/CV/Voice_3_1", "Audio/CV/Voice_3_2" };
        public static readonly string[] bhb = new string[] { "Audio/CV/Voice_4_0", "Audio/CV/Voice_4_1", "Audio/CV/Voice_4_2" };
        public static readonly string[] bhd = new string[] { "Audio/CV/Voice_5_0", "Audio/CV/Voice_5_1", "Audio/CV/Voice_5_2" };
        public static readonly string[] bhf = new string[] { "Audio/CV/Voice_6_0", "Audio/CV/Voice_6_1", "Audio/CV/Voice_6_2", "Audio/CV/Voice_6_3" };
        public static readonly string[] bhp = new string[] { "Audio/CV/Voice_7_0" };
        public static readonly string[] bhr = new string[] { "Audio/CV/Voice_8_0" };
        public static readonly string[] bht = new string[] { "Audio/CV/Voice_9_0", "Audio/CV/Voice_9_1" };
        public static readonly string[] bhv = new string[] { "Audio/CV/Voice_10_0" };
        /// <summary>
        /// The jagged table declared next holds bhh three times as the same array object. A change
        /// to any of its rows shows up in all three rows and in bhh.
        /// </summary>
        public static readonly string[] bhx = new string[] { "Audio/CV/Voice_11_0" };
        /// <summary>Each role's four lines, by role from 1 (three roles): the first group's lines.</summary>
        public static readonly string[][] bhz = new string[][] { bhh, bhh, bhh };
        /// <summary>
        /// Rebuilds the per-leader paths for the current leader in the same way as
        /// initializeCutsceneAudioData().
        /// </summary>
        public static void bic() { initializeCutsceneAudioData(); }
        /// <summary>
        /// Passes both arguments to MiscData.GetAvatarCVPath and returns its result. It neither
        /// reads nor changes the arrays in this class.
        /// </summary>
        public static string bic(int type, int index) { return MiscData.GetAvatarCVPath(type, index); }
    }
}
