/*
 * Returns fixed tuning values for twelve named basic weapons: a type label, initial angle,
 * crosshair sensitivity, initial distance and size, gunpoint offset, total ammo and a per-shot
 * count. It also returns skill values for entries whose names start with bomb, trap, indu or plac.
 * Each table-backed getter builds its own static name-to-case dictionary on first call, looks the
 * name up, and switches on the case number to a literal value. Names that share a value share a
 * case. Null and unlisted names end in InvalidStateException. Shoot offset and camera shake come
 * from the current level config, and the one-line members at the end forward to the getters under
 * other names.
 */
using System.Collections.Generic;
using MoleExceptions;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Static-only holder with no instance state; every member is called on the type.
    /// </summary>
    public class WeaponGeneralLogicDataV2
    {
        /// <summary>
        /// Used here only as MAX_SHOOT_POSITION + 1 = 4, the length of the name prefix that the
        /// skill getters match against their four-letter keys.
        /// </summary>
        public const int MAX_SHOOT_POSITION = 3;

        /// <summary>
        /// One lookup per getter, in getter order. Dictionaries 0 to 7 serve the weapon getters,
        /// keyed by full weapon name, and 8 to 13 serve the skill getters, keyed by four-character
        /// prefix. Each stays null until its getter first runs and is then reused.
        /// </summary>
        private static Dictionary<string, int> _mappingDictionary0;
        private static Dictionary<string, int> _mappingDictionary1;
        private static Dictionary<string, int> _mappingDictionary2;
        private static Dictionary<string, int> _mappingDictionary3;
        private static Dictionary<string, int> _mappingDictionary4;
        private static Dictionary<string, int> _mappingDictionary5;
        private static Dictionary<string, int> _mappingDictionary6;
        private static Dictionary<string, int> _mappingDictionary7;
        private static Dictionary<string, int> _mappingDictionary8;
        private static Dictionary<string, int> _mappingDictionary9;
        private static Dictionary<string, int> _mappingDictionary10;
        private static Dictionary<string, int> _mappingDictionary11;
        private static Dictionary<string, int> _mappingDictionary12;
        private static Dictionary<string, int> _mappingDictionary13;

        // Utilities
        public static string getWeaponType(string weaponName)
        {
            // Maps a weapon name to its type label; the dictionary only turns the string into a
            // case number for the switch. Example: "near_2" gives case 4 and returns "ZigZaw".
            var key = weaponName;
            if (key != null)
            {
                int num;
                // Built on the first call and reused afterwards; the capacity of 12 matches its
                // twelve entries.
                if(_mappingDictionary0 == null)
                {
                    _mappingDictionary0 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "pistol_2", 1 },
                        { "shotgun_1", 2 },
                        { "near_1", 3 },
                        { "near_2", 4 },
                        { "near_3", 5 },
                        { "sniper_1", 6 },
                        { "autogun_1", 7 },
                        { "autogun_2", 8 },
                        { "rpg_1", 9 },
                        { "throw_1", 10 },
                        { "spray_1", 11 }
                    };
                }
                // When the name is missing, TryGetValue returns false and the switch is skipped,
                // so the default 0 in num is never taken as pistol_1.
                if(_mappingDictionary0.TryGetValue(key, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return "Pistol";
                        case 1:
                            return "BigPistol";
                        case 2:
                            return "Shotgun";
                        case 3:
                            return "Near";
                        case 4:
                            return "ZigZaw";
                        case 5:
                            return "Whip";
                        case 6:
                            return "Sniper";
                        case 7:
                            return "Autogun";
                        case 8:
                            return "BigAutogun";
                        case 9:
                            return "RPG";
                        case 10:
                            return "Throw";
                        case 11:
                            return "Spray";
                    }
                }
            }
            // Reached for null names and names not in the table; no default label is returned.
            throw new InvalidStateException();
        }

        // Internal params
        public static Vector3 getWeaponInitAngle(string weaponName)
        {
            // Initial angle per weapon, with z = 0 in every case. spray_1 (case 8) repeats
            // pistol_1's (50, 120, 0).
            var key = weaponName;
            if (key != null)
            {
                int num;
                if(_mappingDictionary1 == null)
                {
                    // Case numbers here follow a different order than in getWeaponType, so the
                    // same name has different numbers in different tables; each table is read only
                    // by its own switch. near_1 to near_3 and throw_1 share case 7, which returns
                    // the same zero vector as rpg_1's case 6.
                    _mappingDictionary1 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "shotgun_1", 1 },
                        { "autogun_1", 2 },
                        { "sniper_1", 3 },
                        { "pistol_2", 4 },
                        { "autogun_2", 5 },
                        { "rpg_1", 6 },
                        { "near_1", 7 },
                        { "near_2", 7 },
                        { "near_3", 7 },
                        { "throw_1", 7 },
                        { "spray_1", 8 }
                    };
                }
                if(_mappingDictionary1.TryGetValue(key, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return new Vector3(50f, 120f, 0f);
                        case 1:
                            return new Vector3(20f, 70f, 0f);
                        case 2:
                            return new Vector3(10f, 90f, 0f);
                        case 3:
                            return new Vector3(5f, 120f, 0f);
                        case 4:
                            return new Vector3(20f, 120f, 0f);
                        case 5:
                            return new Vector3(10f, 70f, 0f);
                        case 6:
                            return new Vector3(0f, 0f, 0f);
                        case 7:
                            return new Vector3(0f, 0f, 0f);
                        case 8:
                            return new Vector3(50f, 120f, 0f);
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector2 getWeaponCrosshairSensitivity(string weaponName)
        {
            // Crosshair sensitivity: pistol_1, shotgun_1, autogun_1, pistol_2, autogun_2 and
            // spray_1 all resolve to (300, 400), sniper_1 to (200, 150), and rpg_1, the near
            // weapons and throw_1 to (0, 0).
            var key = weaponName;
            if (key != null)
            {
                int num;
                if(_mappingDictionary2 == null)
                {
                    _mappingDictionary2 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "shotgun_1", 0 },
                        { "autogun_1", 0 },
                        { "sniper_1", 1 },
                        { "pistol_2", 2 },
                        { "autogun_2", 2 },
                        { "rpg_1", 3 },
                        { "near_1", 3 },
                        { "near_2", 3 },
                        { "near_3", 3 },
                        { "throw_1", 3 },
                        { "spray_1", 4 }
                    };
                }
                if(_mappingDictionary2.TryGetValue(key, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return new Vector2(300f, 400f);
                        case 1:
                            return new Vector2(200f, 150f);
                        case 2:
                            return new Vector2(300f, 400f);
                        case 3:
                            return new Vector2(0f, 0f);
                        case 4:
                            return new Vector2(300f, 400f);
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector2 getWeaponCrosshairInitDistance(string weaponName)
        {
            // Initial crosshair distance. Example: "sniper_1" maps to case 3 and returns (900,
            // 1000). rpg_1, near_1 to near_3 and throw_1 share case 6 and return (0, 0).
            var key = weaponName;
            if (key != null)
            {
                int num;
                if(_mappingDictionary3 == null)
                {
                    _mappingDictionary3 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "shotgun_1", 1 },
                        { "autogun_1", 2 },
                        { "sniper_1", 3 },
                        { "pistol_2", 4 },
                        { "autogun_2", 5 },
                        { "rpg_1", 6 },
                        { "near_1", 6 },
                        { "near_2", 6 },
                        { "near_3", 6 },
                        { "throw_1", 6 },
                        { "spray_1", 7 }
                    };
                }
                if(_mappingDictionary3.TryGetValue(key, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return new Vector2(500f, 600f);
                        case 1:
                            return new Vector2(700f, 800f);
                        case 2:
                            return new Vector2(500f, 600f);
                        case 3:
                            return new Vector2(900f, 1000f);
                        case 4:
                            return new Vector2(800f, 900f);
                        case 5:
                            return new Vector2(500f, 600f);
                        case 6:
                            return new Vector2(0f, 0f);
                        case 7:
                            return new Vector2(500f, 600f);
                    }
                }
            }
            throw new InvalidStateException();
        }
        
        public static Vector2 getWeaponGunpointOffset(string weaponName)
        {
            // Gunpoint offset: pistol_1, pistol_2 and spray_1 give (30, 30); shotgun_1, autogun_1,
            // sniper_1 and autogun_2 give (-5, -20); the rest give (0, 0).
            var key = weaponName;
            if (key != null)
            {
                int num;
                if(_mappingDictionary4 == null)
                {
                    _mappingDictionary4 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "shotgun_1", 1 },
                        { "autogun_1", 1 },
                        { "sniper_1", 1 },
                        { "pistol_2", 2 },
                        { "autogun_2", 3 },
                        { "rpg_1", 4 },
                        { "near_1", 4 },
                        { "near_2", 4 },
                        { "near_3", 4 },
                        { "throw_1", 4 },
                        { "spray_1", 5 }
                    };
                }
                if(_mappingDictionary4.TryGetValue(key, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return new Vector2(30f, 30f);
                        case 1:
                            return new Vector2(-5f, -20f);
                        case 2:
                            return new Vector2(30f, 30f);
                        case 3:
                            return new Vector2(-5f, -20f);
                        case 4:
                            return new Vector2(0f, 0f);
                        case 5:
                            return new Vector2(30f, 30f);
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector2 getWeaponCrosshairSize(string weaponName)
        {
            // Crosshair size is (1, 1) for every listed name except rpg_1, near_1 to near_3 and
            // throw_1, which give (0, 0).
            var key = weaponName;
            if (key != null)
            {
                int num;
                if(_mappingDictionary5 == null)
                {
                    _mappingDictionary5 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "shotgun_1", 0 },
                        { "autogun_1", 0 },
                        { "sniper_1", 0 },
                        { "pistol_2", 0 },
                        { "autogun_2", 0 },
                        { "rpg_1", 1 },
                        { "near_1", 1 },
                        { "near_2", 1 },
                        { "near_3", 1 },
                        { "throw_1", 1 },
                        { "spray_1", 2 }
                    };
                }
                if(_mappingDictionary5.TryGetValue(key, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return new Vector2(1f, 1f);
                        case 1:
                            return new Vector2(0f, 0f);
                        case 2:
                            return new Vector2(1f, 1f);
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static int getWeaponTotalAmmo(string weaponName)
        {
            // Total ammo: 360 for pistol_1, shotgun_1 and spray_1; 720 for autogun_1 and
            // autogun_2; 3000 for sniper_1; 1200 for pistol_2; 0 for rpg_1, the near weapons and
            // throw_1.
            var key = weaponName;
            if (key != null)
            {
                int num;
                if(_mappingDictionary6 == null)
                {
                    _mappingDictionary6 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "shotgun_1", 0 },
                        { "autogun_1", 1 },
                        { "sniper_1", 2 },
                        { "pistol_2", 3 },
                        { "autogun_2", 4 },
                        { "rpg_1", 5 },
                        { "near_1", 5 },
                        { "near_2", 5 },
                        { "near_3", 5 },
                        { "throw_1", 5 },
                        { "spray_1", 6 }
                    };
                }
                if(_mappingDictionary6.TryGetValue(key, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return 360;
                        case 1:
                            return 720;
                        case 2:
                            return 3000;
                        case 3:
                            return 1200;
                        case 4:
                            return 720;
                        case 5:
                            return 0;
                        case 6:
                            return 360;
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static int getWeaponBulletPerBullet(string weaponName)
        {
            // Per-shot count: pistol_1, shotgun_1 and spray_1 give 3; autogun_1, pistol_2 and
            // autogun_2 give 4; sniper_1 gives 5; rpg_1, the near weapons and throw_1 give 0.
            var key = weaponName;
            if (key != null)
            {
                int num2;
                if(_mappingDictionary7 == null)
                {
                    _mappingDictionary7 = new Dictionary<string, int>(12)
                    {
                        { "pistol_1", 0 },
                        { "shotgun_1", 0 },
                        { "autogun_1", 1 },
                        { "sniper_1", 2 },
                        { "pistol_2", 3 },
                        { "autogun_2", 3 },
                        { "rpg_1", 4 },
                        { "near_1", 4 },
                        { "near_2", 4 },
                        { "near_3", 4 },
                        { "throw_1", 4 },
                        { "spray_1", 5 }
                    };
                }
                if(_mappingDictionary7.TryGetValue(key, out num2))
                {
                    switch(num2)
                    {
                        case 0:
                            return 3;
                        case 1:
                            return 4;
                        case 2:
                            return 5;
                        case 3:
                            return 4;
                        case 4:
                            return 0;
                        case 5:
                            return 3;
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector3 getSkillInitAngle(int id)
        {
            // Skill getters take an index into WeaponGeneralLogicV2.basicWeapons and classify that
            // entry by its first four characters, so "bomb_iceberg1" is looked up as "bomb".
            // Substring throws when the entry is shorter than four characters. A prefix outside
            // the four keys reaches the InvalidStateException below.
            var str = WeaponGeneralLogicV2.basicWeapons[id].Substring(0, MAX_SHOOT_POSITION + 1);
            if (str != null)
            {
                int num;
                if(_mappingDictionary8 == null)
                {
                    _mappingDictionary8 = new Dictionary<string, int>(4)
                    {
                        { "bomb", 0 },
                        { "trap", 1 },
                        { "indu", 1 },
                        { "plac", 1 }
                    };
                }
                // trap, indu and plac share case 1. Every skill angle has z = -1, while the weapon
                // angles have z = 0.
                if(_mappingDictionary8.TryGetValue(str, out num))
                {
                    switch(num)
                    {
                        case 0:
                            return new Vector3(70f, 140f, -1f);
                        case 1:
                            return new Vector3(50f, 110f, -1f);
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector2 getSkillCrosshairSensitivity(int id)
        {
            Vector2 vector;
            var str = WeaponGeneralLogicV2.basicWeapons[id].Substring(0, MAX_SHOOT_POSITION + 1);
            if (str != null)
            {
                int num;
                if(_mappingDictionary9 == null)
                {
                    _mappingDictionary9 = new Dictionary<string, int>(4)
                    {
                        { "bomb", 0 },
                        { "trap", 1 },
                        { "indu", 1 },
                        { "plac", 1 }
                    };
                }
                if(_mappingDictionary9.TryGetValue(str, out num))
                {
                    switch(num)
                    {
                        // Bombs start at (300, 400). Four named bombs are raised to (400, 450) by
                        // comparing the full entry, not the prefix. Example: "bomb_iceberg2" gives
                        // (400, 450), while any trap, indu or plac entry gives (250, 350).
                        case 0:
                            vector = new Vector2(300f, 400f);
                            var str2 = WeaponGeneralLogicV2.basicWeapons[id];
                            if (str2 == "bomb_dark_sanction1" || str2 == "bomb_dark_sanction2" || str2 == "bomb_iceberg1" || str2 == "bomb_iceberg2")
                            {
                                vector = new Vector2(400f, 450f);
                            }
                            return vector;
                        case 1:
                            return new Vector2(250f, 350f);
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector2 getSkillCrosshairInitDistance(int id)
        {
            Vector2 vector;
            var str = WeaponGeneralLogicV2.basicWeapons[id].Substring(0, MAX_SHOOT_POSITION + 1);
            if (str != null)
            {
                int num;
                if(_mappingDictionary10 == null)
                {
                    _mappingDictionary10 = new Dictionary<string, int>(4)
                    {
                        { "bomb", 0 },
                        { "trap", 1 },
                        { "indu", 1 },
                        { "plac", 1 }
                    };
                }
                if(_mappingDictionary10.TryGetValue(str, out num))
                {
                    switch(num)
                    {
                        // Bombs default to (300, 400). The same four named bombs get (200, 300),
                        // which is also the value of the trap, indu and plac case.
                        case 0:
                            vector = new Vector2(300f, 400f);
                            var str2 = WeaponGeneralLogicV2.basicWeapons[id];
                            if (str2 == "bomb_dark_sanction1" || str2 == "bomb_dark_sanction2" || str2 == "bomb_iceberg1" || str2 == "bomb_iceberg2")
                            {
                                vector = new Vector2(200f, 300f);
                            }
                            return vector;
                        case 1:
                            return new Vector2(200f, 300f);
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector2 getSkillGunpointOffset(int id)
        {
            var str = WeaponGeneralLogicV2.basicWeapons[id].Substring(0, MAX_SHOOT_POSITION + 1);
            if (str != null)
            {
                int num;
                if(_mappingDictionary11 == null)
                {
                    _mappingDictionary11 = new Dictionary<string, int>(4)
                    {
                        { "bomb", 0 },
                        { "trap", 0 },
                        { "indu", 0 },
                        { "plac", 0 }
                    };
                }
                // All four prefixes map to 0, so every recognised skill gets the zero offset; the
                // num == 0 test only matches that value.
                if(_mappingDictionary11.TryGetValue(str, out num) && (num == 0))
                {
                    return new Vector2(0f, 0f);
                }
            }
            throw new InvalidStateException();
        }

        public static int getSkillTotalAmmo(int id)
        {
            var str = WeaponGeneralLogicV2.basicWeapons[id].Substring(0, MAX_SHOOT_POSITION + 1);
            if (str != null)
            {
                int num;
                if(_mappingDictionary12 == null)
                {
                    _mappingDictionary12 = new Dictionary<string, int>(4)
                    {
                        { "bomb", 0 },
                        { "trap", 1 },
                        { "indu", 1 },
                        { "plac", 1 }
                    };
                }
                if(_mappingDictionary12.TryGetValue(str, out num))
                {
                    // Bombs carry 500 ammo; trap, indu and plac carry 0.
                    switch(num)
                    {
                        case 0:
                            return 500;
                        case 1:
                            return 0;
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static int getSkillBulletPerBullet(int id)
        {
            int num;
            var str = WeaponGeneralLogicV2.basicWeapons[id].Substring(0, MAX_SHOOT_POSITION + 1);
            if (str != null)
            {
                int num2;
                if(_mappingDictionary13 == null)
                {
                    _mappingDictionary13 = new Dictionary<string, int>(4)
                    {
                        { "bomb", 0 },
                        { "trap", 1 },
                        { "indu", 2 },
                        { "plac", 2 }
                    };
                }
                if(_mappingDictionary13.TryGetValue(str, out num2))
                {
                    // In this table alone, indu and plac (case 2) are separated from trap (case
                    // 1). Bombs default to 4 unless the full entry is one of nine named bombs,
                    // which get 1. Example: "bomb_cherry_2" gives 1, a trap entry gives 3, and an
                    // indu or plac entry gives 1.
                    switch(num2)
                    {
                        case 0:
                            num = 4;
                            var str2 = WeaponGeneralLogicV2.basicWeapons[id];
                            if (str2 == "bomb_heal_1" || str2 == "bomb_heal_2" || str2 == "bomb_heal_3" || str2 == "bomb_dark_sanction1" || str2 == "bomb_dark_sanction2" || str2 == "bomb_iceberg1" || str2 == "bomb_iceberg2" || str2 == "bomb_cherry_1" || str2 == "bomb_cherry_2")
                            {
                                num = 1;
                            }
                            return num;
                        case 1:
                            return 3;
                        case 2:
                            return 1;
                    }
                }
            }
            throw new InvalidStateException();
        }

        public static Vector2 getSkillShootOffset(int id)
        {
            // Reads whichever config MonoBasicLevel.levelManager.getLevelConfig() returns at call
            // time, with id as the array index, so id must lie inside SHOOT_POSITION_OFFSET.
            // Nothing is cached here.
            return MonoBasicLevel.levelManager.getLevelConfig().SHOOT_POSITION_OFFSET[id];
        }

        public static float getSkillCameraShakeTime(int id)
        {
            // Same pattern as the shoot offset, reading CAMERA_SHAKE_TIME on every call.
            return MonoBasicLevel.levelManager.getLevelConfig().CAMERA_SHAKE_TIME[id];
        }

        public static float getSkillCameraShakeRange(int id)
        {
            // Same pattern, reading CAMERA_SHAKE_RANGE.
            return MonoBasicLevel.levelManager.getLevelConfig().CAMERA_SHAKE_RANGE[id];
        }

        // The names callers use for the members above.
        public static float GetShakeTime(int id) { return getSkillCameraShakeTime(id); }
        /// <summary>
        /// GetShakeTime and GetShakeDuration return the same value, as do GetShakeAmount and
        /// GetShakeStrength.
        /// </summary>
        public static float GetShakeDuration(int id) { return getSkillCameraShakeTime(id); }
        public static float GetShakeAmount(int id) { return getSkillCameraShakeRange(id); }
        public static float GetShakeStrength(int id) { return getSkillCameraShakeRange(id); }
        public static Vector2 GetMuzzleOffset(int id) { return getSkillShootOffset(id); }
        /// <summary>
        /// Returns the weapon type label, so unlisted and null names throw as in getWeaponType.
        /// </summary>
        public static string GetAnimPrefix(string weaponName) { return getWeaponType(weaponName); }
        public static Vector3 GetOffset(string weaponName) { return getWeaponInitAngle(weaponName); }
        /// <summary>
        /// GetAmmoOffset returns crosshair sensitivity, GetAmmoLineOffset the initial crosshair
        /// distance and GetHitOffset the gunpoint offset; none of them reads ammo data.
        /// </summary>
        public static Vector2 GetAmmoOffset(string weaponName) { return getWeaponCrosshairSensitivity(weaponName); }
        public static Vector2 GetAmmoLineOffset(string weaponName) { return getWeaponCrosshairInitDistance(weaponName); }
        public static Vector2 GetHitOffset(string weaponName) { return getWeaponGunpointOffset(weaponName); }
        /// <summary>
        /// Returns the crosshair size pair.
        /// </summary>
        public static Vector2 GetCircleVectorOffset(string weaponName) { return getWeaponCrosshairSize(weaponName); }
        /// <summary>
        /// GetAmmoLoadCount is the total ammo and GetAmmoLoadTypeCount the per-shot count; both
        /// throw for unlisted names.
        /// </summary>
        public static int GetAmmoLoadCount(string weaponName) { return getWeaponTotalAmmo(weaponName); }
        public static int GetAmmoLoadTypeCount(string weaponName) { return getWeaponBulletPerBullet(weaponName); }
    }
}
