/*
 * Steps through four child pairs once a second. Each time, P001–P004 are all scaled to zero except
 * the current one, which is shown at scale one. P005–P008 are all scaled to one except the partner
 * of the current child (its number plus 4), which is set to zero. Awake sets the first state, and
 * Update counts the timer down each frame.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class MonoSurvivalEffect : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Awake and Update write 1 and 4 as literals rather than using these.
        /// </summary>
        private const float SwitchInterval = 1f;
        private const int FrameCount = 4;
        private int currentIndex;
        private float timer;

        public void Awake()
        {
            for (int i = 1; i <= 4; i++)
            {
                base.transform.Find("P00" + i).localScale = UnityEngine.Vector3.zero;
            }
            this.currentIndex = 1;
            // Awake sets only P005 to zero; P006–P008 keep their scale from the prefab until the
            // first switch.
            base.transform.Find("P00" + (this.currentIndex + 4)).localScale = UnityEngine.Vector3.zero;
            base.transform.Find("P00" + this.currentIndex).localScale = UnityEngine.Vector3.one;
            this.timer = 1f;
        }

        public void Start()
        {
        }

        public void Update()
        {
            this.timer -= UnityEngine.Time.deltaTime;
            if (this.timer < 0f)
            {
                // The index runs 1, 2, 3, 4, 1: 3 + 1 wraps to 0 and is turned into 4, while 4 + 1
                // gives 1.
                this.currentIndex = (this.currentIndex + 1) % 4;
                if (this.currentIndex == 0)
                {
                    this.currentIndex = 4;
                }
                // Every partner is set to one and every main child to zero, and then only the
                // current pair is set the other way round.
                for (int i = 5; i <= 8; i++)
                {
                    base.transform.Find("P00" + i).localScale = UnityEngine.Vector3.one;
                }
                for (int j = 1; j <= 4; j++)
                {
                    base.transform.Find("P00" + j).localScale = UnityEngine.Vector3.zero;
                }
                base.transform.Find("P00" + this.currentIndex).localScale = UnityEngine.Vector3.one;
                base.transform.Find("P00" + (this.currentIndex + 4)).localScale = UnityEngine.Vector3.zero;
                this.timer = 1f;
            }
        }
    }
}
