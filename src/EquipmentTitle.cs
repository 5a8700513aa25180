/*
 * Builds a title bar for one equipment: it instantiates the title prefab, resizes its background
 * for the current layout, and fills in number, name, a star row, a series icon and, for some
 * equipment, an element mark. With a null meta only the resized background is produced. The caller
 * owns the result: GetObject and go expose the root for placement, and ajbw destroys it.
 */
using System;
using QuavaVan;

namespace QuavaVan
{
    using UnityEngine;

    public class EquipmentTitle
    {
        private const int StarSpacing = 0x22;
        private const float StarScale = 0.6f;
        private const float SeriesIconScale = 0.35f;
        private const float WideWidthOffset = 200f;
        private const float NarrowWidthOffset = 40f;
        private const float DefaultWidthOffset = 100f;
        private const float ElementMarkScale = 0.9f;
        private const int LightningTextId = 0x2aaf;
        private static readonly Vector3 StarOffset = new Vector3(195f, 0f, -0.01f);
        private static readonly Vector3 SeriesIconOffset = new Vector3(-178f, 0f, -0.01f);
        private GameObject _root;
        private EquipmentMetaBase _meta;

        /// <summary>
        /// The id is resolved through EquipmentGeneralLogic.GetByIndex, and the result goes to the
        /// meta constructor.
        /// </summary>
        public EquipmentTitle(int equipmentId) : this(EquipmentGeneralLogic.GetByIndex(equipmentId))
        {
        }

        public EquipmentTitle(EquipmentMetaBase equipmentMeta)
        {
            this._root = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentTitle")) as GameObject;
            // Unity returns a copy of the vertices, and MeshFilter.mesh gives this object its own
            // mesh, so the edited copy is assigned back and the shared asset stays untouched.
            Vector3[] vertices = this._root.transform.Find("BG").GetComponent<MeshFilter>().mesh.vertices;
            float widthOffset;
            // Layout value 3 shifts the background by 200, value 1 by 40, and any other value by
            // 100.
            if (GlobalVars.aut() == 3)
            {
                widthOffset = 200f;
            }
            else if (GlobalVars.aut() == 1)
            {
                widthOffset = 40f;
            }
            else
            {
                widthOffset = 100f;
            }
            // Only vertices 4–7 move, so one side of the background is pulled in by the offset
            // while the other side stays put.
            vertices[4].x -= widthOffset;
            vertices[5].x -= widthOffset;
            vertices[6].x -= widthOffset;
            vertices[7].x -= widthOffset;
            this._root.transform.Find("BG").GetComponent<MeshFilter>().mesh.vertices = vertices;
            this._meta = equipmentMeta;
            if (this._meta != null)
            {
                // Meta type 6 hides the number text by zero scale instead of filling it.
                if (this._meta.yql() == 6)
                {
                    this._root.transform.Find("NoText").localScale = Vector3.zero;
                }
                else
                {
                    CommonMenuUIData.jkq(this._root.transform.Find("NoText"), "No." + this._meta.GetId(), CommonMenuUIData.jjr, false);
                }
                CommonMenuUIData.jkq(this._root.transform.Find("NameText"), this._meta.GetNameId(), CommonMenuUIData.jjs, true, new object[0]);
                int starCount = this._meta.GetLevelProp();
                int maxStarCount = this._meta.GetRarity();
                // One star per rarity point: the first GetLevelProp() are filled and the rest are
                // empty, e.g. rarity 5 with level 3 gives three filled stars and two empty ones.
                for (int i = 0; i < maxStarCount; i++)
                {
                    Transform transform;
                    if (i < starCount)
                    {
                        transform = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/StarUp")) as GameObject).transform;
                    }
                    else
                    {
                        transform = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/StarDown")) as GameObject).transform;
                    }
                    // World position is set before parenting, and Transform.parent keeps world
                    // position by default. aoqc then applies i × 34 for this index.
                    transform.position = _root.transform.position + StarOffset;
                    transform.localScale = (Vector3.one * 0.6f);
                    transform.parent = this._root.transform;
                    TransformExtension.aoqc(transform, i * 0x22);
                }
                string seriesName = string.Empty + this._meta.GetSeriesId();
                // The series id is left-padded to three digits and prefixed, so 7 loads "P007";
                // ids of four or more digits are not padded.
                while (seriesName.Length < 3)
                {
                    seriesName = "0" + seriesName;
                }
                seriesName = "P" + seriesName;
                Transform seriesIcon = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/SeriersIcons/" + seriesName)) as GameObject).transform;
                seriesIcon.position = _root.transform.position + SeriesIconOffset;
                seriesIcon.localScale = (Vector3.one * 0.35f);
                seriesIcon.parent = _root.transform;
                // The element mark appears only for meta type 1 whose attack feature is Lightning;
                // otherwise it keeps its prefab scale.
                if (this._meta.yql() == 1)
                {
                    if (DataLogicV2.abif(this._meta.GetId()) == AttackData.AttackFeature.Lightning)
                    {
                        this._root.transform.Find("ElementMark").localScale = (Vector3.one * 0.9f);
                        CommonMenuUIData.jkq(this._root.transform.Find("ElementMark/ElementText"), 0x2aaf, CommonMenuUIData.jjr, true, new object[0]);
                    }
                }
            }
        }

        public void ajbw()
        {
            UnityEngine.Object.Destroy(this._root);
        }

        public Transform GetObject()
        {
            return this._root.transform;
        }

        public Transform go { get { return this._root.transform; } }
    }
}
