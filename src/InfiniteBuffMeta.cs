/*
 * Keeps a buff kind code and a ratio, set once by the constructor and then read through the
 * getters or written to the log.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class InfiniteBuffMeta
    {
        protected float ratio;
        protected int type;
        public const int TYPE_DAMAGE = 1;
        public const int TYPE_SPEED = 2;
        public const int TYPE_ICE = 3;
        public const int TYPE_POISON_FIRE = 4;
        public const int TYPE_FIRE = 5;

        public InfiniteBuffMeta(int type, float ratio)
        {
            this.type = type;
            this.ratio = ratio;
        }

        /// <summary>
        /// Returns the stored int, not a System.Type, and hides object.GetType for any variable
        /// typed as this class; the constructor accepts any int, not only the TYPE_ constants.
        /// </summary>
        public int GetType()
        {
            return this.type;
        }

        public float GetRatio()
        {
            return this.ratio;
        }

        public void printSelf()
        {
            SuperDebug.Log(9, string.Concat(new object[] { "Type: ", this.type, " , Ratio: ", this.ratio }));
        }
    }
}
