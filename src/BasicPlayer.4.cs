using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public partial class BasicPlayer : IAttackerList, IAttackeeV2, IAttackerV2, IBackStabee, IBehitRegener, IBehitSummoner, IBlackFireBuffer, IBlackHolee, IBleedee, IBlindee, IBlocker, IChaosee, ICollision, IDeFragileDamagee, IDeWeakDamagee, IDeadlyPoisonee, IDirectRatioAttackee, IEntity, IFightingee, IFiree, IFragilee, IFreezee, IFreezer, IHaltee, IHealee, IIceBreakee, IIceShielder, IImmobilizee, IImmobilizer, IImprisonee, IIncAmmoee, ILightFieldee, ILightningBlocker, IMindRobee, IMortalStrikee, IProtectingee, IPullee, IRatioAttackee, ISanHealthee, ISanHitee, ISheepee, ISlowee, IStimulatee, ISummoner, ISuperConductorer, ISwordSwirler, IThunderee, IUntouchabler, IWeakee, IWeaponAbusee, IWeaponWeakee
    {
        void Tick_AI_Weapon_DistanceBreak()
        {
            // Stages 1 to 8 each write one defence ratio. Any other stage value changes nothing.
            int passTime_s = LevelGeneralLogicV2.GetPassTimeStage();
            float hitRatio = LevelGeneralLogicV2.GetPassHitRatio();
            switch (passTime_s)
            {
                case 1:
                defenceRatio_AI_Passed1_10S.value = hitRatio;
                break;
                
                case 2:
                defenceRatio_AI_Passed11_15S.value = hitRatio;
                break;
                
                case 3:
                defenceRatio_AI_Passed16_20S.value = hitRatio;
                break;
                
                case 4:
                defenceRatio_AI_Passed21_30S.value = hitRatio;
                break;
                
                case 5:
                defenceRatio_AI_Passed31_40S.value = hitRatio;
                break;
                
                case 6:
                defenceRatio_AI_Passed41_50S.value = hitRatio;
                break;
                
                case 7:
                defenceRatio_AI_Passed51_60S.value = hitRatio;
                break;
                
                case 8:
                defenceRatio_AI_Passed61_Plus.value = hitRatio;
                break;
            }
            // A buff is added every time this runs while the event exists. How repeats stack is up
            // to the buff container.
            if(MonoBasicLevel.levelManager.IsExistRunRunRunEvent())
            {
                mPlayerBuffContainer.AddBuff(new RunRunRunSpdUpBuff(this, 15f, 35f));
            }
        }

        void Tick_Guild_Pass_BD_1()
        {
            // A zero guild index means no guild bonus. Any other value must be a valid index into
            // baseBuffCount and baseBuffNames.
            if(defenceAttr_AI_Guild.value == 0)
            {
                return;
            }
            
            // The stacking works on multipliers. Each control-decrease entry multiplies the
            // remaining factor, so two 20% reductions give 1 - 0.8*0.8 = 36%, not 40%.
            float buffStepBd1 = 1f - moveBonus.value;
            float buffStepBd2 = 1f - controlDecreaseBonus.value;
            for (int i = 0; i < CommunityGeneralLogicData.baseBuffCount[defenceAttr_AI_Guild.value]; i++)
            {
                string buffName = CommunityGeneralLogicData.baseBuffNames[defenceAttr_AI_Guild.value][i];
                if (buffName == null)
                {
                    continue;
                }
                switch (buffName)
                {
                    case "guild_atk_increase":
                        atkPowerScoreRatio.value += CommunityGeneralLogicData.GetAtkBonus(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                    case "guild_ammo_increase":
                        atkBonus.value += CommunityGeneralLogicData.GetAmmoBonus(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                    case "guild_hp_increase":
                        bigShieldOriDefaultValue_2.value += CommunityGeneralLogicData.GetHpBonus(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                    case "guild_gold_increase":
                        bd1_gold.value += CommunityGeneralLogicData.GetGoldBonus(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                    case "guild_control_decrease":
                        buffStepBd1 *= 1f - CommunityGeneralLogicData.GetMoveDecrease(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        buffStepBd2 *= 1f - CommunityGeneralLogicData.GetControlDecrease(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                    case "guild_move_pick_increase":
                        pickRangeBonus.value += CommunityGeneralLogicData.GetPickRangeBonus(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        // The pick count bonus is truncated toward zero, so a fractional value
                        // such as 1.9 adds 1.
                        pickCountBonus.value += (int)CommunityGeneralLogicData.GetPickCountBonus(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                }
            }
            // The stacked factors are written back as bonuses only after the loop, so every entry
            // builds on the value from before the tick.
            moveBonus.value = 1f - buffStepBd1;
            controlDecreaseBonus.value = 1f - buffStepBd2;
        }

        void Tick_VipBonus()
        {
            int buffBonus;
            if(!randomBreakDown)
            {
                buffBonus = VIPGeneralLogic.GetVipLevel();
            }
            else
            {
                buffBonus = LevelGeneralLogicV2.GetLevelVipLevel();
            }
            
            if(VIPGeneralLogic.HasPrivilege(2, buffBonus))
            {
                override_SlimeAmmoLevel.value += VIPGeneralLogicData.M_VIPGodBounsPreciseData[
                                                                    buffBonus];
            }
        }

        void Tick_PassiveBonus(int[] passiveIds, int[] passiveLevels, int[] bonusIds, int[] bonusLevels)
        {
            // bonusLevels must be at least as long as bonusIds. The passive id and level arrays
            // are not read here.
            for (int j = 0; j < bonusIds.Length; j++)
            {
                pickRangeBonus.value += PossiveGeneralLogicV2.GetPassiveBonus(bonusIds[j], bonusLevels[j]);
            }
        }

        void AdjustPickCountByLevel()
        {
            // Level 500 removes every pick-count bonus collected so far.
            if(MonoBasicLevel.levelManager.LevelId() == 500)
            {
                pickCountBonus.value = 0;
            }
        }

        private BasePlayerState SpawnPlayerState_Internal(int weaponId, int level, int grade, int slot, int[,] slotAttrs)
        {
            BasePlayerState result;
            string text = WeaponGeneralLogicV2.weaponIDList[weaponId];
            // Copies the three attribute columns of this slot row. slotAttrs must have at least
            // three columns and a row for the slot.
            int[] array = new int[3];
            for (int i = 0; i < 3; i++)
            {
                array[i] = slotAttrs[slot, i];
            }
            switch (text)
            {
                case "pistol_1":
                    result = new PlayerWithPistol(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    // Only the two pistol types raise BigShieldSizeValue, and each spawn adds one
                    // more.
                    BigShieldSizeValue.value += 1;
                    break;
                case "pistol_2":
                    result = new PlayerWithPistol_2(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    BigShieldSizeValue.value += 1;
                    break;
                case "shotgun_1":
                    result = new PlayerWithShotgun(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "autogun_1":
                    result = new PlayerWithAutogun(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "autogun_2":
                    result = new PlayerWithAutogun_2(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, mClothesId,
                        WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "sniper_1":
                    result = new PlayerWithSniper(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "rpg_1":
                    result = new PlayerWithRPG(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "near_1":
                    result = new PlayerWithNear(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "near_2":
                    result = new PlayerWithZigZaw(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, mClothesId,
                        WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "near_3":
                    result = new PlayerWithWhip(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "spray_1":
                    result = new PlayerWithSpray(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                case "throw_1":
                    result = new PlayerWithThrow(inputID, mTransform, this, playerSName, slot, level, grade, weaponId, WeaponGeneralLogicV2.GetWeaponType(weaponId), array);
                    break;
                // An unknown weapon name falls back to PlayerWithNull instead of throwing.
                default:
                    result = new PlayerWithNull(inputID, mTransform, this, slot, 0);
                    break;
            }
            return result;
        }

        protected bool HasBlackFireBlade()
        {
            return HasWeaponTalent("black_fire_blade");
        }

        public bool CheckHaveTalent2()
        {
            return HasWeaponTalent("immunity_love");
        }

        public bool HasKuuhakuPower()
        {
            return HasWeaponTalent("kuuhaku_power");
        }

        private bool HasWeaponTalent(string name)
        {
            // Zero slots are skipped. The first match in any held weapon returns true.
            for (int i = 0; i < mHoldingWeaponList.Length; i++)
            {
                if (mHoldingWeaponList[i] != 0)
                {
                    string[] array = WeaponGeneralLogicV2.GetWeaponTalents(mHoldingWeaponList[i]);
                    foreach (string text in array)
                    {
                        if (text == name)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private int CountSuitPieces(int id)
        {
            int num = 0;
            for (int i = 0; i < mHoldingWeaponList.Length; i++)
            {
                // Only positive ids are counted. Each matching weapon, costume or passive adds one
                // piece, and duplicates count separately.
                if (mHoldingWeaponList[i] > 0 && WeaponGeneralLogicV2.weaponSuitIds[mHoldingWeaponList[i]] == id)
                {
                    num++;
                }
            }
            for (int j = 0; j < mHoldingClothes.Length; j++)
            {
                if (mHoldingClothes[j] > 0 && CostumeGeneralLogicV2.costumeSuitIds[mHoldingClothes[j]] == id)
                {
                    num++;
                }
            }
            for (int k = 0; k < mHoldingPassiveSkill.Length; k++)
            {
                if (mHoldingPassiveSkill[k] > 0 && PossiveGeneralLogicV2.passiveSuitIds[mHoldingPassiveSkill[k]] == id)
                {
                    num++;
                }
            }
            return num;
        }

        public void PushBackSkillAdd()
        {
            if (mPushBackSkillV2 == null)
            {
                mPushBackSkillV2 = new PushBackPossiveSkill(this);
            }
        }

        public void PushBackSkillDelete()
        {
            if (mPushBackSkillV2 != null)
            {
                // Cancel comes before Release, and the field is cleared so later Tick and Exist
                // checks see no skill.
                mPushBackSkillV2.Cancel();
                mPushBackSkillV2.Release();
                mPushBackSkillV2 = null;
            }
        }

        public bool CheckPushBackSkillExist()
        {
            return !(mPushBackSkillV2 == null);
        }

        public void ActivingPushBackSkillV2()
        {
            if (mPushBackSkillV2 != null)
            {
                mPushBackStateFlag = 4;
                mPushBackSkillV2.Activate();
                InteractiveManager.SendTriggerEvent(this, EntityData.GetInfo(GetPushBackMasterSkillID()),
                    new int[1]
                {
                    1
                });
            }
        }

        public void ResetSkillState()
        {
            TickSkill();
            ResetTriggerState();
            DestroyFX(999);
        }

        public void BreakShieldPercent(bool flag)
        {
            if (flag)
            {
                // Works as a counter: true lowers it, false raises it. CanBreakShield holds while
                // the count is zero or below.
                breakShieldCountDown--;
                return;
            }
            breakShieldCountDown++;
        }

        public bool CanBreakShield()
        {
            return breakShieldCountDown <= 0;
        }

        public void SetLightVocal(bool flag)
        {
            lightVocal = flag;
        }

        public bool IsLightVocal()
        {
            return lightVocal;
        }

        public void Reborn()
        {
            // The flag is set only for the duration of the revive sequence and cleared once the
            // state is rebuilt.
            bl_everRebornFlag = true;
            BreakShieldPercent(CheckRebornSkillNotDone());
            mShieldLight.Refresh(true);
            // Position and facing are read before the state changes, so the revived state stands
            // where the body fell.
            Vector3 position = mTransform.position;
            bool flip = isFaceRight();
            mWeaponNow.StateChangeHold();
            mWeaponNow.CostumeInitStandingV2(position, flip);
            mWeaponNow.StateChangeReborn();
            // Revive always sets sanity back up through ChangeSanity(1f) before the buffs are
            // applied.
            ChangeSanity(1f);
            mStateMachine.ResetState();
            TickSkill();
            ResetTriggerState();
            ClearDebuffs();
            mRebornEffect = MonoBasicLevel.levelManager.GetEffectManager().PlayEffect(mTransform, 1f, false, 1f, 0f, 2f);
            bl_everRebornFlag = false;
            mcfReborn_times = 0;
            if(GlobalVars.ShowPlayerHealth)
            {
                MonoGizmoManager.GetInstance().StickPlayerHealth(this);
            }

            if(sanityRegainRatio.value > 0)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new MedicBuff(this));
            }
            if(relativeFilterRequest.value > 0f)
            {
                mPlayerBuffContainer.AddBuff(new PlayerBleedBuff(this));
            }
            if(ammoBuffRatio.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new AmmoBuff(this));
            }
            // This attribute's neutral value is 1, not 0, so the buff applies whenever it differs
            // from 1.
            if(explosiveExplosionCountBuff.value != 1d)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new AstrictBuff(bookmarkId.value,
                explosiveExplosionCountBuff.value, this));
            }
            // The value 99999 marks the attribute as unset. Only other values add the buff.
            if(staminaRegenAmount.value != 99999f)
            {
                mPlayerBuffContainer.AddBuff(new EvilKingEyeBuff(this,
                staminaRegenAmount.value));
            }
            if(staminaRegenTime.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new FireAuraBuff(this, staminaRegenTime.value,
                staminaRegainReductionBonus.value));
            }
            if(staminaRegenRate.value != 99999f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new IceHaloBuff(this, staminaRegenRate.value,
                staminaAmountCommon.value));
            }
            if(shapeChangingDifference.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new LightningShieldBuff(this, shapeChangingDifference.value,
                gForceDuration.value,
                gForceRecast.value));
            }
            if(debuffFreezeValue_EnviremontEvent.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new IceBlessingBuff(this, debuffFreezeValue_EnviremontEvent.value));
            }
            if(sanityAddPerSecond.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new FireBlessingBuff(this, sanityAddPerSecond.value));
            }
            if(playerBuff_LiveMusic.value > 0)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new LiveMusicBuff(this));
            }
            if(playerBuff_ChristmasSnow.value > 0)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new ChristmasSnowBuff(this));
            }
            if(playerBuff_Halloween_Pumpkin.value > 0)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new HalloweenPumpkinBuff(this));
            }
            if(playerBuff_Sheep.value > 0)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new NewYearSheepBuff(this));
            }
            if(dispAttackBuff.value != 99999f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new MajesticBuff(this,
                dispAttackBuff.value,
                dispDetectionBuff.value,
                dispCriticalBuff.value));
            }
            if(distDetBuff.value != 99999f)
            {
                mPlayerBuffContainer.AddBuff(new LureHaloBuff(this, distDetBuff.value,
                distAtkBuff.value,
                distPenetrationBuff.value));
            }
            if(distRateBuff.value != 99999f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new LureSniperBuff(this,
                distRateBuff.value,
                distMinBuff.value,
                distMaxBuff.value));
            }
            if(attackReductionBuff.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new DawnNovaBuff(this));
            }
            if(gravity.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new MagneticAttractionBuff(this,
                gravity.value,
                destAlignmentRadius.value));
            }
            if(MonoBasicLevel.levelManager.IsExistRunRunRunEvent())
            {
                bool bad = mPlayerBuffContainer.AddBuff(new RunRunRunSpdUpBuff(this, 15, 35));
            }
            if(au_attackDecreaseBuff_defenceDecreaseBuff.value > 0f)
            {
               bool bad = mPlayerBuffContainer.AddBuff(new KokoroFieldBuff(this,
               au_staminaIncreaseBuff.value,
               au_controlDecreaseBuff.value,
               au_attackDecreaseBuff_defenceDecreaseBuff.value));
            }
            if(au_balanceStaminaTime.value > 0f)
            {
                mPlayerBuffContainer.AddBuff(new ZettaiKingBuff(this,
                au_attackIncreaseBuff.value,
                au_balanceStaminaTime.value,
                au_defenceDecreaseBuff.value, 60));
            }
            if(au_staminaAmountBuffRatio.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new SecondEternalEngineBuff(this,
                au_hpPerSecondRecoverLimit.value,
                au_staminaAmountBuffRatio.value,
                shapeChangingMagicCrowdBoost.value));
            }
            if(comboCountRecoverHpRatio.value > 0f)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new MedicRatioBuff(this,
                au_attackIntervalBuffRatio.value,
                comboCountRecoverHpRatio.value));
            }
            if(playerBuff_1_0.value > 0)
            {
                mPlayerBuffContainer.AddBuff(new ZeroOneBuff(this));
            }
            if(playerBuff_SakuraEffect.value > 0)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new SakuraEffectBuff(this));
            }
            if(playerBuff_CrossEffect.value > 0)
            {
                bool bad = mPlayerBuffContainer.AddBuff(new CrossEffectBuff(this));
            }
            if(MonoBasicLevel.levelManager.GetSanManager() != null)
            {
                float num_2 = MonoBasicLevel.levelManager.GetSanManager().GetValue(SanManager.DEFAULT_KEY);
            }
        }

        public void ResetTriggerState()
        {
            mPushBackStateFlag = 1;
            InteractiveManager.SendTriggerEvent(this, EntityData.DefaultInfo, new int[1]
            {
                1
            });
        }

        public virtual void Tick()
        {
            if(mReflectFx != null)
            {
                TransformExtension.SetLocalPosX(mReflectFx.transform, !isFaceRight() ? 10 : -10);
            }
            if(mFireFx != null)
            {
                TransformExtension.SetLocalPosX(mFireFx.transform, !isFaceRight() ? 10 : -10);
            }
            if(mIceFx != null)
            {
                TransformExtension.SetLocalPosX(mIceFx.transform, !isFaceRight() ? 10 : -10);
            }
            if(mThunderFx != null)
            {
                TransformExtension.SetLocalPosX(mThunderFx.transform, !isFaceRight() ? 10 : -10);
            }
            // While paused only the weapon state ticks. The shield light is left running during
            // dialogs, and the early return skips all gameplay ticks.
            if(MonoBasicLevel.levelManager.IsPaused())
            {
                mWeaponNow.Tick();
                if(!mShieldLight.IsPaused())
                {
                    if(!MonoBasicLevel.levelManager.IsInDialog())
                    {
                        mShieldLight.Pause();
                    }
                }
                if(!mPlayerBuffContainer.IsPaused())
                {
                    mPlayerBuffContainer.Pause();
                }
                return;
            }

            // Resume runs before any gameplay tick, so timers that stopped at pause continue from
            // the same point.
            if(mShieldLight.IsPaused())
            {
                mShieldLight.Resume();
            }
            if(mPlayerBuffContainer.IsPaused())
            {
                mPlayerBuffContainer.Resume();
            }
            if(IsDead())
            {
                if(MonoBasicLevel.levelManager.IsVersusLevel())
                {
                    switch(mPlayerCamp)
                    {
                        // Versus levels allow only these two camps. Any other camp is a hard
                        // error.
                        case 1073742336:
                            MonoBasicLevel.levelManager.OnVersusPlayerDead(true);
                            break;
                        case 1073742080:
                            MonoBasicLevel.levelManager.OnVersusPlayerDead(false);
                            break;
                        default:
                            throw new MoleExceptions.InvalidStateException();
                    }
                }
                else
                {
                    if(!mRebornWaiting)
                    {
                        if(!IsWaitingRevive())
                        {
                            // The death check repeats once per second. It fails the level once the
                            // death limit is reached and offers a revive otherwise.
                            if(!MonoBasicLevel.levelManager.IsLevelEnded() && mDeadCheckTimer > 0f)
                            {
                                mDeadCheckTimer -= Time.deltaTime;
                                if(mDeadCheckTimer <= 0f)
                                {
                                    int levelId = MonoBasicLevel.levelManager.LevelId();
                                    if(levelId == 100 && GetDeadCount() >= 3 ||
                                        (levelId == 300 && GetDeadCount() >= WorldBossGeneralLogicData.MAX_DEAD_COUNT ||
                                        levelId == 310 && GetDeadCount() >= WorldBossGeneralLogicData.MAX_DEAD_COUNT))
                                    {
                                        MonoBasicLevel.levelManager.FailLevel(false);
                                    }
                                    else
                                    {
                                        MonoBasicLevel.levelManager.ShowRevive();
                                    }
                                    mDeadCheckTimer = 1f;
                                }
                            }
                        }
                    }
                    if(mRebornWaiting && mRebornCountDown > 0d)
                    {
                        mRebornCountDown -= Time.deltaTime;
                        // The revive effect is shown once in the last half second of the
                        // countdown.
                        if(mRebornCountDown <= 0.5f && mRebornSkill != null && !mRebornSkill.IsEffectShown())
                        {
                            mRebornSkill.ShowEffect();
                        }
                        // Reborn runs only when a reborn skill exists. Without one the countdown
                        // just stays at or below zero.
                        if(mRebornCountDown <= 0d && mRebornSkill != null)
                        {
                            mRebornSkill.Finish();
                            mRebornWaiting = false;
                            Reborn();
                        }
                    }
                }
            }
            TickHealth();
            TickSanity();
            TickAmmo();
            TickStamina();
            TickShield();
            TickElement();
            TickWeapon();
            TickCostume();
            TickPassiveSkills();
            TickGuildSkills();
            TickEventBuffs();
            SwitchRoleByInput();
            // Dead entries are removed in place; stepping i back after RemoveAt keeps the element
            // that slid into slot i from being skipped.
            TickTalents();
            TickDebuffs();
            // Once the level has ended, the state machine is reset to state 1 before it ticks
            // again.
            if(MonoBasicLevel.levelManager.IsLevelEnded())
            {
                mStateMachine.ResetState(1);
            }
            mStateMachine.Tick();
            mShieldLight.Refresh();
            TickInvincible();
            mWeaponNow.Tick();
            AdjustSubPlayersPosition();
            PickUpItems();
            mPlayerBuffContainer.Tick();
            if(mShieldSkill != null)
            {
                mShieldSkill.Tick();
            }
            if(mSummonSkill != null)
            {
                mSummonSkill.Tick();
            }
            if(mPushBackSkillV2 != null)
            {
                mPushBackSkillV2.Tick();
            }
            if(mAuraSkill != null)
            {
                mAuraSkill.Tick();
            }
            if(mGuardSkill != null)
            {
                mGuardSkill.Tick();
            }
            // Outside boss levels a guard that is no longer alive is removed after its tick. On
            // boss levels it stays.
            if(mGuardSkill != null)
            {
                if(!MonoBasicLevel.levelManager.IsBossLevel() && !mGuardSkill.IsAlive())
                {
                    RemoveGuardSkill();
                }
            }
            if(mChargeSkill != null)
            {
                mChargeSkill.Tick();
            }
            if(mRebornSkill != null)
            {
                mRebornSkill.Tick();
            }
            if(mMirrorSkill != null)
            {
                mMirrorSkill.Tick();
            }
            if(mThunderSkill != null)
            {
                mThunderSkill.Tick();
            }
            if(mFreezeSkill != null)
            {
                mFreezeSkill.Tick();
            }
            if(healSkillAttr.value > 0f && healSkillTimer > 0f)
            {
                healSkillTimer -= Time.deltaTime;
            }
            // Survival time counts up to 99 s and then becomes -1, which stops further counting.
            if(survivalTime.value >= 0f)
            {
                survivalTime.value += Time.deltaTime;
                if(survivalTime.value > 99f)
                {
                    survivalTime.value = -1f;
                }
            }
            if(counterSkillAttr.value > 0f && counterSkillTimer > 0f)
            {
                counterSkillTimer -= Time.deltaTime;
            }
            if(dodgeSkillAttr.value > 0f && dodgeSkillTimer > 0f)
            {
                dodgeSkillTimer -= Time.deltaTime;
            }
            if(GetSanity() > highSanityThreshold.value)
            {
                if(mPlayerBuffContainer.HasBuff(2))
                {
                    mPlayerBuffContainer.RemoveBuff(2);
                }
            }
            // Under the threshold, invincibility is granted once each interval. The timer keeps
            // running while dead but is reset only when alive.
            if(GetSanity() < lowSanityThreshold.value)
            {
                lowSanityTimer += Time.deltaTime;
                if(lowSanityTimer > lowSanityInterval.value)
                {
                    if(!IsDead())
                    {
                        lowSanityTimer = 0f;
                        ReviseInvincibleV2(lowSanityInvincibleTime.value, true);
                    }
                }
            }
            Tick_Effect();
            // Y is derived from depth, so sorting by Y follows Z. ClampPosition recomputes it
            // after it changes Z.
            TransformExtension.SetPosY(mTransform, mTransform.position.z * LevelConstants.ZHUAN_HUAN);
            mHitThisFrame = false;
            if(!IsNearDeath)
            {
                CheckNearDeath();
            }
            ClampPosition();
            // Walk speed is reset each frame, so any slowdown has to be applied again every frame.
            ResetWalkSpeed();
            for(int i = 0; i < mAttachedObjects.Count; i++)
            {
                if(mAttachedObjects[i] == null)
                {
                    mAttachedObjects.RemoveAt(i);
                    i--;
                }
            }
        }

        public void SwitchToSplitPlayer()
        {
            Vector3 position = mTransform.position;
            bool flip = isFaceRight();
            mWeaponNow.StateChangeHold();
            mWeaponNow.SwitchPreStateListV2();
            mWeaponNow = mSplitPlayers[mWeaponNow.GetSType()];
            mWeaponNow.CostumeInitStandingV2(position, flip);
            mWeaponNow.StateChangeShow();
            RoleChangeUIIconSet(mWeaponNow.loadPart_StatusSkinHandler());
            mShieldLight.DeepShow();
        }

        public void SwitchToMainPlayer()
        {
            Vector3 position = mTransform.position;
            bool flip = isFaceRight();
            mWeaponNow.StateChangeHold();
            mWeaponNow.SwitchPreStateListV2();
            // mMainPlayer is expected to be a PlayerWithFist. The last sub-type and the HP are
            // handed over before the switch.
            PlayerWithFist handPlayer = mMainPlayer as PlayerWithFist;
            int id_sType = mWeaponNow.GetSType();
            handPlayer.SetLastSubType(id_sType);
            PlayerWithFist handPlayer2 = mMainPlayer as PlayerWithFist;
            int hp = mWeaponNow.GetHp();
            int maxHp = mWeaponNow.GetMaxHp();
            handPlayer2.SyncHp(hp, maxHp);
            mWeaponNow = mMainPlayer;
            mWeaponNow.CostumeInitStandingV2(position, flip);
            mWeaponNow.StateChangeShow();
            mShieldLight.DeepShow();
        }

        private void CheckNearDeath()
        {
            // Near-death is checked only when the value is between 2 and 4, and it needs all three
            // split players under 25% of their max HP. Once set, it is not checked again.
            if(pData_RiddenwildPlayer.value <= 4)
            {
                if(pData_RiddenwildPlayer.value >= 2)
                {
                    bool flag = true;
                    for(int i = 0; i < 3; i++)
                    {
                        if(mSplitPlayers[i].GetHp() >= mSplitPlayers[i].GetMaxHp() * 0.25)
                        {
                            flag = false;
                            break;
                        }
                    }
                    if(flag)
                    {
                        IsNearDeath = true;
                    }
                }
            }
        }

        private void ResetWalkSpeed()
        {
            walkSpdRevise = 1f;
        }

        protected void ClampPosition()
        {
            // On boss levels X is not clamped, only Z.
            if(!MonoBasicLevel.levelManager.IsBossLevel())
            {
                if(IsInBattleArea())
                {
                    // The battle area bounds are used only when both are non-negative. Otherwise
                    // the level's walk range is used, except while dead or on level 500.
                    if(MonoBasicLevel.levelManager.GetBattleArea().GetMinX() >= 0 &&
                        MonoBasicLevel.levelManager.GetBattleArea().GetMaxX() >= 0 &&
                        !MonoBasicLevel.levelManager.IsBossLevel())
                    {
                        Vector3 a = mTransform.position;
                        if(a.x < MonoBasicLevel.levelManager.GetBattleArea().GetMinX())
                        {
                            TransformExtension.SetPosX(mTransform, MonoBasicLevel.levelManager.GetBattleArea().GetMinX());
                        }
                        else
                        {
                            Vector3 a2 = mTransform.position;
                            if(a2.x > MonoBasicLevel.levelManager.GetBattleArea().GetMaxX())
                            {
                                TransformExtension.SetPosX(mTransform, MonoBasicLevel.levelManager.GetBattleArea().GetMaxX());
                            }
                        }
                    }
                    else if(!IsDead() && MonoBasicLevel.levelManager.LevelId() != 500)
                    {
                        Vector2 vector = MonoBasicLevel.levelManager.GetWalkRangeX(mTransform.position);
                        Vector3 a3 = mTransform.position;
                        if(a3.x < vector.x)
                        {
                            TransformExtension.SetPosX(mTransform, vector.x);
                        }
                        else
                        {
                            Vector3 a4 = mTransform.position;
                            if(a4.x > vector.y)
                            {
                                TransformExtension.SetPosX(mTransform, vector.y);
                            }
                        }
                    }
                }
                else
                {
                    Vector3 a5 = mTransform.position;
                    if(a5.x < MonoBasicLevel.levelManager.GetMinX())
                    {
                        TransformExtension.SetPosX(mTransform, MonoBasicLevel.levelManager.GetMinX());
                    }
                    else
                    {
                        Vector3 a6 = mTransform.position;
                        if(a6.x > MonoBasicLevel.levelManager.GetMaxX())
                        {
                            TransformExtension.SetPosX(mTransform, MonoBasicLevel.levelManager.GetMaxX());
                        }
                    }
                }
            }
            Vector3 a7 = mTransform.position;
            if(a7.z < MonoBasicLevel.levelManager.GetMinZ())
            {
                TransformExtension.SetPosZ(mTransform, MonoBasicLevel.levelManager.GetMinZ());
            }
            else
            {
                Vector3 a8 = mTransform.position;
                if(a8.z > MonoBasicLevel.levelManager.GetMaxZ())
                {
                    TransformExtension.SetPosZ(mTransform, MonoBasicLevel.levelManager.GetMaxZ());
                }
            }
            TransformExtension.SetPosY(mTransform, mTransform.position.z * LevelConstants.ZHUAN_HUAN);
        }

        void SwitchRoleByInput()
        {
            if(IsDead() || IsStunned())
            {
                return;
            }
            IController controller = GetController();
            for(int i = 0; i < 3; i++)
            {
                // Input ids 1 to 3 map to split players 0 to 2. Input state 2 triggers the switch,
                // and picking the role already active does nothing.
                if(controller.GetInputState(i + 1) == 2)
                {
                    if(mSplitPlayers[mWeaponNow.GetSType()] != mSplitPlayers[i])
                    {
                        Vector3 position = mTransform.position;
                        bool flip = isFaceRight();
                        mWeaponNow.StateChangeHold();
                        mWeaponNow.SwitchPreStateListV2();
                        mWeaponNow = mSplitPlayers[i];
                        mWeaponNow.CostumeInitStandingV2(position, flip);
                        mWeaponNow.StateChangeShow();
                        RoleChangeUIIconSet(mWeaponNow.loadPart_StatusSkinHandler());
                        mShieldLight.DeepShow();
                    }
                }
            }
        }

        public void AdjustSubPlayersPosition()
        {
            if(IsDead())
            {
                return;
            }
            for(int i = 0; i < 3; i++)
            {
                if(mWeaponNow != mSplitPlayers[i])
                {
                    mSplitPlayers[i].CheckTargetPosAdjust();
                }
            }
        }

        private void RoleChangeUIIconSet(int infoId)
        {
            RoleUVGeneralLogic.SetUVValue(mRoleSI, infoId, mRoleInfo, mClothesId);
        }

        void PickUpItems()
        {
            if(IsDead())
            {
                return;
            }
            // Goods are collected first. Each good is applied through OnCollision before its type
            // chooses a feedback effect.
            int[] list = new int[1]
            {
                270532608
            };
            List<ICollision> range = CollisionManager.GetRange(this, list, 1);
            for (int i = 0; i < range.Count; i++)
            {
                BaseGood baseGood = range[i] as BaseGood;
                baseGood.OnCollision(this);
                switch (baseGood.GetGoodType())
                {
                    case 270598400:
                        type_container_meter.ResetUV(2);
                        CreateFX(10, 15);
                        break;
                    case 270663936:
                    case 270926080:
                    case 270926336:
                    case 270926592:
                        type_container_meter.ResetUV(2);
                        ShowHealFX();
                        break;
                    case 270729472:
                    case 270992128:
                    case 270992384:
                    case 270992640:
                    case 270992896:
                        type_container_meter.ResetUV(2);
                        break;
                    case 270795008:
                        mBackpackMeter.ResetUV(2);
                        ShowBuffFX();
                        break;
                    case 270860544:
                    case 270860800:
                        OnShieldPickup();
                        break;
                    case 270991616:
                    case 270991872:
                        type_container_meter.ResetUV(2);
                        ShowAmmoFX();
                        break;
                    case 271057152:
                        mBackpackMeter.ResetUV(2);
                        break;
                    // An unrecognised good type throws, so every good type in this category needs
                    // a case here.
                    default:
                        throw new MoleExceptions.InvalidStateException();
                }
            }
            list = new int[1]
            {
                273678336
            };
            List<ICollision> range2 = CollisionManager.GetRange(this, list, 1);

            for (int i = 0; i < range2.Count; i++)
            {
                BaseItem baseItem = range2[i] as BaseItem;
                // Items are applied only if they are consumable. Others stay in the world.
                if (baseItem.IsConsumable())
                {
                    baseItem.OnCollision(this);
                }
            }
        }

        public void OnShieldPickup()
        {
            type_container_meter.ResetUV(2);
            mShieldLight.PlayRefillEffect();
            ShowShieldFX();
        }

        public void SetSplitPlayerHp(int id, int howMuchAdd)
        {
            BasePlayerState basePlayerState = mSplitPlayers[id];
            // Sets HP to an absolute value by applying the difference, e.g. current 30 with target
            // 50 applies +20.
            basePlayerState.ChangeHP(howMuchAdd - basePlayerState.GetHp());
        }

        private void Tick_Effect()
        {
            mElemOn.Tick();
            type_container_meter.Tick();
            mBackpackMeter.Tick();
            mHatMeter.Tick();
            mShieldMeter.Tick();
            if(mReflectFx != null && reflectOriSortingOrder > 0d)
            {
                reflectOriSortingOrder -= Time.deltaTime;
                if(reflectOriSortingOrder <= 0)
                {
                    reflectOriSortingOrder = 1;
                    if(mReflect != null)
                    {
                        if(mReflect.minEmission > 0)
                        {
                            mReflect.minEmission -= 1;
                            mReflect.maxEmission = mReflect.minEmission;
                            // Countdown rule: each step lowers minEmission by one and sets the
                            // next wait to 1 / minEmission. With minEmission at 4 the next step
                            // waits 0.33 s. At 0 the timer stays at 1 and nothing more changes.
                            reflectOriSortingOrder /= mReflect.minEmission;
                        }
                    }
                }
            }
            if(mFireFx != null && mFireFxTimer > 0d)
            {
                mFireFxTimer -= Time.deltaTime;
                // When the timer runs out, fire emission is turned off once and the timer is
                // pinned at 0.
                if(mFireFxTimer <= 0)
                {
                    mFireFxTimer = 0;
                    if(mFireEmitter != null)
                    {
                        if(mFireEmitter.emit)
                        {
                            mFireEmitter.emit = false;
                        }
                    }
                }
            }
            if(mIceFx != null && mIceFxTimer > 0d)
            {
                mIceFxTimer -= Time.deltaTime;
                if(mIceFxTimer <= 0)
                {
                    mIceFxTimer = 0;
                    if(mIceEmitter != null)
                    {
                        if(mIceEmitter.emit)
                        {
                            mIceEmitter.emit = false;
                        }
                    }
                }
            }
            TickPlayerFXMeter();
        }

        protected virtual void TickPlayerFXMeter()
        {
        }

        public void OnHitGainSanity(float offsetY, AttackData.AttackRange abt)
        {
            // Returns at once when wasHit is set, so no sanity is gained in that state.
            if (wasHit)
            {
                return;
            }
            // The near-range bonus counts only for AttackRange.Near. Gain is then scaled by (1 -
            // sanityGainReduction), so a reduction of 1 or more stops gain, e.g. base 2 + weapon 1
            // + near 0.5 = 3.5, reduced by 0.2 gives 2.8.
            float num = hitSanityGain.value + mWeaponNow.GetHitSanityBonus() + ((abt != AttackData.AttackRange.Near) ? 0f : nearHitSanityGain.value);
            float num2 = num * (1f - sanityGainReduction.value);
            // Nothing drops unless both the scaled gain and offsetY are positive. Their product is
            // what gets turned into a sanity amount.
            if (num2 > 0 && offsetY > 0)
            {
                if (!IsDead())
                {
                    if (mReflect != null)
                    {
                        // Each gain raises emission by one, capped at 10, and shortens the decay
                        // wait to 1 / minEmission. At 10 the wait is 0.1 s, so a high glow fades
                        // quickly unless hits keep coming.
                        mReflect.minEmission = Mathf.Min(10f, mReflect.minEmission + 1f);
                        mReflect.maxEmission = mReflect.minEmission;
                        reflectOriSortingOrder = 1f / mReflect.minEmission;
                    }
                    int num3 = ToSanityAmount(offsetY * num2);
                    MonoBasicLevel.levelManager.GetDropManager().DropSanity(num3, mTransform.position);
                }
            }
        }

        public void Tick_AbilityActivate_AddSanityPercentToWeapon()
        {
            float num = mWeaponNow.GetExtraSanityWhenAttack();
            if (num > 0)
            {
                if (!IsDead())
                {
                    if (mReflect != null)
                    {
                        mReflect.minEmission = Mathf.Min(10f, mReflect.minEmission + 1f);
                        mReflect.maxEmission = mReflect.minEmission;
                        reflectOriSortingOrder = 1f / mReflect.minEmission;
                    }
                    ChangeSanity(num);
                    CreateFX(5, 10);
                }
            }
        }

        public void Tick_AbilityActivate_AddSanityPercentToGearAndStatus()
        {
            if (IsDead())
            {
                return;
            }
            // Proc chance is the product of two values, so either one at zero means this branch
            // never runs.
            if (UnityEngine.Random.value < mReflectHeal.value * mMomentumUP.value)
            {
                if (bonusCountFreeMorale.value > 0)
                {
                    if (mReflect != null)
                    {
                        mReflect.minEmission = Mathf.Min(10f, mReflect.minEmission + 1f);
                        mReflect.maxEmission = mReflect.minEmission;
                        reflectOriSortingOrder = 1f / mReflect.minEmission;
                    }
                    int num = ToSanityAmount(bonusCountFreeMorale.value);
                    MonoBasicLevel.levelManager.GetDropManager().DropSanity(num, mTransform.position);
                }
            }
            if (pDataEventPlayerRevisemaxHpInvincible.value > 0f)
            {
                // Both invincibility values are added together, but only when the HP value is
                // positive.
                ReviseInvincibleV2(pDataEventPlayerRevisemaxHpInvincible.value + pDataEventPlayerRevisemaxAtkInvincible.value, true);
                ShowBuffFX();
            }
            if (pDataEventPlayerRevisemaxHostageSkillInvincible.value > 0f)
            {
                ReviseInvincibleV2(pDataEventPlayerRevisemaxHostageSkillInvincible.value, true);
                ShowBuffFX();
            }
        }
    }
}
