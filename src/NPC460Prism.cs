/*
 * Makes a prism that behaves like NPC460Mirror, except that while idle it sways its angle around
 * TargetAngle.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC460Prism : NPC460Mirror
    {
        public NPC460Prism(GameObject cfg, int staticId, Vector3 position, float power, float startRotateY, int barrierExistId) : base(cfg, staticId, position, power, startRotateY, barrierExistId)
        {
        }

        protected override void __nca6c6588fa01171b20074034()
        {
            base.__nca6c6588fa01171b20074034();
            int num = State;
            if (num != 1)
            {
                return;
            }
            // The angle advances 50 degrees per second, a 7.2 s period, swinging ±10 degrees
            // around TargetAngle. It overwrites the angle on every idle frame.
            SwayOffset = Mathf.Sin(0.017453292f * StateTimer * 50) * 10f;
            entityRoot.Find("MirrorRoot").aoqs(TargetAngle + SwayOffset);
        }

        protected const float SwayRange = 50f;

        protected const float SwayAmount = 10f;

        protected float SwayOffset;
    }
}
