/*
 * Builds one packed texture atlas for an avatar's equipped look and records where each source
 * texture landed in it. The constructor walks group indices 1 to maxMayaIndex and uses the
 * avatar's UV tables and group sets to choose the textures each group needs. AddTexture loads each
 * chosen texture and appends a zeroed four-corner UV slot to that group. All loaded textures are
 * then packed into newTexture, and the packed rectangles are written back into the slots.
 * Per-weapon UV dictionaries are filled from triples recorded during selection, and the logo
 * group's slots are copied into PlayerData. GetNewTexture and GetNewTextureMap expose the results,
 * and OnDestroy destroys the atlas.
 */
using System.Collections.Generic;

namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class RoleTexture
    {
        /// <summary>
        /// Passed to PackTextures as the largest atlas size; MIN_PIXEL_COUNT is the padding in
        /// pixels between packed textures.
        /// </summary>
        private const int MAX_RESOLUTION_WIDTH = 2048;
        private const int MIN_PIXEL_COUNT = 2;
        public const int INITIAL_WEAPON_ID = 0;

        /// <summary>
        /// Per-avatar UV tables indexed by group: roleUVList entries are matched by description and
        /// part, roleWeaponUVList entries by uv index.
        /// </summary>
        private List<List<RoleUVMetaData>> roleUVList;
        private List<List<RoleWeaponUVMetaData>> roleWeaponUVList;

        /// <summary>
        /// Each group index from 1 to maxMayaIndex must belong to one of these six sets or to the
        /// skin range below. The first matching set, in the order the constructor tests them,
        /// decides how the group is filled.
        /// </summary>
        private int maxMayaIndex;
        private HashSet<int> allBodyMayaGroupSet;
        private HashSet<int> oneTimeWeaponMayaGroupSet;
        private HashSet<int> oneTimeWeaponImproveMayaGroupSet;
        private HashSet<int> allTimeWeaponMayaGroupSet;
        private HashSet<int> oneTimeWeaponAnimMayaGroupSet;
        private HashSet<int> allTimeWeaponAnimMayaGroupSet;
        /// <summary>
        /// autoGunIndex, rpgIndex and logoIndex each name a single group. The first two decide
        /// which selections are recorded for the autoGun and rocketGun dictionaries, and logoIndex
        /// is the group UpdateLogoUv reads.
        /// </summary>
        private int autoGunIndex;
        private int rpgIndex;
        private int logoIndex;

        /// <summary>
        /// Group indices from minSkinWeaponId + 1 to maxSkinWeaponId are skipped without loading
        /// anything.
        /// </summary>
        private int minSkinWeaponId;
        private int maxSkinWeaponId;

        private string assetPath;
        private Texture2D newTexture;

        /// <summary>
        /// One list of UV quads per group, sized maxMayaIndex + 1 so that it is indexed directly by
        /// group number; the constructor never fills index 0.
        /// </summary>
        private List<Vector2[]>[] newTextureMap;

        /// <summary>
        /// Source textures in load order. This order must match the slot order of newTextureMap for
        /// the packed rectangles to line up, and the list is cleared once packing is done.
        /// </summary>
        private List<Texture2D> textureList = new List<Texture2D>();

        /// <summary>
        /// Each dictionary maps an equipment group to a copy of one slot's UV quad. Each matching
        /// list holds flat triples of group index, equipment group and slot index, recorded while
        /// the textures are chosen.
        /// </summary>
        public Dictionary<int, Vector2[]> autoGunGrenadeDictionary = new Dictionary<int, Vector2[]>();
        public List<int> autoGunGrenadeList = new List<int>();

        public Dictionary<int, Vector2[]> autoGunDictionary = new Dictionary<int, Vector2[]>();
        public List<int> autoGunList = new List<int>();

        public Dictionary<int, Vector2[]> rocketGunDictionary = new Dictionary<int, Vector2[]>();
        public List<int> rocketGunList = new List<int>();

        public Dictionary<int, Vector2[]> rocketBulletDictionary = new Dictionary<int, Vector2[]>();
        public List<int> rocketBulletList = new List<int>();

        public Dictionary<int, Vector2[]> nearGunGrenadeDictionary = new Dictionary<int, Vector2[]>();
        public List<int> nearGunGrenadeList = new List<int>();

        /// <summary>
        /// Filled from slot 7 of the logo group when that group has at least eight slots.
        /// </summary>
        public Vector2[] LogoUV = new Vector2[4];
        /// <summary>The UV corners of the face the sniper pose shows.</summary>
        public Vector2[] LoginFacePath = new Vector2[4];

        public RoleTexture(int avatarId, int[] equipmentMayaGroups, int weaponId)
        {
            roleUVList = RoleUVGeneralLogic.role_uv_dictionary[avatarId];
            roleWeaponUVList = RoleUVGeneralLogic.role_weapon_uv_dictionary[avatarId];

            maxMayaIndex = RoleUVGeneralLogic.GetTotalCount(avatarId);
            allBodyMayaGroupSet = RoleUVGeneralLogic.GetBaseGroupIndex(avatarId);
            oneTimeWeaponMayaGroupSet = RoleUVGeneralLogic.GetHairGroupIndex(avatarId);
            oneTimeWeaponImproveMayaGroupSet = RoleUVGeneralLogic.GetEyeGroupIndex(avatarId);
            allTimeWeaponMayaGroupSet = RoleUVGeneralLogic.GetMufflerGroupIndex(avatarId);
            oneTimeWeaponAnimMayaGroupSet = RoleUVGeneralLogic.GetChestGroupIndex(avatarId);
            allTimeWeaponAnimMayaGroupSet = RoleUVGeneralLogic.GetLegGroupIndex(avatarId);
            autoGunIndex = RoleUVGeneralLogic.GetSubAdd(avatarId);
            rpgIndex = RoleUVGeneralLogic.GetWeaponBaseCount(avatarId);
            logoIndex = RoleUVGeneralLogic.GetWeaponAddCount(avatarId);

            minSkinWeaponId = RoleUVGeneralLogic.GetSubBase(avatarId);
            // A span of 100 ids starting at minSkinWeaponId, so with a base of 500 the skipped
            // groups are 501 to 599.
            maxSkinWeaponId = minSkinWeaponId + 100 - 1;

            assetPath = RoleUVGeneralLogic.GetRoleBasePath(avatarId);

            // Starts as a 1x1 ARGB4444 texture; PackTextures below resizes it to fit the packed
            // result.
            newTexture = new Texture2D(1, 1, TextureFormat.ARGB4444, false);
            newTextureMap = new List<Vector2[]>[maxMayaIndex + 1];
            for (int i = 0; i < maxMayaIndex + 1; i++)
            {
                newTextureMap[i] = new List<Vector2[]>();
            }

            // Groups are visited in increasing order, and each AddTexture call appends to both
            // textureList and newTextureMap[i]. The texture order therefore equals the order in
            // which the later loop walks groups and slots.
            for (int i = 1; i <= maxMayaIndex; i++)
            {
                if (allBodyMayaGroupSet.Contains(i))
                {
                    for (int j = 0; j < roleUVList[i].Count; j++)
                    {
                        AddTexture(i, roleUVList[i][j]);
                    }
                }
                else if (oneTimeWeaponMayaGroupSet.Contains(i))
                {
                    // Entries of -1 in equipmentMayaGroups are skipped in every branch. A texture
                    // entry is added once per equipment group that matches it, so a repeated group
                    // loads it again.
                    for (int j = 0; j < equipmentMayaGroups.Length; j++)
                    {
                        if (equipmentMayaGroups[j] != -1)
                        {
                            for (int k = 0; k < roleUVList[i].Count; k++)
                            {
                                if (roleUVList[i][k].GetUvDescription() == WeaponGeneralLogicV2.aapc[equipmentMayaGroups[j]] && roleUVList[i][k].GetPart() == weaponId)
                                {
                                    AddTexture(i, roleUVList[i][k]);
                                }
                            }
                        }
                    }
                }
                else if (oneTimeWeaponImproveMayaGroupSet.Contains(i))
                {
                    for (int j = 0; j < equipmentMayaGroups.Length; j++)
                    {
                        if (equipmentMayaGroups[j] != -1)
                        {
                            for (int k = 0; k < roleUVList[i].Count; k++)
                            {
                                if (roleUVList[i][k].GetUvDescription() == WeaponGeneralLogicV2.aapc[equipmentMayaGroups[j]])
                                {
                                    AddTexture(i, roleUVList[i][k]);

                                    // Only the autoGunIndex group records a triple; Count - 1 is
                                    // the slot that AddTexture just appended.
                                    if (i == autoGunIndex)
                                    {
                                        autoGunList.Add(i);
                                        autoGunList.Add(equipmentMayaGroups[j]);
                                        autoGunList.Add(newTextureMap[i].Count - 1);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (allTimeWeaponMayaGroupSet.Contains(i))
                {
                    for (int j = 0; j < equipmentMayaGroups.Length; j++)
                    {
                        if (equipmentMayaGroups[j] != -1)
                        {
                            // bulletCount counts matches for the current equipment group. The
                            // first match of autogun_2 or near_2 falls through to the last branch,
                            // and only later matches go to the bullet and grenade lists. For
                            // example, three autogun_2 matches give one autoGunGrenade triple and
                            // two rocketBullet triples.
                            int bulletCount = 0;
                            for (int k = 0; k < roleWeaponUVList[i].Count; k++)
                            {
                                if (roleWeaponUVList[i][k].GetUvIndex() == equipmentMayaGroups[j])
                                {
                                    AddTexture(i, roleWeaponUVList[i][k]);
                                    bulletCount++;

                                    if (WeaponGeneralLogicV2.aapc[equipmentMayaGroups[j]] == "autogun_2" && bulletCount != 1)
                                    {
                                        rocketBulletList.Add(i);
                                        rocketBulletList.Add(equipmentMayaGroups[j]);
                                        rocketBulletList.Add(newTextureMap[i].Count - 1);
                                    }
                                    else if (WeaponGeneralLogicV2.aapc[equipmentMayaGroups[j]] == "near_2" && bulletCount != 1)
                                    {
                                        nearGunGrenadeList.Add(i);
                                        nearGunGrenadeList.Add(equipmentMayaGroups[j]);
                                        nearGunGrenadeList.Add(newTextureMap[i].Count - 1);
                                    }
                                    else if(WeaponGeneralLogicV2.aapc[equipmentMayaGroups[j]] == "rpg_1" && i == rpgIndex)
                                    {
                                        rocketGunList.Add(i);
                                        rocketGunList.Add(equipmentMayaGroups[j]);
                                        rocketGunList.Add(newTextureMap[i].Count - 1);
                                    }
                                    else
                                    {
                                        autoGunGrenadeList.Add(i);
                                        autoGunGrenadeList.Add(equipmentMayaGroups[j]);
                                        autoGunGrenadeList.Add(newTextureMap[i].Count - 1);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (oneTimeWeaponAnimMayaGroupSet.Contains(i))
                {
                    for (int j = 0; j < roleUVList[i].Count; j++)
                    {
                        // Entries whose part equals weaponId are taken whatever is equipped.
                        if (roleUVList[i][j].GetPart() == weaponId)
                        {
                            AddTexture(i, roleUVList[i][j]);
                        }
                    }
                }
                else if (allTimeWeaponAnimMayaGroupSet.Contains(i))
                {
                    for (int j = 0; j < roleUVList[i].Count; j++)
                    {
                        // An entry described as "-1" is always loaded; any other entry loads once
                        // for each equipped group whose description matches.
                        if (roleUVList[i][j].GetUvDescription() == "-1")
                        {
                            AddTexture(i, roleUVList[i][j]);
                        }
                        else
                        {
                            for (int j2 = 0; j2 < equipmentMayaGroups.Length; j2++)
                            {
                                if (equipmentMayaGroups[j2] != -1)
                                {
                                    if (roleUVList[i][j].GetUvDescription() == WeaponGeneralLogicV2.aapc[equipmentMayaGroups[j2]])
                                    {
                                        AddTexture(i, roleUVList[i][j]);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (i > minSkinWeaponId && i <= maxSkinWeaponId)
                {
                    continue;
                }
                else
                {
                    // Any group index outside all sets and the skin range throws, so the avatar
                    // tables must cover every index from 1 to maxMayaIndex.
                    throw new global::MoleExceptions.InvalidStateException();
                }
            }

            // PackTextures returns one rectangle per input texture, in input order, in UV
            // coordinates from 0 to 1. Apply with makeNoLongerReadable true then drops the
            // CPU-side copy of the atlas.
            Rect[] packTextureResults = newTexture.PackTextures(textureList.ToArray(), MIN_PIXEL_COUNT, MAX_RESOLUTION_WIDTH, false);
            newTexture.Apply(false, true);

            // count walks packTextureResults in the same group and slot order in which the
            // textures were added, which is why both loops start at group 1.
            int count = 0;
            for (int i = 1; i < maxMayaIndex + 1; i++)
            {
                if (newTextureMap[i].Count > 0)
                {
                    for (int j = 0; j < newTextureMap[i].Count; j++)
                    {
                        if (GlobalVars.PLATFORM_TEXTURE_REQUEST_ENUM == 1)
                        {
                            // Corner order for platform value 1: slot 0 (xMin, yMin), 1 (xMax,
                            // yMin), 2 (xMin, yMax), 3 (xMax, yMax).
                            newTextureMap[i][j][0].x = packTextureResults[count].xMin;
                            newTextureMap[i][j][0].y = packTextureResults[count].yMin;
                            newTextureMap[i][j][1].x = packTextureResults[count].xMax;
                            newTextureMap[i][j][1].y = packTextureResults[count].yMin;
                            newTextureMap[i][j][3].x = packTextureResults[count].xMax;
                            newTextureMap[i][j][3].y = packTextureResults[count].yMax;
                            newTextureMap[i][j][2].x = packTextureResults[count].xMin;
                            newTextureMap[i][j][2].y = packTextureResults[count].yMax;
                        }
                        else if (GlobalVars.PLATFORM_TEXTURE_REQUEST_ENUM == 2)
                        {
                            // Corner order for platform value 2: slot 0 (xMin, yMin), 1 (xMax,
                            // yMax), 2 (xMax, yMin), 3 (xMin, yMax). Any other platform value
                            // throws.
                            newTextureMap[i][j][0].x = packTextureResults[count].xMin;
                            newTextureMap[i][j][0].y = packTextureResults[count].yMin;
                            newTextureMap[i][j][2].x = packTextureResults[count].xMax;
                            newTextureMap[i][j][2].y = packTextureResults[count].yMin;
                            newTextureMap[i][j][1].x = packTextureResults[count].xMax;
                            newTextureMap[i][j][1].y = packTextureResults[count].yMax;
                            newTextureMap[i][j][3].x = packTextureResults[count].xMin;
                            newTextureMap[i][j][3].y = packTextureResults[count].yMax;
                        }
                        else
                        {
                            throw new global::MoleExceptions.InvalidStateException();
                        }
                        count++;
                    }
                }
            }

            // Each triple becomes one dictionary entry keyed by equipment group. The quad is
            // copied so the dictionary keeps its own array, and when two triples share a key the
            // first one wins.
            for (int i = 0; i < autoGunGrenadeList.Count / 3; i++)
            {
                Vector2[] uv = new Vector2[4];
                Array.Copy(newTextureMap[autoGunGrenadeList[i * 3]][autoGunGrenadeList[i * 3 + 2]], 0, uv, 0, 4);
                if (!autoGunGrenadeDictionary.ContainsKey(autoGunGrenadeList[i * 3 + 1]))
                {
                    autoGunGrenadeDictionary.Add(autoGunGrenadeList[i * 3 + 1], uv);
                }
            }

            for (int i = 0; i < rocketBulletList.Count / 3; i++)
            {
                Vector2[] uv = new Vector2[4];
                Array.Copy(newTextureMap[rocketBulletList[i * 3]][rocketBulletList[i * 3 + 2]], 0, uv, 0, 4);
                if (!rocketBulletDictionary.ContainsKey(rocketBulletList[i * 3 + 1]))
                {
                    rocketBulletDictionary.Add(rocketBulletList[i * 3 + 1], uv);
                }
            }

            for (int i = 0; i < nearGunGrenadeList.Count / 3; i++)
            {
                Vector2[] uv = new Vector2[4];
                Array.Copy(newTextureMap[nearGunGrenadeList[i * 3]][nearGunGrenadeList[i * 3 + 2]], 0, uv, 0, 4);
                if (!nearGunGrenadeDictionary.ContainsKey(nearGunGrenadeList[i * 3 + 1]))
                {
                    nearGunGrenadeDictionary.Add(nearGunGrenadeList[i * 3 + 1], uv);
                }
            }

            for (int i = 0; i < autoGunList.Count / 3; i++)
            {
                Vector2[] uv = new Vector2[4];
                Array.Copy(newTextureMap[autoGunList[i * 3]][autoGunList[i * 3 + 2]], 0, uv, 0, 4);
                if (!autoGunDictionary.ContainsKey(autoGunList[i * 3 + 1]))
                {
                    autoGunDictionary.Add(autoGunList[i * 3 + 1], uv);
                }
            }

            for (int i = 0; i < rocketGunList.Count / 3; i++)
            {
                Vector2[] uv = new Vector2[4];
                Array.Copy(newTextureMap[rocketGunList[i * 3]][rocketGunList[i * 3 + 2]], 0, uv, 0, 4);
                if (!rocketGunDictionary.ContainsKey(rocketGunList[i * 3 + 1]))
                {
                    rocketGunDictionary.Add(rocketGunList[i * 3 + 1], uv);
                }
            }

            // UpdateLogoUv runs only after the quads hold packed coordinates. Clearing textureList
            // drops this object's references to the source textures before unused assets are
            // unloaded.
            UpdateLogoUv();
            textureList.Clear();
            AsyncOperation asbp = Resources.UnloadUnusedAssets();
        }

        private void AddTexture(int mayaGroup, RoleUVMetaData data)
        {
            // Loads assetPath plus the entry's part description; the as-cast puts null in the list
            // for an asset that is not a Texture2D. The zeroed quad is overwritten after packing.
            textureList.Add(AssetBundleManager.GetInstance().LoadAsset(assetPath + data.GetPartDescription()) as Texture2D);
            List<Vector2[]> uvs = newTextureMap[mayaGroup];
            Vector2[] uv = new Vector2[4] { Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero };
            uvs.Add(uv);
        }

        private void AddTexture(int mayaGroup, RoleWeaponUVMetaData data)
        {
            // Same as the overload above, for weapon UV entries.
            textureList.Add(AssetBundleManager.GetInstance().LoadAsset(assetPath + data.GetPartDescription()) as Texture2D);
            List<Vector2[]> uvs = newTextureMap[mayaGroup];
            Vector2[] uv = new Vector2[4] { Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero };
            uvs.Add(uv);
        }

        public Texture2D GetNewTexture()
        {
            return newTexture;
        }

        public List<Vector2[]>[] GetNewTextureMap()
        {
            return newTextureMap;
        }

        public void OnDestroy()
        {
            // Only the atlas is destroyed; the UV arrays and dictionaries stay as they are.
            UnityEngine.Object.Destroy(newTexture);
        }

        public void UpdateLogoUv()
        {
            // A non-empty logo group must have at least seven slots, since slots 0 to 6 are read;
            // fewer slots throw ArgumentOutOfRangeException. leftLeg takes slots 4, 1, 0, 4 and 3
            // at offsets 0, 4, 8, 12 and 16, so it needs room for 20 vectors, and rightLeg needs
            // room for 8.
            if (newTextureMap[logoIndex].Count > 0)
            {
                int i = logoIndex;
                Array.Copy(newTextureMap[i][2], 0, PlayerData.leftRoot, 0, 4);
                Array.Copy(newTextureMap[i][4], 0, PlayerData.rightLeg, 0, 4);
                Array.Copy(newTextureMap[i][3], 0, PlayerData.rightLeg, 4, 4);
                Array.Copy(newTextureMap[i][4], 0, PlayerData.leftLeg, 0, 4);
                Array.Copy(newTextureMap[i][1], 0, PlayerData.leftLeg, 4, 4);
                Array.Copy(newTextureMap[i][0], 0, PlayerData.leftLeg, 8, 4);
                Array.Copy(newTextureMap[i][4], 0, PlayerData.leftLeg, 12, 4);
                Array.Copy(newTextureMap[i][3], 0, PlayerData.leftLeg, 16, 4);
                Array.Copy(newTextureMap[i][6], 0, PlayerData.spineUV, 0, 4);
                Array.Copy(newTextureMap[i][5], 0, PlayerData.rightRoot, 0, 4);

                if (newTextureMap[i].Count > 7)
                {
                    Array.Copy(newTextureMap[i][7], 0, LogoUV, 0, 4);
                }
            }
        }

        public void ListAllTexture()
        {
            // Logs each group's packed quads from group 1 upward, with corners in slot order 0 to
            // 3.
            SuperDebug.Log(-1, "Texture List BEGIN:");

            for (int i = 1; i <= maxMayaIndex; i++)
            {
                SuperDebug.Log(-1, "MayaIndex : " + i);
                for (int j = 0; j < newTextureMap[i].Count; j++)
                {
                    SuperDebug.Log(-1, newTextureMap[i][j][0] + " : " + newTextureMap[i][j][1] + " : " + newTextureMap[i][j][2] + " : " + newTextureMap[i][j][3]);
                }
            }

            SuperDebug.Log(-1, "Texture List END:");
        }
    }
}
