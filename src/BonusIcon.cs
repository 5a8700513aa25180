/*
 * Makes a VIP bonus item's icon tappable. The constructor sets up a 118 by 118 rect on the icon's
 * own transform and sets its mesh UVs to the part of the texture that GetMeshUV picks for the
 * item's index. OnTap hands the stored item back to the click callback.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace QuavaVan
{
    public class BonusIcon : SimpleRectButtonBase
    {
        private const int BUTTON_WIDTH = 118;
        private const int BUTTON_HEIGHT = 118;
        private VIPBonusItem m_vipBonusItem;
        private OnClickBonusIcon m_callback;

        public BonusIcon(Transform buttonTrans, VIPBonusItem vipBonusItem, OnClickBonusIcon callback)
        {
            this.Init(buttonTrans, buttonTrans, 118, 118);
            var width = buttonTrans.renderer.material.mainTexture.width;
            var height = buttonTrans.renderer.material.mainTexture.height;
            buttonTrans.GetComponent<MeshFilter>().mesh.uv = VIPGeneralLogicData.GetMeshUV(vipBonusItem.GetIndex(), width, height);
            this.m_vipBonusItem = vipBonusItem;
            this.m_callback = callback;
        }

        /// <summary>
        /// If no callback was given, a tap does nothing.
        /// </summary>
        public override void OnTap()
        {
            if (this.m_callback != null)
            {
                m_callback(m_vipBonusItem);
            }
        }

        protected override void ShowInnerRect()
        {
            // nothing.
        }

        protected override void UnshowInnerRect()
        {
            // nothing.
        }
    }
}
