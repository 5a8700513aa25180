using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The VIP page's bar with the VIP level shown; its detail button shows only when asked for.
    /// </summary>
    public class MonoVIPInfoBar : MonoBehaviour
    {
        public void Init(int vipLevel, bool showDetailButton)
        {
            CommonMenuUIData.SetLabelText(base.transform.Find("VIPLevelText"), "VIP" + vipLevel);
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
