/*
 * Holds the fixed settings of the friend pages and the location of the friend picture, and maps
 * icon numbers onto cells of a texture atlas. ApplyIcon chooses the atlas material for an icon and
 * caches each extra atlas material in FriendFrame.akfh after its first load. It then writes the UV
 * quad from GetIconUVs onto the icon's mesh. The picture paths are fixed once by the static
 * constructor, before any member is first used.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FriendGeneralLogicDataV2
    {
        public const string PictureFileName = "lanraraPic.png";
        public const int PictureSize = 550;
        public const int GridColumns = 6;
        public const int GridRows = 6;
        public const int PageSize = 10;
        public const int PageGroupCount = 3;
        public const int TypeOne = 1;
        public const int TypeTwo = 2;
        public const int TypeThree = 3;
        public const int TypeFour = 4;
        private const int IconCellSize = 96;

        public static bool PictureReady;
        // Set while the friend list is asked of the server; the map clears it when it skips its steps.
        public static bool GETTING_FRIENDS_FROM_SERVER;
        public static readonly string AppPicturePath;
        public static readonly string PersistentPicturePath;
        public static readonly int[] ReservedIconIds;

        static FriendGeneralLogicDataV2()
        {
            PictureReady = false;
            ReservedIconIds = new int[]{149};
            // Drops the last six characters of the data path before adding the file name. In the
            // editor that path ends in the Assets folder, so the picture lands beside it in the
            // project folder.
            AppPicturePath = Application.dataPath.Substring(0, Application.dataPath.Length - 6) + "lanraraPic.png";
            PersistentPicturePath = Application.persistentDataPath + "/lanraraPic.png";
            return;
        }

        /// <summary>
        /// Atlas cells are IconCellSize (96) pixels square and numbered from 1, left to right and
        /// then top to bottom, with UV rows counted down from v = 1. For icon 8 on a 384×384
        /// texture there are 4 columns, giving column 3 and row 1. Each cell is 0.25 wide and high,
        /// so the corners are (0.75, 0.5), (1, 0.75), (1, 0.5) and (0.75, 0.75).
        /// </summary>
        public static Vector2[] GetIconUVs(int iconIndex, int textureWidth, int textureHeight)
        {
            Vector2[] uvs = new Vector2[4];
            // Numbers of zero or below are treated as icon 1.
            if (iconIndex <= 0)
            {
                iconIndex = 1;
            }
            int columns = textureWidth / IconCellSize;
            int column = (iconIndex - 1) % columns;
            int row = (iconIndex - 1) / columns;
            float cellWidth = IconCellSize / (float)textureWidth;
            float cellHeight = IconCellSize / (float)textureHeight;
            // The corner order is bottom-left, top-right, bottom-right, top-left. It has to match
            // the vertex order of the icon mesh, or the picture comes out turned or mirrored.
            uvs[0] = new Vector2(column * cellWidth, 1f - (row + 1) * cellHeight);
            uvs[1] = new Vector2((column + 1) * cellWidth, 1f - row * cellHeight);
            uvs[2] = new Vector2((column + 1) * cellWidth, 1f - (row + 1) * cellHeight);
            uvs[3] = new Vector2(column * cellWidth, 1f - row * cellHeight);
            return uvs;
        }

        public static void ApplyIcon(Transform icon, int iconIndex)
        {
            // Icons are split across atlases of CostumeGeneralLogicV2.ymn each, and index 0 keeps
            // the material already on the renderer. If ymn were 100, icon 250 would go to atlas 2
            // and become icon 50 there.
            int atlasIndex = (iconIndex - 1) / CostumeGeneralLogicV2.ymn;
            if (atlasIndex > 0)
            {
                if (!FriendFrame.akfh.ContainsKey(atlasIndex))
                {
                    FriendFrame.akfh.Add(atlasIndex, AssetBundleManager.abl().apbh("MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + atlasIndex) as Material);
                }
                icon.renderer.material = FriendFrame.akfh[atlasIndex];
                iconIndex = iconIndex - atlasIndex * CostumeGeneralLogicV2.ymn;
            }
            int textureWidth = icon.renderer.material.mainTexture.width;
            int textureHeight = icon.renderer.material.mainTexture.height;
            icon.GetComponent<MeshFilter>().mesh.uv = GetIconUVs(iconIndex, textureWidth, textureHeight);
            return;
        }

        // The names callers use for GetIconUVs.
        public static Vector2[] GetMeshUV(int iconIndex, int textureWidth, int textureHeight) { return GetIconUVs(iconIndex, textureWidth, textureHeight); }
        public static Vector2[] GetUVFromLookupList(int iconIndex, int textureWidth, int textureHeight) { return GetIconUVs(iconIndex, textureWidth, textureHeight); }
        public static Vector2[] CalcUvByIDMat(int iconIndex, int textureWidth, int textureHeight) { return GetIconUVs(iconIndex, textureWidth, textureHeight); }
        public static Vector2[] CalFriendsDresserIconUV(int iconIndex, int textureWidth, int textureHeight) { return GetIconUVs(iconIndex, textureWidth, textureHeight); }
        public static Vector2[] GetMultiCopyUV(int iconIndex, int textureWidth, int textureHeight) { return GetIconUVs(iconIndex, textureWidth, textureHeight); }
        public static Vector2[] GetUVForCostumeIcon(int iconIndex, int textureWidth, int textureHeight) { return GetIconUVs(iconIndex, textureWidth, textureHeight); }
    }
}
