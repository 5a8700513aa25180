/*
 * Flickers the UV map of the muzzle object's Player_Skin mesh between two RoleTexture lookups.
 * While firing it swaps every 0.03 s. When firing stops, a one-second countdown keeps swapping at
 * a growing interval. A last swap then leaves the rocketBulletDictionary mapping in place.
 * durationLeft also serves as a state flag through two sentinel values.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithAutogun_2 : PlayerWithAutogun
    {
        private const float Interval = 0.03f;
        private const float Duration = 1f;
        private float currentInterval;
        private bool useSecond;
        private float durationLeft;
        private RoleTexture roleTexture;

        #region Main Methods
        public PlayerWithAutogun_2(Animation animation, Transform muzzleTransform, BasicPlayer player, GameObject gameObject, int playerId, int type, int modelIndex, int data, RoleTexture texture, int[] attackMaterialIndices, int[] hitMaterialIndices)
            : base(animation, muzzleTransform, player, gameObject, playerId, type, modelIndex, data, attackMaterialIndices, hitMaterialIndices)
        {
            this.roleTexture = texture;
            this.currentInterval = 0;
            this.useSecond = true;
            // -9999998 means idle with no countdown, and the reset override restores it. -9999999
            // means the last update was firing, and only that value starts a countdown.
            this.durationLeft = -9999998f;
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
            if (isFiring)
            {
                UpdateUV();
                this.durationLeft = -9999999f;
            }
            else
            {
                if (this.durationLeft == -9999999f)
                {
                    this.durationLeft = Duration;
                }
                if (this.durationLeft >= 0)
                {
                    this.durationLeft -= Time.deltaTime;
                    UpdateUV();
                }
                else if (this.durationLeft != -9999999f && this.useSecond)
                {
                    this.currentInterval = 0;
                    UpdateUV();
                    this.useSecond = false;
                }
            }
        }

        protected void UpdateUV()
        {
            if (this.currentInterval >= 0)
            {
                this.currentInterval -= Time.deltaTime;
                if (this.currentInterval < 0)
                {
                    this.currentInterval = Interval;
                    if (this.durationLeft > 0)
                    {
                        // Slows the flicker as the countdown runs: with 0.4 s left the wait is
                        // 0.03 + 0.6 × 0.05 = 0.06 s.
                        this.currentInterval += (Duration - this.durationLeft) * 0.05f;
                    }
                    GameObject gameObject = this.muzzleTransform.gameObject;
                    Vector2[] vector = ((gameObject.transform.Find("Player_Skin")).renderer as SkinnedMeshRenderer).sharedMesh.uv;
                    // The table is chosen before useSecond is toggled, so successive swaps
                    // alternate between the two lookups.
                    Vector2[] vector2 = !useSecond ? this.roleTexture.autoGunGrenadeDictionary[sxe.value] : this.roleTexture.rocketBulletDictionary[sxe.value];
                    RoleUVGeneralLogic.CalculateUvMap(player.apnp(), RoleUVGeneralLogic.GetWeaponIndex(player.apnp(), WeaponGeneralLogicV2.aapc[sxe.value]), vector, vector2);
                    useSecond = !useSecond;
                    ((gameObject.transform.Find("Player_Skin")).renderer as SkinnedMeshRenderer).sharedMesh.uv = vector;
                }

            }
        }


        public override void __n30f3eb204192f8496e6b3b83()
        {
            base.__n30f3eb204192f8496e6b3b83();
            this.durationLeft = -9999998f;
        }
        #endregion
    }

}
