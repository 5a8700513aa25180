/*
 * Holds the state of one wing of a winged pet: its index, transforms, animator, trail and effect
 * objects, with a private active flag that is set and read through two SetActive overloads, plus a
 * static table of seven factors.
 */
namespace QuavaVan
{
    using PigeonCoopToolkit.Effects.Trails;
    using UnityEngine;

    public class Pet09WingState
    {
        public int
            index;

        public Transform
            wingTransform,
            anchorTransform;

        public Animator
            animator;

        /// <summary>
        /// Private, so it changes only through SetActive(bool) and is read back through the
        /// parameterless SetActive().
        /// </summary>
        private bool
            active;

        public bool
            visible;

        public Vector3
            offset;

        public GameObject
            target;

        public Trail
            trail;

        public Transform
            effectPoint;

        public GameObject
            effectObject1,
            effectObject2;

        // The wing's parts under the names the winged pets use for them.
        public Transform sfw { get { return wingTransform; } set { wingTransform = value; } }
        public Animator sfy { get { return animator; } set { animator = value; } }
        public Trail sgd { get { return trail; } set { trail = value; } }
        public Transform sge { get { return effectPoint; } set { effectPoint = value; } }
        public GameObject sgf { get { return effectObject1; } set { effectObject1 = value; } }
        public GameObject sgg { get { return effectObject2; } set { effectObject2 = value; } }

        /// <summary>
        /// Every wing starts inactive, visible and without a target; animator, trail, effect point
        /// and the effect objects stay null until assigned.
        /// </summary>
        public Pet09WingState(int index, Transform wingTransform, Transform anchorTransform)
        {
            this.index = index;
            this.wingTransform = wingTransform;
            this.anchorTransform = anchorTransform;
            this.active = false;
            this.visible = true;
            this.target = null;
        }

        /// <summary>
        /// One array is shared by every instance; the first of its seven entries is zero.
        /// </summary>
        public static float[] wingFactors = new float[7]
        {
            0, 0.82f, 0.98f, 0.82f, 0.8f, 0.98f, 0.82f
        };

        public void SetActive(bool value)
        {
            this.active = value;
        }

        /// <summary>
        /// This overload takes no argument and returns the flag without changing it.
        /// </summary>
        public bool SetActive()
        {
            return this.active;
        }
    }
}
