/*
 * Player state that has no weapon behaviour. Its overrides return zero or do nothing, and its
 * setup method configures no animations.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithNull : BasePlayerState
    {
        /// <summary>
        /// Passes zero for the weapon skin id and weapon index, uses weaponIndex as the
        /// visual-effects index, an empty skill-A array, and a single-zero skill-B array.
        /// </summary>
        public PlayerWithNull(
            Animation playerAnimation,
            Transform playerModelContainerTrans,
            BasicPlayer player,
            int playerSkinId,
            int weaponIndex)
            : base(
                playerAnimation,
                playerModelContainerTrans,
                player,
                playerSkinId,
                0,
                0,
                weaponIndex,
                new int[0],
                new int[1])
        {
        }

        public override int __n1347c120e654db31caff99d4()
        {
            return 0;
        }

        public override int __ndce37f3512b6337d27290436()
        {
            return 0;
        }

        public override void __n01da380a2b8585b596309066(int a)
        {
        }

        public override void __n730cf5cef8fe9097fe1f450c(float a)
        {
        }

        public override void __n7d2862621c8bd4880d60e30b()
        {
        }

        /// <summary>
        /// Reports an interval of zero, and the setter ignores any new value.
        /// </summary>
        public override float __n471c3cec4a5849072570e14a()
        {
            return 0f;
        }

        public override void __n12200e3db252eac7e87be072(float a)
        {
        }

        public override void __n30f3eb204192f8496e6b3b83()
        {
        }
    }
}
