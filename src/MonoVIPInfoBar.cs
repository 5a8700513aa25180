using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The VIP page's bar with the player's VIP level shown; its detail button shows only when asked for.
    /// </summary>
    public class MonoVIPInfoBar : MonoBehaviour
    {
        /// <summary>
        /// The bar of the page opened from the given opener (the page's scanior).
        /// </summary>
        public void Init(int scanior, bool showDetailButton)
        {
            CommonMenuUIData.SetLabelText(base.transform.Find("VIPLevelText"), "VIP" + VIPGeneralLogic.VIPLevel());
            Transform detailButton = base.transform.Find("DetailButton");
            if (detailButton != null)
            {
                detailButton.localScale = showDetailButton ? Vector3.one : Vector3.zero;
            }
        }

        public void Destroy()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
