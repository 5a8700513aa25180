using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The animation page shown after a sale promotion is bought: the item's name and points and
    /// the heroes it brought. It closes itself after SHOW_DURATION seconds.
    /// </summary>
    public class MonoPromotionAniPageManager : MonoBehaviour
    {
        private const float SHOW_DURATION = 5f;

        private string _itemName;
        private int _point;
        private int _billing;
        private int[] _heroIds;
        private byte[] _cures;
        private float _timer;

        public void Init(string itemName, int point, int billing, int[] heroIds, byte[] cures)
        {
            _itemName = itemName;
            _point = point;
            _billing = billing;
            // A null hero list becomes empty; cures are kept as given and may be null.
            _heroIds = heroIds ?? new int[0];
            _cures = cures;
            // Init must run before the first Update. The timer starts at 0, so an earlier Update
            // closes the page.
            _timer = SHOW_DURATION;
            CommonMenuUIData.SetupText(transform.Find("ItemNameText"), _itemName, CommonMenuUIData.TEXT_SIZE_1, true);
            // Concatenation gives the decimal text, so 120 shows as "120".
            CommonMenuUIData.SetupText(transform.Find("PointText"), string.Empty + _point, CommonMenuUIData.TEXT_SIZE_1, true);
            GameObject fg = GameObject.Find("GeneralFG");
            if (fg != null)
            {
                fg.transform.localScale = CommonMenuUIData.jkp;
            }
        }

        public void Update()
        {
            _timer -= Time.deltaTime;
            if (_timer <= 0f)
            {
                Destroy();
            }
        }

        public void Destroy()
        {
            GameObject fg = GameObject.Find("GeneralFG");
            if (fg != null)
            {
                // Zero scale hides the foreground that Init showed by scaling it to jkp.
                fg.transform.localScale = Vector3.zero;
            }
            Object.Destroy(gameObject);
        }
    }
}
