/*
 * Resolves a dynamic object's integer ID to the resource path of its prefab, and holds fixed
 * tuning values and colors for spawned objects. The lookup relies on two parallel arrays:
 * GetMonsterIndex scans HashIDs for the ID and returns its position, and GetObjPathByID reads
 * DynamicObjPaths at that same position. Both arrays hold 91 entries, so any position found in
 * HashIDs is a valid index into DynamicObjPaths. The remaining constants and colors are plain
 * values with no logic attached to them here.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// All members are constants, static readonly fields or static methods, so nothing needs an
    /// instance or any setup call before the lookup is used.
    /// </summary>
    public class DynamicObjectData
    {
        /// <summary>
        /// ID_NONE, value 0, is the first entry of HashIDs, so GetMonsterIndex(0) returns 0 instead
        /// of throwing.
        /// </summary>
        public const int ID_NONE = 0;
        /// <summary>
        /// An ID constant can only be resolved if its value is also listed in HashIDs; the position
        /// it holds there decides which DynamicObjPaths entry it maps to. ID_ARROW, for example, is
        /// HashIDs[1] and resolves to "DynamicObject/Arrow".
        /// </summary>
        public const int ID_ARROW = 536871168;
        /// <summary>
        /// ID_ENV_GAS is HashIDs[2] and resolves to DynamicObjPaths[2], "DynamicObject/Gas";
        /// ID_ENV_GAS_DELAY follows it at position 3.
        /// </summary>
        public const int ID_ENV_GAS = 536873472;
        public const int ID_ENV_GAS_DELAY = 536874752;
        public const int ID_NPC140_ATTACK = 536872704;
        public const int ID_NPC140_MERCENARY = 536873216;
        public const int ID_NPC280_0 = 537919744;
        public const int ID_NPC280_1 = 537920000;
        public const int ID_NPC280_ZERO = 537920256;
        public const int ID_NPC150_ATTACK = 536872960;
        public const int ID_NPC152_CHARGE = 536873728;
        public const int ID_NPC152_MERCENARY = 536873984;
        public const int ID_NPC150A_ATTACK = 536871424;
        public const int ID_NPC180A_ATTACK_DELAY = 536871936;
        public const int ID_NPC180A_ATTACK_DO = 536872192;
        public const int ID_NPC160_ATTACK_DELAY = 536874496;
        public const int ID_NPC180_ATTACK_DELAY = 536871680;
        public const int ID_NPC180_ATTACK_DO = 536874240;
        public const int ID_NPC310_ATTACK_DELAY = 536872448;
        public const int ID_NPC310_ATTACK_DO = 536875008;
        public const int ID_NPC150B_ATTACK_DELAY = 536875264;
        public const int ID_NPC150B_ATTACK_DO = 536875520;
        /// <summary>
        /// Neither the order of these declarations nor the size of the values decides a table
        /// position; only the order inside HashIDs does. If two constants ever shared a value, the
        /// search would return the earlier position for both.
        /// </summary>
        public const int ID_NPC280_TOWER_SWITCH = 537920512;
        public const int ID_NPC280_WEAPON_SWITCH = 537920768;
        public const int ID_NPC280_WEAPON_ZERO_EFFECT = 537921024;
        public const int ID_NPC270A_ATTACK_DELAY = 536875776;
        public const int ID_NPC270A_ATTACK_DO = 536876032;
        public const int ID_NPC270B_ATTACK_DELAY = 536876288;
        public const int ID_NPC270B_ATTACK_DO = 536876544;
        public const int ID_NPC300_ATTACK_DELAY = 536876800;
        public const int ID_NPC130_SWORD_WAVE = 536877312;
        public const int ID_NPC290_ICE_BALL = 536877568;
        public const int ID_NPC480_COUNTER_SUCCESS = 536877824;
        public const int ID_NPC480_LAYOUT = 536878080;
        public const int ID_NPC370_STONE = 536878336;
        public const int ID_NPC370_SWORD_WAVE = 536878592;
        public const int ID_NPC370_FIRE_PILLAR = 536878848;
        public const int ID_NPC370_EARTH_BURST = 536879104;
        public const int ID_NPC370_PURPLE_FLOWER = 538968320;
        public const int ID_NPC370_ZERO = 538968576;
        public const int ID_NPC450_BACK_EFFECT = 536879360;
        public const int ID_NPC390_DELAY = 536879616;
        public const int ID_NPC390_DO = 536879872;
        public const int ID_NPC390_ENVIRONMENT = 536880128;
        public const int ID_NPC390_BACK = 536880384;
        public const int ID_NPC390_ATTACH_DELAY = 536880640;
        public const int ID_NPC390_ATTACH_DO = 536880896;
        public const int ID_NPC430_ATTACK_DELAY = 536881152;
        public const int ID_NPC430_ATTACK_DO = 536881408;
        public const int ID_NPC430_CRITICAL_EFFECT = 536881664;
        public const int ID_PETW_ATTACK_EFFECT = 536881920;
        public const int ID_PETZ_HIT_EFFECT = 536882176;
        public const int ID_PETZ_SKILL_A_EFFECT = 536882432;
        public const int ID_PETZ_SKILL_D_EFFECT = 536882688;
        public const int ID_NPC400_ATTACK_DELAY = 536882944;
        public const int ID_NPC400_ATTACK_DO = 536883200;
        public const int ID_NPC400_BACK = 536883456;
        public const int ID_NPC320_ATTACK = 536883712;
        public const int ID_NPC330A_ATTACK_DELAY = 536883968;
        public const int ID_NPC330A_ATTACK_DO = 536884224;
        public const int ID_NPC330B_ATTACK_DELAY = 536884480;
        public const int ID_NPC330B_ATTACK_DO = 536884736;
        public const int ID_NPC420_ICE_EFFECT = 536884992;
        public const int ID_NPC420_ICE_SPAWN_POINT = 536885248;
        public const int ID_NPC420_PISTOL = 536885504;
        public const int ID_NPC420_STONE_AIM = 536885760;
        public const int ID_NPC430_REVIVE = 536886016;
        public const int ID_NPC420_STONE_ATTACK = 536886272;
        public const int ID_NPC420_SHOTGUN = 536886528;
        public const int ID_NPC420_STONE_SIDE = 536886784;
        public const int ID_NPC420_ICESPEAR_AIM = 536887040;
        public const int ID_NPC420_ICESPEAR_APPEAR = 536887296;
        public const int ID_NPC420_ICESPEAR_ATTACK = 536887552;
        public const int ID_NPC420_ICESPEAR_SIDE = 536887808;
        public const int ID_NPC400_RUBBER_HIT = 536888064;
        public const int ID_NPC410_BAMBOO_HIT = 536888320;
        public const int ID_NPC430_ATTACK1 = 536888576;
        public const int ID_NPC430_ARMOR = 536888832;
        public const int ID_NPC430_ATTACK2 = 536889088;
        public const int ID_NPC430_INVINCIBLE = 536889344;
        public const int ID_NPC440_ATTACK1 = 536889600;
        public const int ID_NPC440_ATTACK2 = 536889856;
        public const int ID_NPC440_KNIFE_CATCH = 536890112;
        public const int ID_NPC480_ATTACK = 536890368;
        public const int ID_NPC460_ATTACK1_MIRROR = 536890624;
        public const int ID_NPC460_ATTACK1_PRISM = 536890880;
        public const int ID_NPC460_ATTACK2_LIGHT = 536891136;
        public const int ID_NPC460_ATTACK2_HIT = 536891392;
        public const int ID_SEELE_CUT = 537921280;
        public const int ID_PAERHOURIYA_ATTACK = 536891648;
        public const int ID_PAERHOURIYA_ATTACK_LANDING = 536891904;
        public const int ID_PAERHOURIYA_SKELECTON = 536892160;
        /// <summary>
        /// Integer lifetimes for particular spawned objects; no unit is attached to them here and
        /// the lookup methods do not read them.
        /// </summary>
        public const int PAERHOURIYA_ORB_LIFE_TIME = 50;
        public const int PAERHOURIYA_HOLO_LIFE_TIME = 100;
        public const int PAERHOURIYA_SKELECTON_LIFE_TIME = 2400;
        public const int BOSSELECTBALL_LIFE_TIME = 1000;
        public const int BOSSTHUNDERCROSS_LIFE_TIME = 180;
        public const int BOSSGHOST_LIFE_TIME = 100;
        public const int BOSSSEAL_LIFE_TIME = 100;
        /// <summary>
        /// The three radii share the same value, 0.04.
        /// </summary>
        public const float LIGHTEFL_RADIUS = 0.04f;
        public const float HITEFL_RADIUS = 0.04f;
        public const float STUNEFL_RADIUS = 0.04f;
        /// <summary>
        /// WIND_WIND_TARPER_CR is an int, while THUNDER_WIND_TARPER_CR further down is a float of
        /// 0.6, so an expression that mixes them widens the int to float.
        /// </summary>
        public const int WIND_WIND_TARPER_CR = 1;
        public const float WIND_DAMAGE_THRESHOLD = 1f;
        public const float WIND_FADE_OUT_DISTANCE = 250f;
        public const float WIND_ATTRACT_DISTANCE = 3f;
        public const float WIND_ATTRACT_DAMAGE_PROTECT_TIME = 0.5f;
        public const float WIND_ATTRACT_DELAY_TIME = 2f;
        /// <summary>
        /// 1000000000 is exactly representable as a float, so comparisons against
        /// WIND_ENERGY_MIN_INIT suffer no rounding; WIND_ENERGY_MIN_INTERNAL is 0.
        /// </summary>
        public const float WIND_ENERGY_MIN_INIT = 1000000000f;
        public const float WIND_ENERGY_MIN_INTERNAL = 0f;
        public const int WIND_FIELD_HP_INIT = 1;
        public const float WIND_FIELD_TIMEOUT_INIT = 0.5f;
        public const float WIND_FIELD_MAXRADIUS_INIT = 0.5f;
        public const float WIND_FIELD_FADEOUT_RADIUS_INIT = 3f;
        /// <summary>
        /// Both energy costs are ints, and the bullet cost of 2400 is thirty times the field cost
        /// of 80.
        /// </summary>
        public const int WIND_WIND_FIELD_ENERGY_COST = 80;
        public const int WIND_BULLET_ENERGY_COST = 2400;
        public const float WIND_MAGNITUDE = 0.25f;
        public const float WIND_FOLLOW_VELOCITY = 0.12f;
        public const float WIND_FOLLOW_DELAY = 0.3f;
        /// <summary>
        /// WATER_WATER_TORPER_CR is an int of 100, unlike the float rates and distances that follow
        /// it.
        /// </summary>
        public const int WATER_WATER_TORPER_CR = 100;
        public const float WATER_FREEZE_RATE = 0.6f;
        /// <summary>
        /// WATER_FREEZE_GRAVITY here and THUNDER_TORTOISE_VELOCITY below are both negative, -2000.
        /// </summary>
        public const float WATER_FREEZE_GRAVITY = -2000f;
        public const float WATER_FREEZE_MAGNITUDE = 0.2f;
        public const float WATER_SPIN_WATER_RADIUS = 250f;
        public const float WATER_WATER_EFFECT_RADIUS = 500f;
        public const float WATER_OFFSET_DISTANCE = 200f;
        public const float THUNDER_WIND_TARPER_CR = 0.6f;
        public const float THUNDER_TORTOISE_VELOCITY = -2000f;
        public const float THUNDER_FRENZY_RADIUS_INIT = 100f;
        /// <summary>
        /// Lookup table for GetMonsterIndex: an ID's position here is the index used in
        /// DynamicObjPaths. A new ID must be inserted at the same position in both arrays, or every
        /// later entry maps to the wrong path.
        /// </summary>
        public static readonly int[] HashIDs =
        {
            ID_NONE, ID_ARROW, ID_ENV_GAS, ID_ENV_GAS_DELAY, ID_NPC140_ATTACK, ID_NPC140_MERCENARY,
            ID_NPC280_0, ID_NPC280_1, ID_NPC280_ZERO, ID_NPC150_ATTACK, ID_NPC152_CHARGE, ID_NPC152_MERCENARY,
            ID_NPC150A_ATTACK, ID_NPC180A_ATTACK_DELAY, ID_NPC180A_ATTACK_DO, ID_NPC160_ATTACK_DELAY,
            ID_NPC180_ATTACK_DELAY, ID_NPC180_ATTACK_DO, ID_NPC310_ATTACK_DELAY, ID_NPC310_ATTACK_DO,
            ID_NPC150B_ATTACK_DELAY, ID_NPC150B_ATTACK_DO, ID_NPC280_TOWER_SWITCH, ID_NPC280_WEAPON_SWITCH,
            ID_NPC270A_ATTACK_DELAY, ID_NPC270A_ATTACK_DO, ID_NPC270B_ATTACK_DELAY, ID_NPC270B_ATTACK_DO,
            ID_NPC300_ATTACK_DELAY, ID_NPC130_SWORD_WAVE, ID_NPC290_ICE_BALL, ID_NPC480_COUNTER_SUCCESS,
            ID_NPC480_LAYOUT, ID_NPC370_STONE, ID_NPC370_SWORD_WAVE, ID_NPC370_FIRE_PILLAR, ID_NPC370_EARTH_BURST,
            ID_NPC370_PURPLE_FLOWER, ID_NPC370_ZERO, ID_NPC450_BACK_EFFECT, ID_NPC390_DELAY, ID_NPC390_DO,
            ID_NPC390_ENVIRONMENT, ID_NPC390_BACK, ID_NPC390_ATTACH_DELAY, ID_NPC390_ATTACH_DO,
            ID_NPC430_ATTACK_DELAY, ID_NPC430_ATTACK_DO, ID_NPC430_CRITICAL_EFFECT, ID_PETW_ATTACK_EFFECT,
            ID_PETZ_HIT_EFFECT, ID_PETZ_SKILL_A_EFFECT, ID_PETZ_SKILL_D_EFFECT, ID_NPC400_ATTACK_DELAY,
            ID_NPC400_ATTACK_DO, ID_NPC400_BACK, ID_NPC320_ATTACK, ID_NPC330A_ATTACK_DELAY, ID_NPC330A_ATTACK_DO,
            ID_NPC330B_ATTACK_DELAY, ID_NPC330B_ATTACK_DO, ID_NPC420_ICE_EFFECT, ID_NPC420_ICE_SPAWN_POINT,
            ID_NPC420_PISTOL, ID_NPC420_STONE_AIM, ID_NPC430_REVIVE, ID_NPC420_STONE_ATTACK, ID_NPC420_SHOTGUN,
            ID_NPC420_STONE_SIDE, ID_NPC420_ICESPEAR_AIM, ID_NPC420_ICESPEAR_APPEAR, ID_NPC420_ICESPEAR_ATTACK,
            ID_NPC420_ICESPEAR_SIDE, ID_NPC400_RUBBER_HIT, ID_NPC410_BAMBOO_HIT, ID_NPC430_ATTACK1,
            ID_NPC430_ARMOR, ID_NPC430_ATTACK2, ID_NPC430_INVINCIBLE, ID_NPC440_ATTACK1, ID_NPC440_ATTACK2,
            ID_NPC440_KNIFE_CATCH, ID_NPC480_ATTACK, ID_NPC460_ATTACK1_MIRROR, ID_NPC460_ATTACK1_PRISM,
            ID_NPC460_ATTACK2_LIGHT, ID_NPC460_ATTACK2_HIT, ID_SEELE_CUT, ID_PAERHOURIYA_ATTACK,
            ID_PAERHOURIYA_ATTACK_LANDING, ID_PAERHOURIYA_SKELECTON
        };
        /// <summary>
        /// Parallel to HashIDs: entry i is the resource path for the ID at HashIDs[i]. Several
        /// paths repeat, such as "DynamicObject/EmptyParticleObject" and
        /// "DynamicObject/ArrowFireArea", so one prefab can serve many IDs.
        /// </summary>
        public static readonly string[] DynamicObjPaths =
        {
            "", "DynamicObject/Arrow", "DynamicObject/Gas", "", "DynamicObject/Gas", "DynamicObject/FreezeArrow",
            "", "", "", "DynamicObject/FireArea", "DynamicObject/NPCBomb", "DynamicObject/NPCThrow",
            "DynamicObject/BossElectBullet", "DynamicObject/BossThunder", "DynamicObject/BossGhost", "DynamicObject/BossSealArea",
            "DynamicObject/BossElectSwirl", "DynamicObject/BossElectBullet", "DynamicObject/BossSpirit", "DynamicObject/HPArea",
            "DynamicObject/ViolentArea", "DynamicObject/WeaponThunder", "", "",
            "DynamicObject/FireArrow", "DynamicObject/ArrowFireArea", "DynamicObject/NPC160Throw", "DynamicObject/NPC270Bullet",
            "DynamicObject/ArrowFireArea", "DynamicObject/NPC300Bullet", "DynamicObject/ArrowFireArea", "DynamicObject/EmptyParticleObject",
            "DynamicObject/ClusterBomb", "DynamicObject/Kianan", "DynamicObject/EmptyParticleObject", "DynamicObject/BaseExplosion", "DynamicObject/BlackArrow",
            "DynamicObject/NPC320Flight", "DynamicObject/NPC330Flight", "DynamicObject/SwordWave", "DynamicObject/IceBallBullet", "DynamicObject/EmptyParticleObject",
            "DynamicObject/EmptyParticleObject", "DynamicObject/NPC370Stone", "DynamicObject/NPC370SwordWave", "DynamicObject/EmptyParticleObject",
            "DynamicObject/NPC370FirePillar", "DynamicObject/EmptyParticleObject", "DynamicObject/NPC370EarthBurst", "DynamicObject/EmptyParticleObject",
            "DynamicObject/EmptyParticleObject", "DynamicObject/EmptyParticleObject", "DynamicObject/SpoutingSpring", "DynamicObject/LavaBreath",
            "DynamicObject/EnvLavaBreath", "DynamicObject/GroundFissure", "DynamicObject/BackMissle", "DynamicObject/ShortSpoutingSpring",
            "", "DynamicObject/EmptyParticleObject", "DynamicObject/PetThunder", "DynamicObject/EmptyParticleObject", "DynamicObject/PetInfiniteBlade",
            "DynamicObject/EmptyParticleObject", "DynamicObject/NPC420IceGas", "DynamicObject/NPC420BigShotBullet", "DynamicObject/NPC420PistolBullet",
            "DynamicObject/EmptyParticleObject", "DynamicObject/EmptyParticleObject", "DynamicObject/EmptyParticleObject", "DynamicObject/NPC420Stone",
            "DynamicObject/NPC420ShotgunBullet", "DynamicObject/NPC420IceSpear", "DynamicObject/EmptyParticleObject", "DynamicObject/EmptyParticleObject",
            "DynamicObject/NPC440Knife", "DynamicObject/NPC430Tombstone/NPC430Tombstone", "DynamicObject/EmptyParticleObject", "DynamicObject/FactionBase",
            "DynamicObject/EmptyParticleObject", "DynamicObject/NPC460Mirror", "DynamicObject/NPC460Prism", "DynamicObject/EmptyParticleObject",
            "DynamicObject/EmptyParticleObject", "DynamicObject/EmptyParticleObject", "DynamicObject/SeeleCut", "DynamicObject/FireFly",
            "DynamicObject/ThrowMinePlayerControl", "", "DynamicObject/GoldenDite", "DynamicObject/DeathBomb"
        };
        /// <summary>
        /// LIGHT_COLOR_START is an opaque pale yellow (R 1, G 0.941, B 0.427); LIGHT_COLOR_END is
        /// opaque white, and LIGHT_COLOR_EMPTY is the same white with alpha 0, fully transparent.
        /// </summary>
        public static readonly Color LIGHT_COLOR_START = new Color(1f, 0.941f, 0.427f, 1f);
        public static readonly Color LIGHT_COLOR_END = new Color(1f, 1f, 1f, 1f);
        public static readonly Color LIGHT_COLOR_EMPTY = new Color(1f, 1f, 1f, 0f);
        /// <summary>
        /// EnvGas fades in from gasBlendColor to gasFlashColor; placeholder values (no data gives
        /// the gas tint): opaque white from fully transparent white.
        /// </summary>
        public static readonly Color gasFlashColor = new Color(1f, 1f, 1f, 1f);
        public static readonly Color gasBlendColor = new Color(1f, 1f, 1f, 0f);
        /// <summary>
        /// Linear search over HashIDs that returns the first position whose value equals hashCode,
        /// so the cost grows with the table; 536871168, the value of ID_ARROW, returns 1.
        /// </summary>
        public static int GetMonsterIndex(int hashCode)
        {
            for (int i = 0; i < HashIDs.Length; i++)
            {
                if (hashCode == HashIDs[i])
                {
                    return i;
                }
            }
            // A value missing from HashIDs throws MoleExceptions.InvalidStateException rather than
            // returning a sentinel index, so any unlisted ID surfaces as an exception.
            throw new MoleExceptions.InvalidStateException();
        }
        /// <summary>
        /// Chains the two arrays: the index from GetMonsterIndex goes straight into
        /// DynamicObjPaths, so an unlisted ID throws before any path is read, and ID_ENV_GAS
        /// returns "DynamicObject/Gas".
        /// </summary>
        public static string GetObjPathByID(int hashCode)
        {
            return DynamicObjPaths[GetMonsterIndex(hashCode)];
        }
    }
}
