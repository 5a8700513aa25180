/*
 * Defines a variant of the thunder pet that keeps all of Pet_05's skills, faces, audio and
 * movement logic. It swaps in its own tuning data, a different script component and its own
 * animator state names. It also adds a wing particle effect whose texture is mirrored to match the
 * pet's facing each time animator state is synced. Its InitPetData override runs from inside
 * Pet_05's constructor, before this class's constructor body looks up the wing transform.
 */
namespace QuavaVan
{
    using System.Collections.Generic;
    using UnityEngine;

    public class Pet_06 : Pet_05
    {
        private Transform _wingFx;
        private Transform _wingFxFront;
        /// <summary>
        /// A separate static table from Pet_05's private one, built lazily on the first growth call
        /// made by any Pet_06.
        /// </summary>
        private static Dictionary<string, int> _s_upgradeActionToIndex;

        public Pet_06(GameObject part, int teamPetPosition, int level, int levelBreak, int curLifePercent, BasicPlayer owner) : base(part, teamPetPosition, level, levelBreak, curLifePercent, owner)
        {
            // This body runs after Pet_05's constructor, and therefore after InitPetData; the wing
            // transform is found by a fixed child path under the model.
            this._wingFx = base._modelTransform.Find("Body/BodyUP/Wing/WingBack");
            ShurikenParticleManager.SetParticleLayer(this._wingFx, 0xc1c);
            this._wingFx.gameObject.SetActive(true);
        }

        /// <summary>
        /// Called from the Pet_05 constructor through virtual dispatch, so it must not rely on
        /// fields set in Pet_06's constructor body, such as _wingFx.
        /// </summary>
        protected override void InitPetData(GameObject part, int teamPetPosition, int level, int levelBreak, int curLifePercent, BasicPlayer owner)
        {
            base._roundAttackDelay = Pet_06_Data.ROUND_ATTACK_DELAY;
            base._standRunStVelocity = Pet_06_Data.STAND_RUN_ST_VELOCITY;
            base._standRunStDist = Pet_06_Data.STAND_RUN_ST_DIST;
            base._moveMaxSpeed = Pet_06_Data.MOVE_MAX_SPEED;
            base._moveMinSpeed = Pet_06_Data.MOVE_MIN_SPEED;
            base._moveAcceleration = Pet_06_Data.MOVE_ACCELERATION;
            base._moveDeceleration = Pet_06_Data.MOVE_DECELERATION;
            base._lowSmoothTime = Pet_06_Data.LOW_SMOOTH_TIME;
            base._highSmoothTime = Pet_06_Data.HIGH_SMOOTH_TIME;
            base._flyDragAcceleration = Pet_06_Data.FLY_DRAG_ACCELERATION;
            base._attackAccuracy = Pet_06_Data.ATTACK_ACCURACY;
            this._normalBoomDamage.value = Pet_06_Data.NormalBoomDamage.value;
            this._normalBoomDamageV2.value = Pet_06_Data.NormalBoomDamageV2.value;
            this._normalBoomFxSpeedV2.value = Pet_06_Data.NormalBoomFxSpeedV2.value;
            base._growthAttrOffset = new Vector3(-30f, 180f, -10f);
            base._cutInMeta = CutInData.GetCutInInfo(2);
            // The model must carry MonoPet06Scripts; Pet_05's component is not looked up for this
            // pet.
            base._modelTransform.GetComponent<MonoPet06Scripts>().InitState(this);
        }

        /// <summary>
        /// Uses the same rule names and attribute indices as Pet_05. Example: p_storm_ss with
        /// _curAttack 200 and values 1.5, w, s sets storm damage to 300, width to w and speed to s.
        /// </summary>
        protected override void __n7306c1520838bd3b312946c6(int growthLevel)
        {
            PetMeta meta = this.GetPetMeta();
            string str = meta.GetGrowthAttrRule(growthLevel);
            if (str == null)
            {
                throw new MoleExceptions.InvalidStateException();
            }
            if (_s_upgradeActionToIndex == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(4);
                dictionary.Add("p_thunder", 0);
                dictionary.Add("p_light_ball", 1);
                dictionary.Add("p_storm_s", 2);
                dictionary.Add("p_storm_ss", 3);
                _s_upgradeActionToIndex = dictionary;
            }
            int num2;
            // An unknown rule string skips the switch and reaches the final throw, just as a
            // missing rule does.
            if (_s_upgradeActionToIndex.TryGetValue(str, out num2))
            {
                switch (num2)
                {
                    case 0:
                    {
                        this._chargedThunderDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        this._chargedThunderCritRate.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        return;
                    }
                    case 1:
                    {
                        this._chargedBigBoomDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        this._chargedBigBoomThunderInterval.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        this._chargedBigBoomThunderCount.value = meta.GetGrowthAttrValue(growthLevel, 2);
                        return;
                    }
                    case 2:
                    {
                        this._stormDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        return;
                    }
                    case 3:
                    {
                        this._stormDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        this._stormWidth.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        this._stormSpeed.value = meta.GetGrowthAttrValue(growthLevel, 2);
                        return;
                    }
                }
            }
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Same state-to-ID mapping as Pet_05 but keyed on Pet_06 state names, followed by a wing
        /// texture update that runs on every call.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            Vector2 vector2;
            AnimatorStateInfo currentAnimatorStateInfo = base._animator.GetCurrentAnimatorStateInfo(0);
            bool flag = false;
            if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Born"))
            {
                base._curAnimatorHashID = 1;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Fly"))
            {
                base._curAnimatorHashID = 0x15;
                flag = true;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Attack1"))
            {
                if (base._curAnimatorHashName == 0x65)
                {
                    base._tickCounter = 0;
                }
                base._curAnimatorHashID = 0x65;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Attack2"))
            {
                if (base._curAnimatorHashName == 0x66)
                {
                    // Reuses Pet_05_Data's cheer face id, which matches the faces built by the
                    // inherited face setup.
                    this.SetFaceState(Pet_05_Data.FACE_CHEER_ACTION);
                    base._tickCounter = 0;
                }
                base._curAnimatorHashID = 0x66;
            }
            else if ((((currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Super")) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Super2"))) || ((currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Super3")) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Super4")))) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_06Super5")))
            {
                // All five Pet_06 super states map to 0xC9 and trigger the inherited super
                // repositioning and target choice.
                if (base._curAnimatorHashName == 0xC9)
                {
                    this.__n67399f7b7b578ddfb367d6e7();
                    base._curWaitAttackTarget = this.GetSuperAttackTarget();
                }
                base._curAnimatorHashID = 0xC9;
            }
            if (flag)
            {
                base._animator.SetLayerWeight(1, 1f);
            }
            else
            {
                base._animator.SetLayerWeight(1, 0f);
            }
            // The wing texture is mirrored by facing. It keeps scale (1,1) when scale.x is 0 or
            // below and flips to (-1,1) otherwise. Accessing renderer.material gives this renderer
            // its own material instance, so other wings are not affected.
            if (this._wingFx != null)
            {
                Vector2 vector;
                // base.IsFacingLeft() calls Pet_05's version directly, which reads the model's
                // localScale.x.
                if (base.IsFacingLeft())
                {
                    vector = new Vector2(1f, 1f);
                    this._wingFx.renderer.material.SetTextureScale("_MainTex", vector);
                }
                else
                {
                    vector2 = new Vector2(-1f, 1f);
                    this._wingFx.renderer.material.SetTextureScale("_MainTex", vector2);
                }
            }
        }
    }
}
