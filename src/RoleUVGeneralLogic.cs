/*
 * Maps costume and weapon parts of three role types onto four-vertex UV slots of the Player_Skin
 * mesh. InitRoleConfig fills static tables: metadata rows parsed from tab-separated text assets,
 * weapon-name-to-part numbers, and part groups; the getters and GetWeaponIndex need these in place
 * first. UpdateBodyTexture builds a RoleTexture or reuses the last one kept in static cache
 * fields. UpdateBodyUV and UpdateWeaponUV then read a copy of the mesh UV array, overwrite slots
 * through CalculateUvMap (or a 202-entry strip through CalculateFistAll) and assign the array
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using QuavaVan;

namespace QuavaVan
{
    /// <summary>
    /// All members are static, so the tables set by InitRoleConfig and the texture cache are shared
    /// by every caller.
    /// </summary>
    public class RoleUVGeneralLogic
    {
        /// <summary>
        /// Stands for an absent body id: UpdateBodyTexture turns each 0 into it, and it seeds the
        /// cached role type so the first cached call sees a type change.
        /// </summary>
        public const int INVALID = -1;
        /// <summary>
        /// These six hold 0 to 5, the same numbers used as group keys in
        /// role_mapping_index_dictionary.
        /// </summary>
        private const int BODY_COUNT = 0;
        private const int HAIR_COUNT = 1;
        private const int EYE_COUNT = 2;
        private const int MUFFLER_COUNT = 3;
        private const int CHEST_COUNT = 4;
        private const int LEG_COUNT = 5;

        /// <summary>
        /// Subtracted from part numbers in the add range of CalculateUvMap; GetSubBase + BASE_INDEX
        /// - 1 is the last part that method leaves untouched.
        /// </summary>
        public const int BASE_INDEX = 100;
        /// <summary>
        /// Equals the vertex offset 202 at which the add range starts in CalculateUvMap, and the
        /// number of UVs CalculateFistAll writes.
        /// </summary>
        public const int ADD_INDEX = 202;

        #region Static Data Part
        /// <summary>
        /// Per role type, GetTotalCount + 1 buckets; bucket n holds the UVMapping rows whose first
        /// column is n. Filled by InitRawData.
        /// </summary>
        public static Dictionary<int, List<List<RoleUVMetaData>>> role_uv_dictionary;
        /// <summary>
        /// Per role type, the same bucket layout for WeaponUVMapping rows, but keyed by their part
        /// column rather than their uv index.
        /// </summary>
        public static Dictionary<int, List<List<RoleWeaponUVMetaData>>> role_weapon_uv_dictionary;
        /// <summary>
        /// Per role type, weapon name to the part number passed to CalculateUvMap; filled by
        /// InitTxt.
        /// </summary>
        public static Dictionary<int, Dictionary<string, int>> role_weapon_index_dictionary;

        /// <summary>
        /// Per role type, group key 0 to 5 to the set of part numbers in that group; read by the
        /// group getters.
        /// </summary>
        public static Dictionary<int, Dictionary<int, HashSet<int>>> role_mapping_index_dictionary;

        /// <summary>
        /// State of the last cached UpdateBodyTexture call; the array starts as {-1} and is later
        /// replaced by the normalized copy made there, not the caller's array.
        /// </summary>
        private static int[] last_body_id_array = new int[] { -1 };
        private static int last_role_type = INVALID;
        private static int last_dye_id = -1;
        /// <summary>
        /// The RoleTexture returned on a cache hit.
        /// </summary>
        private static RoleTexture lastRoleTexture;
        #endregion

        /// <summary>
        /// Both steps create their dictionaries anew, so calling it again reloads everything rather
        /// than adding duplicate keys.
        /// </summary>
        public static void InitRoleConfig()
        {
            InitRawData();
            InitTxt();
        }

        public static void InitRawData()
        {
            RoleUVGeneralLogic.role_uv_dictionary = new Dictionary<int, List<List<RoleUVMetaData>>>();
            RoleUVGeneralLogic.role_uv_dictionary.Add((int)ROLE_TYPE.FIRST, GetRoleUVList((int)ROLE_TYPE.FIRST));
            RoleUVGeneralLogic.role_uv_dictionary.Add((int)ROLE_TYPE.SECOND, GetRoleUVList((int)ROLE_TYPE.SECOND));
            RoleUVGeneralLogic.role_uv_dictionary.Add((int)ROLE_TYPE.THIRD, GetRoleUVList((int)ROLE_TYPE.THIRD));

            RoleUVGeneralLogic.role_weapon_uv_dictionary = new Dictionary<int, List<List<RoleWeaponUVMetaData>>>();
            RoleUVGeneralLogic.role_weapon_uv_dictionary.Add((int)ROLE_TYPE.FIRST, GetWeaponUVList((int)ROLE_TYPE.FIRST));
            RoleUVGeneralLogic.role_weapon_uv_dictionary.Add((int)ROLE_TYPE.SECOND, GetWeaponUVList((int)ROLE_TYPE.SECOND));
            RoleUVGeneralLogic.role_weapon_uv_dictionary.Add((int)ROLE_TYPE.THIRD, GetWeaponUVList((int)ROLE_TYPE.THIRD));
        }

        /// <summary>
        /// Parses one role type's UVMapping asset: row 0 is skipped as a header, then each row with
        /// at least four tab-separated fields becomes a RoleUVMetaData in the bucket named by its
        /// first field.
        /// </summary>
        private static List<List<RoleUVMetaData>> GetRoleUVList(int role_type)
        {
            
            List<List<RoleUVMetaData>> data = new List<List<RoleUVMetaData>>();
            // For FIRST, GetTotalCount is 147, so 148 buckets (0 to 147) are made; a row index
            // outside that range throws ArgumentOutOfRangeException at the Add below.
            for (int i = 0; i < GetTotalCount(role_type) + 1; i++)
            {
                data.Add(new List<RoleUVMetaData>());
            }

            // If the lookup yields no TextAsset, uvMap is null and reading its text throws.
            TextAsset uvMap = AssetBundleManager.abl().apbh(GetOutsideRoleTexture(role_type)) as TextAsset;
            string[] lines = uvMap.text.Split('\n');
            // Running from 1 to Length - 1 skips only the header; a trailing newline leaves an
            // empty last line, which the empty-first-field check drops.
            int lineCount = lines.Length - 1;
            for (int i = 1; i <= lineCount; ++i)
            {
                string[] contents = lines[i].Split('\t');
                if (contents.Length < 1 || contents[0].Length < 1)
                {
                    continue;
                }

                if (contents.Length >= 4)
                {
                    // int.Parse throws FormatException on a non-numeric field; Trim strips spaces
                    // and a carriage return left at the end of CRLF lines.
                    RoleUVMetaData meta = new RoleUVMetaData(int.Parse(contents[0]), contents[1].Trim(), int.Parse(contents[2]), contents[3].Trim());
                    data[meta.GetUvIndex()].Add(meta);
                }
            }

            return data;
        }

        /// <summary>
        /// Same parsing as GetRoleUVList for the WeaponUVMapping asset, but needing three fields,
        /// prefixing the third with WeaponPart/ and bucketing by the part column.
        /// </summary>
        private static List<List<RoleWeaponUVMetaData>> GetWeaponUVList(int role_type)
        {
            List<List<RoleWeaponUVMetaData>> data = new List<List<RoleWeaponUVMetaData>>();
            for (int i = 0; i < GetTotalCount(role_type) + 1; i++)
            {
                data.Add(new List<RoleWeaponUVMetaData>());
            }

            TextAsset uvMap = AssetBundleManager.abl().apbh(GetOutsideWeaponTexture(role_type)) as TextAsset;
            string[] lines = uvMap.text.Split('\n');
            int lineCount = lines.Length - 1;
            for (int i = 1; i <= lineCount; ++i)
            {
                string[] contents = lines[i].Split('\t');
                if (contents.Length < 1 || contents[0].Length < 1)
                {
                    continue;
                }

                if (contents.Length >= 3)
                {
                    RoleWeaponUVMetaData meta = new RoleWeaponUVMetaData(int.Parse(contents[0]), int.Parse(contents[1]), "WeaponPart/" + contents[2].Trim());
                    // The part number must lie in 0 to GetTotalCount, or the indexer throws.
                    data[meta.GetPart()].Add(meta);
                }
            }

            return data;
        }

        /// <summary>
        /// Any role type outside the three cases throws InvalidStateException; the count getters
        /// and path builders below use the same switch shape.
        /// </summary>
        public static string GetRoleUVPath(int role_type)
        {
            string path;
            switch(role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    path = "Player/Player_AllInOne_V2";
                    break;
                case (int)ROLE_TYPE.SECOND:
                    path = "Player/Player_2";
                    break;
                case (int)ROLE_TYPE.THIRD:
                    path = "Player/Player_3";
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return path;
        }
        /// <summary>
        /// The argument is not used; all role types share one folder.
        /// </summary>
        public static string GetRoleBasePath(int role_type)
        {
            return "Player/TextureAll/";
        }

        /// <summary>
        /// Highest part number of the role type; it matches the largest number in its group sets
        /// (147, 145, 152) and bounds the UV loop in UpdateBodyUV.
        /// </summary>
        public static int GetTotalCount(int role_type)
        {
            int count;
            switch(role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    count = 147;
                    break;
                case (int)ROLE_TYPE.SECOND:
                    count = 145;
                    break;
                case (int)ROLE_TYPE.THIRD:
                    count = 152;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return count;
        }

        /// <summary>
        /// Part number whose slot receives the rocketGunDictionary UVs for rpg_1 in UpdateWeaponUV.
        /// </summary>
        public static int GetWeaponBaseCount(int role_type)
        {
            int count;
            switch(role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    count = 110;
                    break;
                case (int)ROLE_TYPE.SECOND:
                    count = 111;
                    break;
                case (int)ROLE_TYPE.THIRD:
                    count = 115;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return count;
        }

        public static int GetWeaponAddCount(int role_type)
        {
            int count;
            switch(role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    count = 130;
                    break;
                case (int)ROLE_TYPE.SECOND:
                    count = 133;
                    break;
                case (int)ROLE_TYPE.THIRD:
                    count = 134;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return count;
        }

        /// <summary>
        /// First part number that CalculateUvMap skips; it equals the near_3 weapon index for every
        /// type (9, 10, 14), and CalculateFistAll starts its strip at this part's slot.
        /// </summary>
        public static int GetSubBase(int role_type)
        {
            int count;
            switch(role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    count = 9;
                    break;
                case (int)ROLE_TYPE.SECOND:
                    count = 10;
                    break;
                case (int)ROLE_TYPE.THIRD:
                    count = 14;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return count;
        }

        /// <summary>
        /// Part number whose slot receives the autoGunDictionary UVs in UpdateWeaponUV; 145, 143
        /// and 150 all lie in the add range of their type.
        /// </summary>
        public static int GetSubAdd(int role_type)
        {
            int count;
            switch(role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    count = 145;
                    break;
                case (int)ROLE_TYPE.SECOND:
                    count = 143;
                    break;
                case (int)ROLE_TYPE.THIRD:
                    count = 150;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return count;
        }

        /// <summary>
        /// Fills the two hand-written tables. Dictionary.Add throws on a repeated key, so each
        /// outer dictionary is created anew before filling.
        /// </summary>
        public static void InitTxt()
        {
            role_weapon_index_dictionary = new Dictionary<int, Dictionary<string, int>>();
            Dictionary<string, int> index_dict_first = new Dictionary<string, int>();
            // pistol_1 and pistol_2 share a part number, so both draw into the same slot.
            index_dict_first.Add("pistol_1", 111);
            index_dict_first.Add("pistol_2", 111);
            index_dict_first.Add("shotgun_1", 142);
            index_dict_first.Add("near_1", 8);
            index_dict_first.Add("near_2", 139);
            // near_3 maps to GetSubBase of this role type, which UpdateWeaponUV routes to
            // CalculateFistAll.
            index_dict_first.Add("near_3", 9);
            index_dict_first.Add("sniper_1", 140);
            index_dict_first.Add("autogun_1", 141);
            index_dict_first.Add("autogun_2", 138);
            index_dict_first.Add("rpg_1", 109);
            index_dict_first.Add("throw_1", 113);
            index_dict_first.Add("spray_1", 112);
            role_weapon_index_dictionary.Add((int)ROLE_TYPE.FIRST, index_dict_first);

            Dictionary<string, int> index_dict_second = new Dictionary<string, int>();
            index_dict_second.Add("pistol_1", 112);
            index_dict_second.Add("pistol_2", 112);
            index_dict_second.Add("shotgun_1", 140);
            index_dict_second.Add("near_1", 9);
            index_dict_second.Add("near_2", 137);
            index_dict_second.Add("near_3", 10);
            index_dict_second.Add("sniper_1", 138);
            index_dict_second.Add("autogun_1", 139);
            index_dict_second.Add("autogun_2", 136);
            index_dict_second.Add("rpg_1", 110);
            index_dict_second.Add("throw_1", 114);
            index_dict_second.Add("spray_1", 113);
            role_weapon_index_dictionary.Add((int)ROLE_TYPE.SECOND, index_dict_second);

            Dictionary<string, int> index_dict_third = new Dictionary<string, int>();
            index_dict_third.Add("pistol_1", 116);
            index_dict_third.Add("pistol_2", 116);
            index_dict_third.Add("shotgun_1", 147);
            index_dict_third.Add("near_1", 13);
            index_dict_third.Add("near_2", 144);
            index_dict_third.Add("near_3", 14);
            index_dict_third.Add("sniper_1", 145);
            index_dict_third.Add("autogun_1", 146);
            index_dict_third.Add("autogun_2", 143);
            index_dict_third.Add("rpg_1", 114);
            index_dict_third.Add("throw_1", 118);
            index_dict_third.Add("spray_1", 117);
            role_weapon_index_dictionary.Add((int)ROLE_TYPE.THIRD, index_dict_third);

            role_mapping_index_dictionary = new Dictionary<int, Dictionary<int, HashSet<int>>>();
            Dictionary<int, HashSet<int>> index_first = new Dictionary<int, HashSet<int>>();
            // Each set lists the part numbers that belong to group key 0 to 5.
            index_first.Add(0, new HashSet<int> { 1, 114, 116, 131, 133, 134, 135, 136, 147 });
            index_first.Add(1, new HashSet<int> { 2, 4, 5, 126, 127, 128, 144 });
            index_first.Add(2, new HashSet<int> { 3, 6, 7, 115, 137, 143, 145 });
            index_first.Add(3, new HashSet<int> { 8, 9, 109, 110, 111, 112, 113, 138, 139, 140, 141, 142 });
            index_first.Add(4, new HashSet<int> { 117, 118, 119, 120, 121, 122, 123, 124, 125, 129, 146, 132 });
            index_first.Add(5, new HashSet<int> { 130 });
            role_mapping_index_dictionary.Add((int)ROLE_TYPE.FIRST, index_first);

            Dictionary<int, HashSet<int>> index_second = new Dictionary<int, HashSet<int>>();
            index_second.Add(0, new HashSet<int> { 1, 2, 115, 117, 118, 119,145 });
            index_second.Add(1, new HashSet<int> { 3, 5, 6, 129, 130, 131, 142 });
            index_second.Add(2, new HashSet<int> { 4, 7, 8, 116, 135, 141, 143 });
            index_second.Add(3, new HashSet<int> { 9, 10, 110, 111, 112, 113, 114, 136, 137, 138, 139, 140 });
            index_second.Add(4, new HashSet<int> { 120, 121, 122, 123, 124, 125, 126, 127, 128, 132,144,134});
            index_second.Add(5, new HashSet<int> { 133 });
            role_mapping_index_dictionary.Add((int)ROLE_TYPE.SECOND, index_second);

            Dictionary<int, HashSet<int>> index_third = new Dictionary<int, HashSet<int>>();
            index_third.Add(0, new HashSet<int> { 1, 2, 3, 4, 5, 6, 119, 137, 138, 139, 140, 141, 142, 152 });
            index_third.Add(1, new HashSet<int> { 7, 9, 10, 130, 131, 132, 149 });
            index_third.Add(2, new HashSet<int> { 8, 11, 12, 120, 136, 148, 150 });
            index_third.Add(3, new HashSet<int> { 13, 14, 114, 115, 116, 117, 118, 143, 144, 145, 146, 147 });
            index_third.Add(4, new HashSet<int> { 121, 122, 123, 124, 125, 126, 127, 128, 129, 133, 151,135 });
            index_third.Add(5, new HashSet<int> { 134 });
            role_mapping_index_dictionary.Add((int)ROLE_TYPE.THIRD, index_third);
        }

        /// <summary>
        /// Normalizes body ids into a new array, then builds a fresh RoleTexture or, with caching
        /// on and isShowEnv off, returns the last build when type, dye and every id match.
        /// </summary>
        public static RoleTexture UpdateBodyTexture(int role_type, int[] body_id_array, int dye_id, bool isEnableCache, bool isShowEnv)
        {
            // A private copy is made so the cache holds an array the caller cannot later change.
            int[] new_body_id_array = new int[body_id_array.Length];
            for (int i = 0; i < body_id_array.Length; i++)
            {
                if (body_id_array[i] == 0)
                {
                    new_body_id_array[i] = INVALID;
                }
                else
                {
                    new_body_id_array[i] = body_id_array[i];
                }
            }
            if (isEnableCache && !isShowEnv)
            {
                bool isChange = false;
                for (int i = 0; i < new_body_id_array.Length; i++)
                {
                    // A length difference counts as a change, but for an empty input the loop
                    // never runs, so only a dye or type change leads to a rebuild.
                    if (last_body_id_array.Length != new_body_id_array.Length || last_body_id_array[i] != new_body_id_array[i])
                    {
                        isChange = true;
                        break;
                    }
                }
                bool isDyeChange = (dye_id != last_dye_id) ? true : false;
                // last_role_type starts at INVALID, so the first cached call counts as a type
                // change unless role_type is -1.
                bool isTypeChange = (role_type != last_role_type) ? true : false;
                // The last-call state is stored whether or not a new texture is built.
                last_dye_id = dye_id;
                last_role_type = role_type;
                last_body_id_array = new_body_id_array;
                if (isDyeChange || isChange || isTypeChange)
                {
                    lastRoleTexture = new RoleTexture(role_type, new_body_id_array, dye_id);
                }
                else
                {
                    // On a cache hit, the same RoleTexture instance is returned after its logo
                    // UVs are put back into the shared PlayerData arrays. It is null only if no
                    // cached build has happened yet.
                    if (lastRoleTexture != null)
                    {
                        lastRoleTexture.UpdateLogoUv();
                    }
                }
                return lastRoleTexture;

            }
            else
            {
                // Uncached calls leave every cache field as it was.
                return new RoleTexture(role_type, new_body_id_array, dye_id);
            }
        }

        /// <summary>
        /// Puts the RoleTexture's texture on Player_Skin, clears _AlphaTex, then writes slot UVs
        /// for parts 1 to GetTotalCount from the first Vector2[] of each non-null, non-empty entry.
        /// </summary>
        public static void UpdateBodyUV(int role_type, RoleTexture role_texture, GameObject go_player)
        {
            go_player.transform.Find("Player_Skin").renderer.material.mainTexture = role_texture.GetNewTexture();
            go_player.transform.Find("Player_Skin").renderer.material.SetTexture("_AlphaTex", null);
            List<Vector2[]>[] uv_array = role_texture.GetNewTextureMap();
            // Unity's Mesh.uv getter returns a copy, so the edits only take effect when the array
            // is assigned back after the loop; as it is the sharedMesh, every renderer using that
            // mesh sees them.
            Vector2[] part_uv = (go_player.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).sharedMesh.uv;
            // Part 0 is never written; the map array needs at least GetTotalCount + 1 entries.
            for (int i = 1; i <= GetTotalCount(role_type); i++)
            {
                if (uv_array[i] != null)
                {
                    if (uv_array[i].Count > 0)
                    {
                        CalculateUvMap(role_type, i, part_uv, uv_array[i][0]);
                    }
                }
            }
            (go_player.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).sharedMesh.uv = part_uv;
        }

        /// <summary>
        /// Copies four UVs into the slot of part_index: parts below GetSubBase go to vertex
        /// (part_index - 1) * 4, parts above GetSubBase + 99 go to (part_index - 101) * 4 + 202,
        /// and parts in between are left untouched.
        /// </summary>
        public static void CalculateUvMap(int role_type, int part_index, Vector2[] part_uv, Vector2[] uv_data_array)
        {
            int subBaseCount = GetSubBase(role_type);
            int subAddCount = subBaseCount + BASE_INDEX - 1;
            // Bad input throws before any write; uv_data_array must hold exactly four corners.
            if (part_uv == null || part_uv.Length < 4 || uv_data_array == null || uv_data_array.Length != 4)
            {
                throw new MoleExceptions.InvalidStateException();
            }
            if (part_index < subBaseCount)
            {
                // For FIRST, part 3 gives index 8, so UVs 8 to 11 are written.
                int index = (part_index - 1) * 4;
                for (int i = 0; i < 4; i++)
                {
                    // Each out-of-range vertex is skipped alone and reported to an
                    // ExceptionCatcher object if the scene has one; the slot's other vertices are
                    // still written.
                    if (0 <= index + i && index + i < part_uv.Length)
                    {
                        part_uv[index + i] = uv_data_array[i];
                    }
                    else
                    {
                        if (GameObject.Find("ExceptionCatcher"))
                        {
                            GameObject.Find("ExceptionCatcher").GetComponent<MonoExceptionCatcher>().SendExceptionLog(String.Concat("Role UV Out Of Range. ", role_type, " ", part_uv.Length ), null, null);
                        }
                    }
                }
            }
            else if (part_index > subAddCount)
            {
                // For FIRST, part 147 gives (147 - 101) * 4 + 202 = 386, writing UVs 386 to 389;
                // part 109, the first add part, gives 234, just past the strip CalculateFistAll
                // writes from 32 to 233.
                int index = (part_index - BASE_INDEX - 1) * 4 + 202;
                for (int i = 0; i < 4; i++)
                {
                    if (0 <= index + i && index + i < part_uv.Length)
                    {
                        part_uv[index + i] = uv_data_array[i];
                    }
                    else
                    {
                        if (GameObject.Find("ExceptionCatcher"))
                        {
                            GameObject.Find("ExceptionCatcher").GetComponent<MonoExceptionCatcher>().SendExceptionLog(String.Concat("Role UV Out Of Range. ", role_type, " ", part_uv.Length), null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException; a non-positive entry throws
        /// InvalidStateException. Needs InitTxt to have run.
        /// </summary>
        public static int GetWeaponIndex(int role_type, String weapon_type)
        {
            int index = role_weapon_index_dictionary[role_type][weapon_type];
            if (index > 0)
            {
                return index;
            }
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// weapon_parent keys both WeaponGeneralLogicV2.aapc and the RoleTexture dictionaries, so
        /// each dictionary used must hold it; the mesh UV copy is assigned back at the end.
        /// </summary>
        public static void UpdateWeaponUV(int role_type, int weapon_parent, GameObject go_player, RoleTexture role_texture)
        {
            Vector2[] weapon_uv = (go_player.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).sharedMesh.uv;
            // near_3 resolves to the GetSubBase part, which CalculateUvMap skips, so it gets the
            // strip from CalculateFistAll instead.
            if (WeaponGeneralLogicV2.aapc[weapon_parent] == "near_3")
            {
                CalculateFistAll(role_type, weapon_uv, role_texture.autoGunGrenadeDictionary[weapon_parent]);
            }
            else
            {
                CalculateUvMap(role_type, GetWeaponIndex(role_type, WeaponGeneralLogicV2.aapc[weapon_parent]), weapon_uv,
                    role_texture.autoGunGrenadeDictionary[weapon_parent]);

                // Weapons with an autoGunDictionary entry also fill the GetSubAdd slot.
                if (role_texture.autoGunDictionary.ContainsKey(weapon_parent))
                {
                    CalculateUvMap(role_type, GetSubAdd(role_type), weapon_uv, role_texture.autoGunDictionary[weapon_parent]);
                }

                // rpg_1 also fills the GetWeaponBaseCount slot, so rocketGunDictionary must hold
                // weapon_parent.
                if (WeaponGeneralLogicV2.aapc[weapon_parent] == "rpg_1")
                {
                    CalculateUvMap(role_type, GetWeaponBaseCount(role_type), weapon_uv, role_texture.rocketGunDictionary[weapon_parent]);
                }
            }
            (go_player.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).sharedMesh.uv = weapon_uv;
        }

        /// <summary>
        /// Fills 202 UVs as 101 pairs spread between the four given corners: even entries step from
        /// bottom_left toward down_up, odd entries from up_left toward left_up, in 1% steps.
        /// </summary>
        private static void CalculateFistAll(int role_type, Vector2[] weapon_uv, Vector2[] uv_data_array)
        {
            Vector2 bottom_left = uv_data_array[3];
            Vector2 down_up = uv_data_array[1];
            Vector2 left_up = uv_data_array[2];
            Vector2 up_left = uv_data_array[0];
            int subBaseCount = GetSubBase(role_type);

            // For FIRST, GetSubBase is 9, so writing starts at 32 and ends at 233; there is no
            // bounds check, so a shorter UV array throws IndexOutOfRangeException.
            int part_index = (subBaseCount - 1) * 4;
            weapon_uv[part_index] = up_left;
            weapon_uv[part_index + 3] = bottom_left;
            // The first pair is set by hand: entry 0 is up_left, entry 3 is bottom_left, and
            // entries 1 and 2 sit 1% along each edge.
            weapon_uv[part_index + 1] = 0.01f * (down_up - bottom_left) + bottom_left;
            weapon_uv[part_index + 2] = 0.01f * (left_up - up_left) + up_left;

            for (int i = 2; i <= 100; i++)
            {
                // At i = 100 the pair reaches down_up and left_up exactly, at part_index + 200 and
                // + 201.
                weapon_uv[part_index + 2 * i] = i / 100f * (down_up - bottom_left) + bottom_left;
                weapon_uv[part_index + 2 * i + 1] = i / 100f * (left_up - up_left) + up_left;
            }
        }

        /// <summary>
        /// Builds the asset path read by GetRoleUVList, e.g.
        /// Player/TextureAll/00_MappingTxt/DummyResize2/UVMapping for SECOND.
        /// </summary>
        public static String GetOutsideRoleTexture(int role_type)
        {
            String path = GetRoleBasePath(role_type) + "00_MappingTxt/";
            switch (role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    path = path + "DummyResize/" + "UVMapping";
                    break;
                case (int)ROLE_TYPE.SECOND:
                    path = path + "DummyResize2/" + "UVMapping";
                    break;
                case (int)ROLE_TYPE.THIRD:
                    path = path + "DummyResize3/" + "UVMapping";
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return path;
        }

        /// <summary>
        /// Same layout as GetOutsideRoleTexture, naming the WeaponUVMapping asset read by
        /// GetWeaponUVList.
        /// </summary>
        public static String GetOutsideWeaponTexture(int role_type)
        {
            String path = GetRoleBasePath(role_type) + "00_MappingTxt/";
            switch (role_type)
            {
                case (int)ROLE_TYPE.FIRST:
                    path = path + "DummyResize/" + "WeaponUVMapping";
                    break;
                case (int)ROLE_TYPE.SECOND:
                    path = path + "DummyResize2/" + "WeaponUVMapping";
                    break;
                case (int)ROLE_TYPE.THIRD:
                    path = path + "DummyResize3/" + "WeaponUVMapping";
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return path;
        }


        /// <summary>
        /// These getters return the stored set itself, so a caller that changes it changes the
        /// table; an unknown type or group throws KeyNotFoundException.
        /// </summary>
        public static HashSet<int> GetBaseGroupIndex(int role_type)
        {
            return RoleUVGeneralLogic.role_mapping_index_dictionary[role_type][(int)UVRoleIndex.BASE];
        }
        public static HashSet<int> GetHairGroupIndex(int role_type)
        {
            return role_mapping_index_dictionary[role_type][(int)UVRoleIndex.HAIR];
        }
        public static HashSet<int> GetEyeGroupIndex(int role_type)
        {
            return role_mapping_index_dictionary[role_type][(int)UVRoleIndex.EYE];
        }
        public static HashSet<int> GetMufflerGroupIndex(int role_type)
        {
            return role_mapping_index_dictionary[role_type][(int)UVRoleIndex.MUFFLER];
        }
        public static HashSet<int> GetChestGroupIndex(int role_type)
        {
            return role_mapping_index_dictionary[role_type][(int)UVRoleIndex.CHEST];
        }
        public static HashSet<int> GetLegGroupIndex(int role_type)
        {
            return role_mapping_index_dictionary[role_type][(int)UVRoleIndex.LEG];
        }
        /// <summary>
        /// Resolves the weapon name through WeaponGeneralLogicV2.aapc, then looks it up as the
        /// string overload does.
        /// </summary>
        public static int GetWeaponIndex(int role_type, int weapon_type)
        {
            return GetWeaponIndex(role_type, WeaponGeneralLogicV2.aapc[weapon_type]);
        }

        // The names callers use for the members above.
        public static RoleTexture SetupCostume(int role_type, int[] body_id_array, int dye_id, bool isEnableCache, bool isShowEnv) { return UpdateBodyTexture(role_type, body_id_array, dye_id, isEnableCache, isShowEnv); }
        public static void SetupCostume(int role_type, RoleTexture role_texture, GameObject go_player) { UpdateBodyUV(role_type, role_texture, go_player); }
        public static RoleTexture aawr(int role_type, int[] body_id_array, int dye_id, bool isEnableCache, bool isShowEnv) { return UpdateBodyTexture(role_type, body_id_array, dye_id, isEnableCache, isShowEnv); }
        public static void aawr(int role_type, RoleTexture role_texture, GameObject go_player) { UpdateBodyUV(role_type, role_texture, go_player); }
        public static void aawr(int role_type, int weapon_parent, GameObject go_player, RoleTexture role_texture) { UpdateWeaponUV(role_type, weapon_parent, go_player, role_texture); }
    }
}
