/*
 * Drives one player through its frame. Tick is the entry point: while the level is paused it only
 * keeps its parts paused; otherwise it runs the death and revive step first, then the Tick* steps
 * in a fixed order, then the attached skills, timers, invincibility, effects and the position
 * clamp. tir is the weapon state in hand out of tis, and tio holds the health that the switches
 * and the hp helpers read and write. Each switch saves position and facing, runs the two exit
 * calls on tir, then enters and activates the new state. TickDeath's countdown leads into Reborn,
 * which restores the player and re-adds every buff whose source field is set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public partial class BasicPlayer : IAttackerList, IAttackeeV2, IAttackerV2, IBackStabee, IBehitRegener, IBehitSummoner, IBlackFireBuffer, IBlackHolee, IBleedee, IBlindee, IBlocker, IChaosee, ICollision, IDeFragileDamagee, IDeWeakDamagee, IDeadlyPoisonee, IDirectRatioAttackee, IEntity, IFightingee, IFiree, IFragilee, IFreezee, IFreezer, IHaltee, IHealee, IIceBreakee, IIceShielder, IImmobilizee, IImmobilizer, IImprisonee, IIncAmmoee, ILightFieldee, ILightningBlocker, IMindRobee, IMortalStrikee, IProtectingee, IPullee, IRatioAttackee, ISanHealthee, ISanHitee, ISheepee, ISlowee, IStimulatee, ISummoner, ISuperConductorer, ISwordSwirler, IThunderee, IUntouchabler, IWeakee, IWeaponAbusee, IWeaponWeakee
    {
        /// <summary>
        /// Called once a frame through TickEventBuffs. It writes the current hits-per-second ratio
        /// into the defence ratio of the current time stage only, so each stage field keeps the
        /// value from the last frame spent in that stage. A level at 12 s writes
        /// defenceRatio_AI_Passed11_15S and leaves the 1-10 s value as it stood at 10 s.
        /// GetPassTimeStage returns only 1 to 8, so one case always matches.
        /// </summary>
        void Tick_AI_Weapon_DistanceBreak()
        {
            int passTime_s = GetPassTimeStage();
            float hitRatio = GetPassHitRatio();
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
            // While the battle area is a LevelDesignRunRunRun, the speed-up buff with 15 and 35
            // goes to tiu on every call, and so on every frame. Reborn adds the same buff after a
            // revive.
            if(IsExistRunRunRunEvent())
            {
                tiu.AddBuff(new RunRunRunSpdUpBuff(this, 15f, 35f));
            }
        }

        /// <summary>
        /// Applies the guild skill in defenceAttr_AI_Guild by walking the effect names in its guild
        /// table row, with max_LVArrLength as the second argument to every getter. Row 0 returns
        /// before any table lookup. Additive effects go straight into their bonus fields. The two
        /// control-decrease effects are collected as multipliers and written back at the end.
        /// </summary>
        void Tick_Guild_Pass_BD_1()
        {
            if(defenceAttr_AI_Guild.value == 0)
            {
                return;
            }
            
            // moveBonus and controlDecreaseBonus are stored as reductions. They are turned into
            // remaining fractions here, multiplied by each further reduction, and turned back
            // after the loop. Reductions therefore stack multiplicatively: moveBonus 0.2 and a
            // table value of 0.1 give 0.8 × 0.9 = 0.72, written back as 0.28, not 0.3.
            float buffStepBd1 = 1f - moveBonus.value;
            float buffStepBd2 = 1f - controlDecreaseBonus.value;
            // The loop count comes from guildSkillTblEffectNum for the row, and the names come
            // from guildSkillTblEfName, so the name row must hold at least that many entries. A
            // null entry is skipped, and a name that matches no case changes nothing.
            for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEffectNum[defenceAttr_AI_Guild.value]; i++)
            {
                string buffName = CommunityGeneralLogicData.guildSkillTblEfName[defenceAttr_AI_Guild.value][i];
                if (buffName == null)
                {
                    continue;
                }
                // Each additive bonus is read with the row and level and then added to one field:
                // attack to atkPowerScoreRatio, ammo to atkBonus, hp to
                // bigShieldOriDefaultValue_2, gold to bd1_gold, and the move-pick pair to the pick
                // range and pick count.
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
                        // Two separate getters feed the two fractions. The Second getter shrinks
                        // the one later written to moveBonus, and the other shrinks the one
                        // written to controlDecreaseBonus.
                        buffStepBd1 *= 1f - CommunityGeneralLogicData.GetControlDecreaseSecond(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        buffStepBd2 *= 1f - CommunityGeneralLogicData.GetControlDecrease(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                    case "guild_move_pick_increase":
                        pickRangeBonus.value += CommunityGeneralLogicData.GetMovePickIncrease(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        // The second pick value is truncated to a whole count before it is added,
                        // so 2.7 adds 2 to pickCountBonus.
                        pickCountBonus.value += (int)CommunityGeneralLogicData.GetMovePickIncreaseSecond(defenceAttr_AI_Guild.value, max_LVArrLength.value);
                        break;
                }
            }
            // The fractions are written back only after the loop, so several control-decrease
            // entries in one row combine multiplicatively before the store.
            moveBonus.value = 1f - buffStepBd1;
            controlDecreaseBonus.value = 1f - buffStepBd2;
        }

        /// <summary>
        /// Runs once a frame through TickTalents. When the chosen VIP level holds privilege 2, the
        /// critRate entry at that VIP level is added to override_SlimeAmmoLevel. The level doubles
        /// as the array index, so critRate needs an entry for every level that can hold the
        /// privilege.
        /// </summary>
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
                override_SlimeAmmoLevel.value += VIPGeneralLogicData.critRate[
                                                                    buffBonus];
            }
        }

        /// <summary>
        /// Adds the passive bonus of each id and level pair to pickRangeBonus. The pairs are
        /// matched by index, so bonusLevels must be at least as long as bonusIds. An empty bonusIds
        /// adds nothing.
        /// </summary>
        void Tick_PassiveBonus(int[] passiveIds, int[] passiveLevels, int[] bonusIds, int[] bonusLevels)
        {
            for (int j = 0; j < bonusIds.Length; j++)
            {
                pickRangeBonus.value += PossiveGeneralLogicV2.GetPassiveBonus(bonusIds[j], bonusLevels[j]);
            }
        }

        /// <summary>
        /// Level id 500 clears pickCountBonus, and any other level leaves it as it stands.
        /// ClampPosition also treats level 500 apart by skipping its walk-range clamp.
        /// </summary>
        void AdjustPickCountByLevel()
        {
            if(MonoBasicLevel.levelManager.LevelId() == 500)
            {
                pickCountBonus.value = 0;
            }
        }

        /// <summary>
        /// Builds the weapon state for one slot. weaponId indexes
        /// WeaponGeneralLogicV2.weaponIDList, and the resulting name picks the state class. Each
        /// weapon state gets the animator, the transform, this player, ggfire, the slot, level,
        /// grade and id, a zeroed array and the slot's three attributes. An unknown name falls back
        /// to PlayerWithNull, which is built with only the slot and 0.
        /// </summary>
        private BasePlayerState SpawnPlayerState_Internal(int weaponId, int level, int grade, int slot, int[,] slotAttrs)
        {
            BasePlayerState result;
            string text = WeaponGeneralLogicV2.weaponIDList[weaponId];
            // Copies row slot of slotAttrs into a new array, so slotAttrs needs at least slot + 1
            // rows and three columns. With slotAttrs {{1,2,3},{4,5,6}} and slot 1, the state gets
            // {4,5,6}, and later writes to slotAttrs do not reach it.
            int[] array = new int[3];
            for (int i = 0; i < 3; i++)
            {
                array[i] = slotAttrs[slot, i];
            }
            switch (text)
            {
                case "pistol_1":
                    result = new PlayerWithPistol(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    // Only the two pistols raise BigShieldSizeValue, by one each time a pistol
                    // state is built. Building pistols for two slots therefore gives 2.
                    BigShieldSizeValue.value += 1;
                    break;
                case "pistol_2":
                    result = new PlayerWithPistol_2(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    BigShieldSizeValue.value += 1;
                    break;
                case "shotgun_1":
                    result = new PlayerWithShotgun(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                case "autogun_1":
                    result = new PlayerWithAutogun(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                case "autogun_2":
                    // autogun_2 and near_2 are the only states that also take usingCostumeId.
                    result = new PlayerWithAutogun_2(ani, trans, this, ggfire, slot, level, grade, weaponId, usingCostumeId,
                        new int[array.Length], array);
                    break;
                case "sniper_1":
                    result = new PlayerWithSniper(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                case "rpg_1":
                    result = new PlayerWithRPG(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                case "near_1":
                    result = new PlayerWithNear(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                case "near_2":
                    result = new PlayerWithZigZaw(ani, trans, this, ggfire, slot, level, grade, weaponId, usingCostumeId,
                        new int[array.Length], array);
                    break;
                case "near_3":
                    result = new PlayerWithWhip(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                case "spray_1":
                    result = new PlayerWithSpray(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                case "throw_1":
                    result = new PlayerWithThrow(ani, trans, this, ggfire, slot, level, grade, weaponId, new int[array.Length], array);
                    break;
                default:
                    result = new PlayerWithNull(ani, trans, this, slot, 0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// This method and the next two each ask HasWeaponTalent about one talent name, and a match
        /// on any equipped weapon counts.
        /// </summary>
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

        /// <summary>
        /// Scans every weapon id except 0 and the talent names WeaponGeneralLogicV2.aarw returns
        /// for it. It returns true at the first exact, case-sensitive match, and false with no
        /// weapons or no match. The lookup runs again on every call.
        /// </summary>
        private bool HasWeaponTalent(string name)
        {
            for (int i = 0; i < weaponIds.Length; i++)
            {
                if (weaponIds[i] != 0)
                {
                    string[] array = WeaponGeneralLogicV2.aarw(weaponIds[i]);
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

        /// <summary>
        /// Counts the equipped pieces of series id across weapons, costumes and passives, and only
        /// positive ids count. Weapons and costumes are looked up through EquipmentMetaBase.Create
        /// with 1 as the second argument, and passives through the passiveSuitIds table. Two
        /// weapons and one costume of series 7, plus a passive of series 3, give 3 for id 7.
        /// </summary>
        private int CountSuitPieces(int id)
        {
            int num = 0;
            for (int i = 0; i < weaponIds.Length; i++)
            {
                if (weaponIds[i] > 0 && EquipmentMetaBase.Create(weaponIds[i], 1).GetSeriesId() == id)
                {
                    num++;
                }
            }
            for (int j = 0; j < costumeIds.Length; j++)
            {
                if (costumeIds[j] > 0 && EquipmentMetaBase.Create(costumeIds[j], 1).GetSeriesId() == id)
                {
                    num++;
                }
            }
            for (int k = 0; k < possiveIds.Length; k++)
            {
                if (possiveIds[k] > 0 && PossiveGeneralLogicV2.passiveSuitIds[possiveIds[k]] == id)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Creates the push-back skill once. A second call keeps the existing instance and does not
        /// reset it. Tick updates the skill every frame while it exists.
        /// </summary>
        public void PushBackSkillAdd()
        {
            if (m_PushBackPossiveSkill == null)
            {
                m_PushBackPossiveSkill = new PushBackPossiveSkill(this);
            }
        }

        /// <summary>
        /// Resets the skill's status before removing it, then clears the field, so
        /// CheckPushBackSkillExist reports false and Tick stops updating it. With no skill, the
        /// call does nothing.
        /// </summary>
        public void PushBackSkillDelete()
        {
            if (m_PushBackPossiveSkill != null)
            {
                m_PushBackPossiveSkill.ResetStatus();
                m_PushBackPossiveSkill.Remove();
                m_PushBackPossiveSkill = null;
            }
        }

        public bool CheckPushBackSkillExist()
        {
            return !(m_PushBackPossiveSkill == null);
        }

        /// <summary>
        /// Does nothing without the skill. Otherwise it sets mPushBackStateFlag to 4, casts the
        /// skill and sends a trigger with kind 1 under the first master skill id. SendTriggerEvent
        /// then calls PushBack unless that id is 0, which happens when tzo is null or empty.
        /// </summary>
        public void ActivingPushBackSkillV2()
        {
            if (m_PushBackPossiveSkill != null)
            {
                mPushBackStateFlag = 4;
                m_PushBackPossiveSkill.Cast();
                SendTriggerEvent(GetPushBackMasterSkillID(),
                    new int[1]
                {
                    1
                });
            }
        }

        /// <summary>
        /// Takes one frame's time off the cooldowns and returns the trigger state to flag 1 and
        /// skill 0. It then passes ALL_FX to DestroyFX, so the emitting effects stop as well as
        /// txg.
        /// </summary>
        public void ResetSkillState()
        {
            TickSkill();
            ResetTriggerState();
            DestroyFX(999);
        }

        /// <summary>
        /// breakShieldCountDown moves one step per call: true lowers it and false raises it.
        /// Starting at 0, one false call leaves 1, and CanBreakShield fails until a true call
        /// brings it back to 0.
        /// </summary>
        public void BreakShieldPercent(bool flag)
        {
            if (flag)
            {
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

        /// <summary>
        /// Brings a dead player back in place. The state in hand is exited and re-entered, then
        /// sanity, health, cooldowns, triggers and debuffs are reset, and only after that are the
        /// standing buffs added, so RemoveDebuffs runs before any of them exists. bl_everRebornFlag
        /// is true through the restore and is cleared just before the buffs are added.
        /// </summary>
        public void Reborn()
        {
            bl_everRebornFlag = true;
            // While the revive skill is still running, the break-shield countdown drops by one.
            // Otherwise it rises by one and CanBreakShield may turn false.
            BreakShieldPercent(CheckRebornSkillNotDone());
            tiv.ugj(true);
            // Position and facing are read before the exit calls and handed to Enter, so the
            // player comes back where it fell and facing the same way. tir is re-entered, not
            // switched.
            Vector3 position = trans.position;
            bool flip = IsFaceRight();
            tir.__nb9962538acb6bacba419740c();
            tir.Enter(position, flip);
            tir.__nea7fdfd6d2012ffacd12ee8d();
            // Revive always sets sanity back up through the sanity heal (1f) before the buffs are
            // applied.
            __n0bc113ed7cda3d8c3e1f05e8(1f);
            // The revived player stands with its full health (its death is its health at zero).
            tio.SetCur(tio.acpq());
            txh.kji();
            TickSkill();
            ResetTriggerState();
            tiu.RemoveDebuffs();
            // mRebornEffect keeps the revive effect that is played on the player's transform.
            mRebornEffect = MonoBasicLevel.levelManager.GetEffectManager().PlayEffect(trans, 1f, false, 1f, 0f, 2f);
            bl_everRebornFlag = false;
            // mcfReborn_times returns to 0 on each revive.
            mcfReborn_times = 0;
            if(GlobalVars.ShowPlayerHealth)
            {
                MonoGizmoManager.GetInstance().StickPlayerHealth(this);
            }

            // No buff in this run is added while every source field is at its starting value. Each
            // buff that is added takes its values from the fields as they stand at the moment of
            // the revive.
            if(sanityRegainRatio.value > 0)
            {
                bool bad = tiu.AddBuff(new MedicBuff(this));
            }
            if(relativeFilterRequest.value > 0f)
            {
                tiu.AddBuff(new PlayerBleedBuff(this));
            }
            if(ammoBuffRatio.value > 0f)
            {
                bool bad = tiu.AddBuff(new AmmoBuff(this));
            }
            if(explosiveExplosionCountBuff.value != 1d)
            {
                bool bad = tiu.AddBuff(new AstrictBuff(bookmarkId.value,
                explosiveExplosionCountBuff.value, this));
            }
            if(staminaRegenAmount.value != 99999f)
            {
                tiu.AddBuff(new EvilKingEyeBuff(this,
                staminaRegenAmount.value));
            }
            if(staminaRegenTime.value > 0f)
            {
                bool bad = tiu.AddBuff(new FireAuraBuff(this, staminaRegenTime.value,
                staminaRegainReductionBonus.value));
            }
            if(staminaRegenRate.value != 99999f)
            {
                bool bad = tiu.AddBuff(new IceHaloBuff(this, staminaRegenRate.value,
                staminaAmountCommon.value));
            }
            if(shapeChangingDifference.value > 0f)
            {
                bool bad = tiu.AddBuff(new LightningShieldBuff(this, shapeChangingDifference.value,
                gForceDuration.value,
                gForceRecast.value));
            }
            if(debuffFreezeValue_EnviremontEvent.value > 0f)
            {
                bool bad = tiu.AddBuff(new IceBlessingBuff(this, debuffFreezeValue_EnviremontEvent.value));
            }
            if(sanityAddPerSecond.value > 0f)
            {
                bool bad = tiu.AddBuff(new FireBlessingBuff(this, sanityAddPerSecond.value));
            }
            if(playerBuff_LiveMusic.value > 0)
            {
                bool bad = tiu.AddBuff(new LiveMusicBuff(this));
            }
            if(playerBuff_ChristmasSnow.value > 0)
            {
                bool bad = tiu.AddBuff(new ChristmasSnowBuff(this));
            }
            if(playerBuff_Halloween_Pumpkin.value > 0)
            {
                bool bad = tiu.AddBuff(new HalloweenPumpkinBuff(this));
            }
            if(playerBuff_Sheep.value > 0)
            {
                bool bad = tiu.AddBuff(new NewYearSheepBuff(this));
            }
            if(dispAttackBuff.value != 99999f)
            {
                bool bad = tiu.AddBuff(new MajesticBuff(this,
                dispAttackBuff.value,
                dispDetectionBuff.value,
                dispCriticalBuff.value));
            }
            if(distDetBuff.value != 99999f)
            {
                tiu.AddBuff(new LureHaloBuff(this, distDetBuff.value,
                distAtkBuff.value,
                distPenetrationBuff.value));
            }
            if(distRateBuff.value != 99999f)
            {
                bool bad = tiu.AddBuff(new LureSniperBuff(this,
                distRateBuff.value,
                distMinBuff.value,
                distMaxBuff.value));
            }
            if(attackReductionBuff.value > 0f)
            {
                bool bad = tiu.AddBuff(new DawnNovaBuff(this));
            }
            if(gravity.value > 0f)
            {
                bool bad = tiu.AddBuff(new MagneticAttractionBuff(this,
                gravity.value,
                destAlignmentRadius.value));
            }
            // The RunRunRun speed-up is the one buff here chosen by the battle area rather than by
            // a field. It is the same check that Tick_AI_Weapon_DistanceBreak makes each frame.
            if(IsExistRunRunRunEvent())
            {
                bool bad = tiu.AddBuff(new RunRunRunSpdUpBuff(this, 15, 35));
            }
            if(au_attackDecreaseBuff_defenceDecreaseBuff.value > 0f)
            {
               bool bad = tiu.AddBuff(new KokoroFieldBuff(this,
               au_staminaIncreaseBuff.value,
               au_controlDecreaseBuff.value,
               au_attackDecreaseBuff_defenceDecreaseBuff.value));
            }
            if(au_balanceStaminaTime.value > 0f)
            {
                tiu.AddBuff(new ZettaiKingBuff(this,
                au_attackIncreaseBuff.value,
                au_balanceStaminaTime.value,
                au_defenceDecreaseBuff.value, 60));
            }
            if(au_staminaAmountBuffRatio.value > 0f)
            {
                bool bad = tiu.AddBuff(new SecondEternalEngineBuff(this,
                au_hpPerSecondRecoverLimit.value,
                au_staminaAmountBuffRatio.value,
                shapeChangingMagicCrowdBoost.value));
            }
            if(comboCountRecoverHpRatio.value > 0f)
            {
                bool bad = tiu.AddBuff(new MedicRatioBuff(this,
                au_attackIntervalBuffRatio.value,
                comboCountRecoverHpRatio.value));
            }
            if(playerBuff_1_0.value > 0)
            {
                tiu.AddBuff(new ZeroOneBuff(this));
            }
            if(playerBuff_SakuraEffect.value > 0)
            {
                bool bad = tiu.AddBuff(new SakuraEffectBuff(this));
            }
            if(playerBuff_CrossEffect.value > 0)
            {
                bool bad = tiu.AddBuff(new CrossEffectBuff(this));
            }
            if(MonoBasicLevel.levelManager.GetSanManager() != null)
            {
                float num_2 = MonoBasicLevel.levelManager.GetSanManager().GetSan();
            }
        }

        /// <summary>
        /// Sets flag 1 and sends the trigger under skill 0. SendTriggerEvent never turns skill 0
        /// into a push-back, even though the kinds hold 1.
        /// </summary>
        public void ResetTriggerState()
        {
            mPushBackStateFlag = 1;
            SendTriggerEvent(0, new int[1]
            {
                1
            });
        }

        /// <summary>
        /// The dead player's step, once a frame (Tick): once a second it fails the level
        /// at the death limit and otherwise offers the save-me dialog (state 3); a revive counts down.
        /// </summary>
        public void TickDeath()
        {
            if(IsDead())
            {
                // In a versus level, a death calls arox at once, with true for one camp value and
                // false for the other. Any other camp throws InvalidStateException, so a versus
                // player must carry one of those two camps.
                if(MonoBasicLevel.levelManager.IsVersusLevel())
                {
                    switch(GetCamp())
                    {
                        case 1073742336:
                            MonoBasicLevel.levelManager.arox(true);
                            break;
                        case 1073742080:
                            MonoBasicLevel.levelManager.arox(false);
                            break;
                        default:
                            throw new MoleExceptions.InvalidStateException();
                    }
                }
                else
                {
                    // The death check runs only while no revive is pending, aroo() reports no wait
                    // and the level has not ended. While it runs, mDeadCheckTimer counts down and
                    // fires once a second, and the first firing comes one second after counting
                    // starts.
                    if(!mRebornWaiting)
                    {
                        if(!IsWaitingRevive())
                        {
                            if(!MonoBasicLevel.levelManager.IsLevelEnded() && mDeadCheckTimer > 0f)
                            {
                                mDeadCheckTimer -= Time.deltaTime;
                                if(mDeadCheckTimer <= 0f)
                                {
                                    int levelId = MonoBasicLevel.levelManager.LevelId();
                                    // Levels 100, 300 and 310 have a limit on apod(): 3 for level
                                    // 100, and WorldBossGeneralLogicData.MAX_DEAD_COUNT for the
                                    // other two. At or past the limit, ahak(false) is called;
                                    // under the limit, or on any other level, ahbc() is called. On
                                    // level 100, apod() at 2 calls ahbc() and apod() at 3 calls
                                    // ahak(false).
                                    if(levelId == 100 && apod() >= 3 ||
                                        (levelId == 300 && apod() >= WorldBossGeneralLogicData.MAX_DEAD_COUNT ||
                                        levelId == 310 && apod() >= WorldBossGeneralLogicData.MAX_DEAD_COUNT))
                                    {
                                        MonoBasicLevel.levelManager.ahak(false);
                                    }
                                    else
                                    {
                                        MonoBasicLevel.levelManager.ahbc();
                                    }
                                    // Resetting to one second makes the same call repeat every
                                    // second while the player stays dead and nothing else changes.
                                    mDeadCheckTimer = 1f;
                                }
                            }
                        }
                    }
                    // The revive countdown runs apart from the death check, and both of its steps
                    // need txl. On the first frame at or below 0.5 s, the revive skill is cast if
                    // it is not already reviving. On the frame the countdown reaches 0 or below,
                    // the skill ends, the wait clears and Reborn runs.
                    if(mRebornWaiting && mRebornCountDown > 0d)
                    {
                        mRebornCountDown -= Time.deltaTime;
                        if(mRebornCountDown <= 0.5f && txl != null && !txl.IsReviving())
                        {
                            txl.Cast();
                        }
                        if(mRebornCountDown <= 0d && txl != null)
                        {
                            txl.EndRevive();
                            mRebornWaiting = false;
                            Reborn();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The paused branch returns early, so no timer, effect or position clamp below moves while
        /// the level is paused. After the unpause checks, everything runs in a fixed order. Death
        /// comes first, so a revive can happen before the health and sanity steps of the same
        /// frame.
        /// </summary>
        public virtual void Tick()
        {
            // The four attached effects are mirrored to the facing: local x is -10 when facing
            // right and 10 when facing left. This runs before the pause check, so it holds while
            // paused as well.
            if(twm != null)
            {
                TransformExtension.SetLocalPosX(twm.transform, !IsFaceRight() ? 10 : -10);
            }
            if(tww != null)
            {
                TransformExtension.SetLocalPosX(tww.transform, !IsFaceRight() ? 10 : -10);
            }
            if(twz != null)
            {
                TransformExtension.SetLocalPosX(twz.transform, !IsFaceRight() ? 10 : -10);
            }
            if(txc != null)
            {
                TransformExtension.SetLocalPosX(txc.transform, !IsFaceRight() ? 10 : -10);
            }
            if(MonoBasicLevel.levelManager.IsPaused())
            {
                // While paused, the tir call still runs every frame. tiv.ugn is called only when
                // appz is false and no dialog is open. tiu is paused once, guarded by its own
                // IsPaused.
                tir.__nc555eab45d08845ae9f10d45();
                if(!tiv.appz())
                {
                    if(!MonoBasicLevel.levelManager.IsInDialog())
                    {
                        tiv.ugn();
                    }
                }
                if(!tiu.IsPaused())
                {
                    tiu.Pause();
                }
                return;
            }

            // On an unpaused frame, these undo the paused branch: tiv.ugr runs when appz holds,
            // and tiu.Resume runs when tiu is paused.
            if(tiv.appz())
            {
                tiv.ugr();
            }
            if(tiu.IsPaused())
            {
                tiu.Resume();
            }
            TickDeath();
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
            TickTalents();
            TickDebuffs();
            // Once the level has ended, txh.kji(1) is called every frame before txh.Update.
            if(MonoBasicLevel.levelManager.IsLevelEnded())
            {
                txh.kji(1);
            }
            txh.Update();
            tiv.ugj();
            TickInvincible();
            tir.__nc555eab45d08845ae9f10d45();
            AdjustSubPlayersPosition();
            PickUpItems();
            tiu.Update();
            if(txj != null)
            {
                txj.Update();
            }
            if(txo != null)
            {
                txo.Update();
            }
            if(m_PushBackPossiveSkill != null)
            {
                m_PushBackPossiveSkill.Update();
            }
            if(txq != null)
            {
                txq.update();
            }
            if(txm != null)
            {
                txm.Update();
            }
            // The guard skill is updated first. Outside boss levels it is then dropped as soon as
            // it is not casting. RemoveGuardSkill nulls txm, so the checks later in the frame skip
            // it.
            if(txm != null)
            {
                if(!IsBossLevel() && !txm.IsCasting())
                {
                    RemoveGuardSkill();
                }
            }
            if(txi != null)
            {
                txi.Update();
            }
            if(txl != null)
            {
                txl.Update();
            }
            if(txn != null)
            {
                txn.Update();
            }
            if(txk != null)
            {
                txk.Update();
            }
            if(txp != null)
            {
                txp.Update();
            }
            // The three skill timers count down only while their attribute is positive and the
            // timer is above 0. A timer can end slightly below 0, which stops the count: 0.01 s
            // left and a 0.016 s frame leave -0.006.
            if(healSkillAttr.value > 0f && healSkillTimer > 0f)
            {
                healSkillTimer -= Time.deltaTime;
            }
            // survivalTime counts seconds while it is non-negative. Once it passes 99 it is set to
            // -1, and the >= 0 check then holds it there until it is written again. For example,
            // 98.99 plus 0.02 gives 99.01, which becomes -1.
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
            // Sanity above highSanityThreshold removes buff 2 from tiu when it is present.
            if(GetSanity() > highSanityThreshold.value)
            {
                if(tiu.HasBuff(2))
                {
                    tiu.RemoveBuff(2);
                }
            }
            // While sanity is below lowSanityThreshold, lowSanityTimer adds up frame times. Once
            // the timer passes lowSanityInterval and the player is alive, it resets and grants
            // lowSanityInvincibleTime of invincibility, keeping any longer time already left. With
            // an interval of 5 s, this fires about every 5 s of low sanity.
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
            // Y is derived from z through LevelConstants.ZHUAN_HUAN every frame. ClampPosition
            // below sets Y again from the clamped z.
            TransformExtension.SetPosY(trans, trans.position.z * LevelConstants.ZHUAN_HUAN);
            // mHitThisFrame is cleared once a frame, here, so it reports only hits between this
            // point and the same point of the next frame.
            mHitThisFrame = false;
            // CheckNearDeath only ever sets IsNearDeath, so once the flag is set the check is
            // skipped.
            if(!IsNearDeath)
            {
                CheckNearDeath();
            }
            ClampPosition();
            // walkSpdRevise returns to 1 at the end of every frame, so a change to it lasts only
            // until this point.
            ResetWalkSpeed();
            // Removes null entries from tzx in place. Stepping i back after RemoveAt re-reads the
            // index the next entry moved into. For [a, null, null, b], the two nulls at index 1
            // are removed one after the other, and a and b remain.
            for(int i = 0; i < tzx.Count; i++)
            {
                if(tzx[i] == null)
                {
                    tzx.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// GetSType maps the fist state pwf to lastSubType and any other state to its own slot.
        /// From the fist this returns to the split state it took over from, and from a split state
        /// it re-enters that same state. The old state's exit calls run before tir changes, and the
        /// UI icon follows the new state's weapon.
        /// </summary>
        public void SwitchToSplitPlayer()
        {
            Vector3 position = trans.position;
            bool flip = IsFaceRight();
            tir.__nb9962538acb6bacba419740c();
            tir.__n4378cb6f11e6e49c92102e83();
            tir = tis[GetSType(tir)];
            tir.Enter(position, flip);
            tir.Activate();
            RoleChangeUIIconSet(tir.GetWeaponId());
            tiv.ugx();
        }

        /// <summary>
        /// Hands control to the fist state pwf. The stored lastSubType is what SwitchToSplitPlayer
        /// and SwitchRoleByInput later read for the fist. Unlike the other switches, this one does
        /// not update the role UI icon.
        /// </summary>
        public void SwitchToMainPlayer()
        {
            Vector3 position = trans.position;
            bool flip = IsFaceRight();
            tir.__nb9962538acb6bacba419740c();
            tir.__n4378cb6f11e6e49c92102e83();
            // pwf is expected to be a PlayerWithFist. The last sub-type and the HP are
            // handed over before the switch.
            PlayerWithFist handPlayer = pwf as PlayerWithFist;
            // The slot is read while tir is still the split state in hand.
            int id_sType = tir.apnc();
            lastSubType = id_sType;
            PlayerWithFist handPlayer2 = pwf as PlayerWithFist;
            // Both values are truncated to int, so a current health of 57.8 is written back as 57.
            int hp = (int)tio.GetCurrent();
            int maxHp = (int)tio.acpq();
            SyncHp(hp, maxHp);
            tir = pwf;
            tir.Enter(position, flip);
            tir.Activate();
            tiv.ugx();
        }

        /// <summary>
        /// Sets IsNearDeath when pData_RiddenwildPlayer is from 2 to 4 and current health is under
        /// a quarter of the maximum. With a maximum of 400, 99 sets it and 100 does not. Outside 2
        /// to 4, nothing happens.
        /// </summary>
        private void CheckNearDeath()
        {
            if(pData_RiddenwildPlayer.value <= 4)
            {
                if(pData_RiddenwildPlayer.value >= 2)
                {
                    bool flag = true;
                    for(int i = 0; i < 3; i++)
                    {
                        if(tio.GetCurrent() >= tio.acpq() * 0.25)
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

        /// <summary>
        /// X is clamped only outside boss levels. It goes to the battle area when both its bounds
        /// are non-negative. When a bound is negative, it goes to the walk range, except for a dead
        /// player or level 500. With no battle area, it goes to the level's own min and max X. Z is
        /// clamped in every case, and Y is then set from z.
        /// </summary>
        protected void ClampPosition()
        {
            if(!IsBossLevel())
            {
                if(IsInBattleArea())
                {
                    // With bounds 0 and 20, x at -3 becomes 0 and x at 25 becomes 20. Either bound
                    // below 0 sends the clamp to the walk range instead.
                    if(MonoBasicLevel.levelManager.GetBattleArea().GetMinX() >= 0 &&
                        MonoBasicLevel.levelManager.GetBattleArea().GetMaxX() >= 0 &&
                        !IsBossLevel())
                    {
                        Vector3 a = trans.position;
                        if(a.x < MonoBasicLevel.levelManager.GetBattleArea().GetMinX())
                        {
                            TransformExtension.SetPosX(trans, MonoBasicLevel.levelManager.GetBattleArea().GetMinX());
                        }
                        else
                        {
                            Vector3 a2 = trans.position;
                            if(a2.x > MonoBasicLevel.levelManager.GetBattleArea().GetMaxX())
                            {
                                TransformExtension.SetPosX(trans, MonoBasicLevel.levelManager.GetBattleArea().GetMaxX());
                            }
                        }
                    }
                    else if(!IsDead() && MonoBasicLevel.levelManager.LevelId() != 500)
                    {
                        // The walk range for the current position is used with its minimum in x
                        // and its maximum in y.
                        Vector2 vector = MonoBasicLevel.levelManager.GetWalkRangeX(trans.position);
                        Vector3 a3 = trans.position;
                        if(a3.x < vector.x)
                        {
                            TransformExtension.SetPosX(trans, vector.x);
                        }
                        else
                        {
                            Vector3 a4 = trans.position;
                            if(a4.x > vector.y)
                            {
                                TransformExtension.SetPosX(trans, vector.y);
                            }
                        }
                    }
                }
                else
                {
                    Vector3 a5 = trans.position;
                    if(a5.x < MonoBasicLevel.levelManager.GetMinX())
                    {
                        TransformExtension.SetPosX(trans, MonoBasicLevel.levelManager.GetMinX());
                    }
                    else
                    {
                        Vector3 a6 = trans.position;
                        if(a6.x > MonoBasicLevel.levelManager.GetMaxX())
                        {
                            TransformExtension.SetPosX(trans, MonoBasicLevel.levelManager.GetMaxX());
                        }
                    }
                }
            }
            // Z clamping runs in every level, boss levels included.
            Vector3 a7 = trans.position;
            if(a7.z < MonoBasicLevel.levelManager.GetMinZ())
            {
                TransformExtension.SetPosZ(trans, MonoBasicLevel.levelManager.GetMinZ());
            }
            else
            {
                Vector3 a8 = trans.position;
                if(a8.z > MonoBasicLevel.levelManager.GetMaxZ())
                {
                    TransformExtension.SetPosZ(trans, MonoBasicLevel.levelManager.GetMaxZ());
                }
            }
            TransformExtension.SetPosY(trans, trans.position.z * LevelConstants.ZHUAN_HUAN);
        }

        /// <summary>
        /// Does nothing for a dead player or while appo() holds. Each of the three controller
        /// slots, asked as 1 to 3, that reports 2 switches to that slot's state if it is not the
        /// one in hand. The loop does not stop after a switch, so when slots 1 and 3 both report 2
        /// in one frame, the player switches twice and ends on slot 3's state.
        /// </summary>
        void SwitchRoleByInput()
        {
            if(IsDead() || appo())
            {
                return;
            }
            IController controller = apnz();
            for(int i = 0; i < 3; i++)
            {
                if(controller.__nbd4fc42a21f1f860a1030e6e(i + 1) == 2)
                {
                    // Compares states through GetSType, which maps the fist to lastSubType.
                    // Pressing the slot the fist took over from while the fist is in hand
                    // therefore does nothing.
                    if(tis[GetSType(tir)] != tis[i])
                    {
                        Vector3 position = trans.position;
                        bool flip = IsFaceRight();
                        tir.__nb9962538acb6bacba419740c();
                        tir.__n4378cb6f11e6e49c92102e83();
                        tir = tis[i];
                        tir.Enter(position, flip);
                        tir.Activate();
                        RoleChangeUIIconSet(tir.GetWeaponId());
                        tiv.ugx();
                    }
                }
            }
        }

        /// <summary>
        /// Calls CheckTargetPosAdjust on each of the first three states other than the one in hand,
        /// so tis needs at least three entries. With the fist in hand, all three are checked. A
        /// dead player skips the step.
        /// </summary>
        public void AdjustSubPlayersPosition()
        {
            if(IsDead())
            {
                return;
            }
            for(int i = 0; i < 3; i++)
            {
                if(tir != tis[i])
                {
                    CheckTargetPosAdjust(tis[i]);
                }
            }
        }

        /// <summary>
        /// The UI update takes roleId, the weapon infoId, go and the costume in use.
        /// </summary>
        private void RoleChangeUIIconSet(int infoId)
        {
            RoleUVGeneralLogic.UpdateWeaponUV(roleId, infoId, go, usingCostumeId);
        }

        /// <summary>
        /// Makes two collision queries a frame, each asking CollisionManager.GetRange for one
        /// object kind. In the first, each good is marked as picked up before its static object id
        /// picks the effect. In the second, only consumable items get the player passed to
        /// OnCollision.
        /// </summary>
        void PickUpItems()
        {
            if(IsDead())
            {
                return;
            }
            int[] list = new int[1]
            {
                270532608
            };
            List<ICollision> range = CollisionManager.GetRange(this, list, 1);
            for (int i = 0; i < range.Count; i++)
            {
                BaseGood baseGood = range[i] as BaseGood;
                // A good taken this frame by a player ticked before this one stays active until the
                // frame's end; it is taken only once, as the pet takes one only while not yet taken.
                if (baseGood.__nab897fbdedfa502b2d839b6a())
                    continue;
                baseGood.OnPickedUp(this);
                // Several ids share an effect, as the stacked cases show, and most cases also
                // start a flash with tij.aozw(2) or tik.aozw(2). An id missing from the list
                // throws InvalidStateException, so every good the first query returns must have a
                // case here.
                switch (baseGood.GetStaticObjectId())
                {
                    case 270598400:
                        tij.aozw(2);
                        // uca takes two numbers. This case passes 10 and 15, while the two-id case
                        // below and the weapon sanity step pass 5 and 10.
                        uca(10, 15);
                        break;
                    case 270663936:
                    case 270926080:
                    case 270926336:
                    case 270926592:
                        tij.aozw(2);
                        ucc();
                        break;
                    case 270729472:
                    case 270992128:
                    case 270992384:
                    case 270992640:
                    case 270992896:
                        tij.aozw(2);
                        break;
                    case 270795008:
                        tik.aozw(2);
                        uby();
                        break;
                    case 270860544:
                    case 270860800:
                        // OnShieldPickup starts the tij flash itself, so this case adds no aozw
                        // call of its own.
                        OnShieldPickup();
                        break;
                    case 270991616:
                    case 270991872:
                        tij.aozw(2);
                        uca(5, 10);
                        break;
                    case 271057152:
                        tik.aozw(2);
                        break;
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
                if (baseItem.IsConsumable())
                {
                    baseItem.OnCollision(this);
                }
            }
        }

        /// <summary>
        /// Calls tij.aozw(2), tiv.ugw() and ubz() in that order. PickUpItems reaches it for two
        /// good ids, and being public, it can be called from elsewhere too.
        /// </summary>
        public void OnShieldPickup()
        {
            tij.aozw(2);
            tiv.ugw();
            ubz();
        }

        /// <summary>
        /// Sets the health to howMuchAdd by adding the difference from the current value: at 80,
        /// 120 adds 40 and 50 takes 30. The fraction of the current health is dropped first, so at
        /// 80.6 a request for 80 changes nothing.
        /// </summary>
        public void SetSplitPlayerHp(int id, int howMuchAdd)
        {
            BasePlayerState basePlayerState = tis[id];
            ChangeHP(howMuchAdd - (int)tio.GetCurrent());
        }

        /// <summary>
        /// Runs the five flashers' per-frame calls, then the three timed effects, then
        /// TickPlayerFXMeter. two, twy and txb are countdowns that run only while their effect
        /// exists and the countdown is positive.
        /// </summary>
        private void Tick_Effect()
        {
            til.mo();
            tij.mo();
            tik.mo();
            tim.mo();
            tin.mo();
            // The twm emission decays one step each interval. When two runs out, it is reset to 1,
            // minEmission drops by one and maxEmission follows, and the next interval is 1 /
            // minEmission. Starting at 3 with 1/3 s left, it drops to 2 with a 0.5 s wait. At 0 it
            // stays at 0, and two restarts at 1 each second.
            if(twm != null && two > 0d)
            {
                two -= Time.deltaTime;
                if(two <= 0)
                {
                    two = 1;
                    if(twn != null)
                    {
                        if(twn.minEmission > 0)
                        {
                            twn.minEmission -= 1;
                            twn.maxEmission = twn.minEmission;
                            two /= twn.minEmission;
                        }
                    }
                }
            }
            // twy and txb count down to 0 and then stop the emission of twx and txa. Once at 0,
            // they stop counting until set again.
            if(tww != null && twy > 0d)
            {
                twy -= Time.deltaTime;
                if(twy <= 0)
                {
                    twy = 0;
                    if(twx != null)
                    {
                        if(twx.emit)
                        {
                            twx.emit = false;
                        }
                    }
                }
            }
            if(twz != null && txb > 0d)
            {
                txb -= Time.deltaTime;
                if(txb <= 0)
                {
                    txb = 0;
                    if(txa != null)
                    {
                        if(txa.emit)
                        {
                            txa.emit = false;
                        }
                    }
                }
            }
            TickPlayerFXMeter();
        }

        /// <summary>
        /// Does nothing here, and being virtual, a derived class can override it.
        /// </summary>
        protected virtual void TickPlayerFXMeter()
        {
        }

        /// <summary>
        /// The gain is hitSanityGain plus the weapon bonus plus nearHitSanityGain for near attacks,
        /// scaled by 1 - sanityGainReduction and then by offsetY. Gains of 2, 1 and 1 on a near hit
        /// with a reduction of 0.25 and offsetY 1.5 give 4 × 0.75 = 3, then 4.5, truncated to 4. A
        /// dead player, a gain at or below 0 or an offsetY at or below 0 gives nothing.
        /// </summary>
        public void OnHitGainSanity(float offsetY, AttackData.AttackRange abt)
        {
            if (wasHit)
            {
                return;
            }
            float num = hitSanityGain.value + GetHitSanityBonus(tir) + ((abt != AttackData.AttackRange.Near) ? 0f : nearHitSanityGain.value);
            float num2 = num * (1f - sanityGainReduction.value);
            if (num2 > 0 && offsetY > 0)
            {
                if (!IsDead())
                {
                    // The emission rises before the amount is truncated, so a gain under 1 still
                    // raises the flash even though DropSanity then gives nothing.
                    if (twn != null)
                    {
                        twn.minEmission = Mathf.Min(10f, twn.minEmission + 1f);
                        twn.maxEmission = twn.minEmission;
                        two = 1f / twn.minEmission;
                    }
                    int num3 = ToSanityAmount(offsetY * num2);
                    DropSanity(num3, trans.position);
                }
            }
        }

        /// <summary>
        /// Called each frame through TickWeapon. While the weapon's extra sanity is positive and
        /// the player is alive, it raises the flash, heals sanity by the full value and calls
        /// uca(5, 10) on every such frame. Unlike OnHitGainSanity, it does not truncate the value.
        /// </summary>
        public void Tick_AbilityActivate_AddSanityPercentToWeapon()
        {
            float num = GetExtraSanityWhenAttack(tir);
            if (num > 0)
            {
                if (!IsDead())
                {
                    if (twn != null)
                    {
                        twn.minEmission = Mathf.Min(10f, twn.minEmission + 1f);
                        twn.maxEmission = twn.minEmission;
                        two = 1f / twn.minEmission;
                    }
                    __n0bc113ed7cda3d8c3e1f05e8(num);
                    uca(5, 10);
                }
            }
        }

        /// <summary>
        /// Called each frame through TickSanity. The morale chance is rolled once a frame with
        /// probability mReflectHeal × mMomentumUP: 0.5 and 0.2 give about one frame in ten. Both
        /// invincibility sources call ReviseInvincibleV2 with keepLonger on every frame their value
        /// is positive, before TickInvincible runs, so the player stays invincible while the value
        /// is above one frame's time.
        /// </summary>
        public void Tick_AbilityActivate_AddSanityPercentToGearAndStatus()
        {
            if (IsDead())
            {
                return;
            }
            if (UnityEngine.Random.value < mReflectHeal.value * mMomentumUP.value)
            {
                if (bonusCountFreeMorale.value > 0)
                {
                    if (twn != null)
                    {
                        twn.minEmission = Mathf.Min(10f, twn.minEmission + 1f);
                        twn.maxEmission = twn.minEmission;
                        two = 1f / twn.minEmission;
                    }
                    int num = ToSanityAmount(bonusCountFreeMorale.value);
                    DropSanity(num, trans.position);
                }
            }
            if (pDataEventPlayerRevisemaxHpInvincible.value > 0f)
            {
                // The hp and atk values are summed into one time, so 2 and 1 give 3 s. uby() is
                // called with each grant.
                ReviseInvincibleV2(pDataEventPlayerRevisemaxHpInvincible.value + pDataEventPlayerRevisemaxAtkInvincible.value, true);
                uby();
            }
            if (pDataEventPlayerRevisemaxHostageSkillInvincible.value > 0f)
            {
                ReviseInvincibleV2(pDataEventPlayerRevisemaxHostageSkillInvincible.value, true);
                uby();
            }
        }

        // What this piece keeps of its own. The state it shares with the built pieces is named as
        // they name it (trans, tir, tis, pwf, tiu, tiv, the flashers tij..tin, the effects
        // twm..txd, the passive skills txi..txq); the values below are held only here and start
        // at their neutral value, as the comments above read them (99999 is "unset", 1 is the
        // neutral ratio).

        // The pass-time defence ratios, one a stage of the level's running time.
        private SafeFloat defenceRatio_AI_Passed1_10S = new SafeFloat(0f);
        private SafeFloat defenceRatio_AI_Passed11_15S = new SafeFloat(0f);
        private SafeFloat defenceRatio_AI_Passed16_20S = new SafeFloat(0f);
        private SafeFloat defenceRatio_AI_Passed21_30S = new SafeFloat(0f);
        private SafeFloat defenceRatio_AI_Passed31_40S = new SafeFloat(0f);
        private SafeFloat defenceRatio_AI_Passed41_50S = new SafeFloat(0f);
        private SafeFloat defenceRatio_AI_Passed51_60S = new SafeFloat(0f);
        private SafeFloat defenceRatio_AI_Passed61_Plus = new SafeFloat(0f);

        // The guild skill (its row in the guild skill table, 0 for none), its level, and the
        // bonuses it gives.
        private SafeInt defenceAttr_AI_Guild = new SafeInt(0);
        private SafeInt max_LVArrLength = new SafeInt(1);
        private SafeFloat moveBonus = new SafeFloat(0f);
        private SafeFloat controlDecreaseBonus = new SafeFloat(0f);
        private SafeFloat atkPowerScoreRatio = new SafeFloat(0f);
        private SafeFloat atkBonus = new SafeFloat(0f);
        private SafeFloat bigShieldOriDefaultValue_2 = new SafeFloat(0f);
        private SafeFloat bd1_gold = new SafeFloat(0f);
        private SafeFloat pickRangeBonus = new SafeFloat(0f);
        /// <summary>
        /// Holds whole picks: the guild step truncates the table value before adding it, and level
        /// 500 resets the count to 0.
        /// </summary>
        private SafeInt pickCountBonus = new SafeInt(0);

        // The VIP bonus: true reads the level's VIP level instead of the account's.
        private bool randomBreakDown;
        private SafeFloat override_SlimeAmmoLevel = new SafeFloat(0f);
        /// <summary>
        /// Raised by one for each pistol state that SpawnPlayerState_Internal builds.
        /// </summary>
        private SafeInt BigShieldSizeValue = new SafeInt(0);

        // The values the revive turns into buffs.
        private SafeFloat sanityRegainRatio = new SafeFloat(0f);
        private SafeFloat relativeFilterRequest = new SafeFloat(0f);
        private SafeFloat ammoBuffRatio = new SafeFloat(0f);
        private SafeFloat bookmarkId = new SafeFloat(0f);
        private SafeFloat explosiveExplosionCountBuff = new SafeFloat(1f);
        private SafeFloat staminaRegenAmount = new SafeFloat(99999f);
        private SafeFloat staminaRegenTime = new SafeFloat(0f);
        private SafeFloat staminaRegainReductionBonus = new SafeFloat(0f);
        private SafeFloat staminaRegenRate = new SafeFloat(99999f);
        private SafeInt staminaAmountCommon = new SafeInt(0);
        private SafeFloat shapeChangingDifference = new SafeFloat(0f);
        private SafeFloat gForceDuration = new SafeFloat(0f);
        private SafeFloat gForceRecast = new SafeFloat(0f);
        private SafeFloat debuffFreezeValue_EnviremontEvent = new SafeFloat(0f);
        private SafeFloat sanityAddPerSecond = new SafeFloat(0f);
        private SafeInt playerBuff_LiveMusic = new SafeInt(0);
        private SafeInt playerBuff_ChristmasSnow = new SafeInt(0);
        private SafeInt playerBuff_Halloween_Pumpkin = new SafeInt(0);
        private SafeInt playerBuff_Sheep = new SafeInt(0);
        private SafeInt playerBuff_1_0 = new SafeInt(0);
        private SafeInt playerBuff_SakuraEffect = new SafeInt(0);
        private SafeInt playerBuff_CrossEffect = new SafeInt(0);
        private SafeFloat dispAttackBuff = new SafeFloat(99999f);
        private SafeFloat dispDetectionBuff = new SafeFloat(0f);
        private SafeFloat dispCriticalBuff = new SafeFloat(0f);
        private SafeFloat distDetBuff = new SafeFloat(99999f);
        private SafeFloat distAtkBuff = new SafeFloat(0f);
        private SafeFloat distPenetrationBuff = new SafeFloat(0f);
        private SafeFloat distRateBuff = new SafeFloat(99999f);
        private SafeFloat distMinBuff = new SafeFloat(0f);
        private SafeFloat distMaxBuff = new SafeFloat(0f);
        private SafeFloat attackReductionBuff = new SafeFloat(0f);
        private SafeFloat gravity = new SafeFloat(0f);
        private SafeFloat destAlignmentRadius = new SafeFloat(0f);
        private SafeFloat au_attackDecreaseBuff_defenceDecreaseBuff = new SafeFloat(0f);
        private SafeFloat au_staminaIncreaseBuff = new SafeFloat(0f);
        private SafeFloat au_controlDecreaseBuff = new SafeFloat(0f);
        private SafeFloat au_balanceStaminaTime = new SafeFloat(0f);
        private SafeFloat au_attackIncreaseBuff = new SafeFloat(0f);
        private SafeFloat au_defenceDecreaseBuff = new SafeFloat(0f);
        private SafeFloat au_staminaAmountBuffRatio = new SafeFloat(0f);
        private SafeFloat au_hpPerSecondRecoverLimit = new SafeFloat(0f);
        private SafeFloat shapeChangingMagicCrowdBoost = new SafeFloat(0f);
        private SafeFloat comboCountRecoverHpRatio = new SafeFloat(0f);
        private SafeFloat au_attackIntervalBuffRatio = new SafeFloat(0f);

        // Revive and death.
        private bool bl_everRebornFlag;
        private int mcfReborn_times;
        /// <summary>
        /// Holds the effect that Reborn last played.
        /// </summary>
        private ShadowParticle mRebornEffect;
        /// <summary>
        /// The wait flag and the seconds left on the countdown TickDeath runs. While the flag is
        /// set, the death check is skipped.
        /// </summary>
        private bool mRebornWaiting;
        private float mRebornCountDown;
        /// <summary>
        /// Counts down to the next death check. It starts at 1 and returns to 1 after each check,
        /// which gives the one-second spacing.
        /// </summary>
        private float mDeadCheckTimer = 1f;

        // The per-frame timers and the sanity rules of Tick.
        private SafeFloat healSkillAttr = new SafeFloat(0f);
        private float healSkillTimer;
        private SafeFloat survivalTime = new SafeFloat(0f);
        private SafeFloat counterSkillAttr = new SafeFloat(0f);
        private float counterSkillTimer;
        private SafeFloat dodgeSkillAttr = new SafeFloat(0f);
        private float dodgeSkillTimer;
        // Placeholder value: the highest sanity there is, so the high-sanity rule stays off until
        // a threshold is set.
        private SafeFloat highSanityThreshold = new SafeFloat(SanManager.MaxSan);
        private SafeFloat lowSanityThreshold = new SafeFloat(0f);
        private float lowSanityTimer;
        private SafeFloat lowSanityInterval = new SafeFloat(0f);
        private SafeFloat lowSanityInvincibleTime = new SafeFloat(0f);
        private bool mHitThisFrame;
        /// <summary>
        /// Set by CheckNearDeath, after which Tick stops calling the check.
        /// </summary>
        private bool IsNearDeath;
        private SafeInt pData_RiddenwildPlayer = new SafeInt(0);
        /// <summary>
        /// ResetWalkSpeed sets it back to 1 at the end of every Tick.
        /// </summary>
        private float walkSpdRevise = 1f;
        /// <summary>
        /// CanBreakShield holds at 0 or below, and BreakShieldPercent moves the value by one per
        /// call.
        /// </summary>
        private int breakShieldCountDown;
        private bool lightVocal;
        /// <summary>
        /// Set to 4 by ActivingPushBackSkillV2 and to 1 by ResetTriggerState.
        /// </summary>
        private int mPushBackStateFlag;

        // The sanity a hit and the gear give.
        private bool wasHit;
        private SafeFloat hitSanityGain = new SafeFloat(0f);
        private SafeFloat nearHitSanityGain = new SafeFloat(0f);
        private SafeFloat sanityGainReduction = new SafeFloat(0f);
        private SafeFloat weaponHitSanityBonus = new SafeFloat(0f);
        private SafeFloat weaponExtraSanityWhenAttack = new SafeFloat(0f);
        private SafeFloat mReflectHeal = new SafeFloat(0f);
        private SafeFloat mMomentumUP = new SafeFloat(0f);
        private SafeFloat bonusCountFreeMorale = new SafeFloat(0f);
        private SafeFloat pDataEventPlayerRevisemaxHpInvincible = new SafeFloat(0f);
        private SafeFloat pDataEventPlayerRevisemaxAtkInvincible = new SafeFloat(0f);
        private SafeFloat pDataEventPlayerRevisemaxHostageSkillInvincible = new SafeFloat(0f);

        // The split player the fist last stood in for, and the timed invincibility.
        private int lastSubType;
        /// <summary>
        /// The seconds of invincibility left. TickInvincible counts it down and turns invincibility
        /// off at 0.
        /// </summary>
        private float invincibleTimer;

        // The trigger state the push-back skill sets: the skill that sent it and its kinds.
        private int mTriggerSkillId;
        /// <summary>
        /// Hold the last trigger that SendTriggerEvent received, including the reset with skill 0.
        /// </summary>
        private int[] mTriggerKinds;

        /// <summary>The split player slot of a state; the fist stands for the one it took over from.</summary>
        private int GetSType(BasePlayerState state)
        {
            return state == pwf ? lastSubType : state.apnc();
        }

        /// <summary>The states share the player's health: the hand-over sets it, capped at the maximum.</summary>
        private void SyncHp(int hp, int maxHp)
        {
            // A hand-over of 120 with a maximum of 100 sets 100.
            tio.SetCur(Mathf.Min(hp, maxHp));
        }

        /// <summary>Adds to (or, negative, takes from) the health the states share.</summary>
        private void ChangeHP(int amount)
        {
            // Routes by sign: 40 calls tio.Add(40), -30 calls tio.Sub(30), and 0 calls neither.
            if (amount > 0)
            {
                tio.Add(amount);
            }
            else if (amount < 0)
            {
                tio.Sub(-amount);
            }
        }

        /// <summary>A split player not in hand still checks its controller slot, as the one in hand does.</summary>
        private void CheckTargetPosAdjust(BasePlayerState state)
        {
            state.__n7bbf3d30ce40a6175e078d7e();
        }

        private float GetHitSanityBonus(BasePlayerState state)
        {
            return weaponHitSanityBonus.value;
        }

        private float GetExtraSanityWhenAttack(BasePlayerState state)
        {
            return weaponExtraSanityWhenAttack.value;
        }

        /// <summary>The level's sanity, as the level's sanity manager reads it.</summary>
        private float GetSanity()
        {
            return MonoBasicLevel.levelManager.arne().GetCurrHealth();
        }

        /// <summary>A gain of sanity in whole points; the fraction is dropped.</summary>
        private static int ToSanityAmount(float value)
        {
            // 4.9 gives 4, and -1.5 gives -1, which DropSanity ignores because it gives only
            // amounts above 0.
            return (int)value;
        }

        /// <summary>No sanity pickup is dropped in this version: the sanity goes to the player at once.</summary>
        private void DropSanity(int amount, Vector3 position)
        {
            if (amount > 0)
            {
                __n0bc113ed7cda3d8c3e1f05e8(amount);
            }
        }

        private static bool IsBossLevel()
        {
            // The boss check is a type test on the battle area, so a null area counts as not a
            // boss level, and the same holds for the RunRunRun check below.
            return MonoBasicLevel.levelManager.GetBattleArea() is LevelDesignWorldBoss;
        }

        private static bool IsExistRunRunRunEvent()
        {
            return MonoBasicLevel.levelManager.GetBattleArea() is LevelDesignRunRunRun;
        }

        /// <summary>Whether a level design bounds the fight.</summary>
        private static bool IsInBattleArea()
        {
            return MonoBasicLevel.levelManager.GetBattleArea() != null;
        }

        /// <summary>
        /// The stage of the level's running time, by the stage names of the defence ratios: 1 up to
        /// 10 s, 2 to 15 s, 3 to 20 s, 4 to 30 s, 5 to 40 s, 6 to 50 s, 7 to 60 s, 8 beyond.
        /// </summary>
        private static int GetPassTimeStage()
        {
            // The bounds are inclusive: exactly 10 s is stage 1, 10.01 s is stage 2 and 75 s is
            // stage 8.
            float seconds = MonoBasicLevel.levelManager.arne().arqe();
            float[] bounds = new float[] { 10f, 15f, 20f, 30f, 40f, 50f, 60f };
            for (int i = 0; i < bounds.Length; i++)
            {
                if (seconds <= bounds[i])
                {
                    return i + 1;
                }
            }
            return 8;
        }

        /// <summary>The hits the player has taken a second of the level's running time.</summary>
        private static float GetPassHitRatio()
        {
            LevelScorer scorer = MonoBasicLevel.levelManager.arne();
            // The divisor is at least 1, so the first second divides by 1: 3 hits at 0.4 s give 3,
            // and 30 hits at 60 s give 0.5.
            return scorer.GetNpcHitCnt() / Mathf.Max(1f, scorer.arqe());
        }

        /// <summary>Whether the revive skill's effect is still running.</summary>
        private bool CheckRebornSkillNotDone()
        {
            return txl != null && txl.IsReviving();
        }

        private bool IsWaitingRevive()
        {
            // The level manager's aroo() decides whether TickDeath waits instead of running its
            // death check.
            return MonoBasicLevel.levelManager.aroo();
        }

        private void RemoveGuardSkill()
        {
            // Remove runs before the field is nulled, so Tick's later null checks skip the skill
            // in the same frame.
            txm.Remove();
            txm = null;
        }

        /// <summary>The id that stops every effect; other ids stop the skill effect alone.</summary>
        private const int ALL_FX = 999;

        /// <summary>
        /// txg is deactivated and cleared for any id, so a second call finds nothing left to stop
        /// there.
        /// </summary>
        private void DestroyFX(int id)
        {
            if (txg != null)
            {
                txg.Deactivate();
                txg = null;
            }
            if (id != ALL_FX)
            {
                return;
            }
            if (twx != null)
            {
                twx.emit = false;
            }
            if (txa != null)
            {
                txa.emit = false;
            }
            if (txd != null)
            {
                txd.emit = false;
            }
        }

        /// <summary>The master skill the push-back trigger reports: the first the player carries, or 0.</summary>
        private int GetPushBackMasterSkillID()
        {
            return tzo != null && tzo.Length > 0 ? tzo[0] : 0;
        }

        /// <summary>
        /// Sets the player's trigger state. A skill's trigger carrying kind 1 bounces the player
        /// back at once; skill 0 is the reset.
        /// </summary>
        private void SendTriggerEvent(int skillId, int[] kinds)
        {
            // Records the trigger first, so it is kept whether or not a push-back follows. With
            // tzo {12} and kinds {1}, PushBack runs; with skill 0, or with kinds that lack 1, it
            // does not.
            mTriggerSkillId = skillId;
            mTriggerKinds = kinds;
            if (skillId != 0 && System.Array.IndexOf(kinds, 1) >= 0)
            {
                PushBack();
            }
        }

        /// <summary>
        /// Makes the player invincible for the given time. With keepLonger the longer of this
        /// time and the time left stands.
        /// </summary>
        private void ReviseInvincibleV2(float time, bool keepLonger)
        {
            // With keepLonger, 0.5 s left and 2 s asked gives 2, while 3 s left and 2 s asked
            // keeps 3. Without keepLonger, the new time replaces the old. ucm(true) is called
            // whenever the result is positive, even if invincibility is already on.
            invincibleTimer = keepLonger ? Mathf.Max(invincibleTimer, time) : time;
            if (invincibleTimer > 0f)
            {
                ucm(true);
            }
        }

        private void TickInvincible()
        {
            // Counts down once a frame and turns invincibility off once, on the frame the timer
            // reaches 0, clamping it there.
            if (invincibleTimer > 0f)
            {
                invincibleTimer -= Time.deltaTime;
                if (invincibleTimer <= 0f)
                {
                    invincibleTimer = 0f;
                    ucm(false);
                }
            }
        }

        // The steps of Tick, each the written step that does it.

        /// <summary>Health regained a second; 99999 marks it unset.</summary>
        private void TickHealth()
        {
            // Healing is given per second and scaled by the frame time: 6 a second at 0.02 s
            // frames heals 0.12 a frame. It is skipped while apos() holds, when the value is
            // 99999, and when it is 0 or less.
            if (!apos() && hpHealPerSec.value != 99999f && hpHealPerSec.value > 0f)
            {
                uaz(hpHealPerSec.value * Time.deltaTime);
            }
        }

        private void TickSanity()
        {
            Tick_AbilityActivate_AddSanityPercentToGearAndStatus();
        }

        /// <summary>The weapons not in hand regain ammo too.</summary>
        private void TickAmmo()
        {
            // Every state in tis other than the one in hand gets its per-frame call, not just the
            // first three.
            for (int i = 0; i < tis.Length; i++)
            {
                if (tis[i] != tir)
                {
                    tis[i].__nf904fc98684571dae80b719e();
                }
            }
        }

        /// <summary>The recovery from a hit's knockback.</summary>
        private void TickStamina()
        {
            ubs();
        }

        /// <summary>While the holy shield holds, its flash keeps running.</summary>
        private void TickShield()
        {
            // The flash starts with tim.aozw(1) only when tim.aozx() is false, so it is not
            // restarted every frame while it runs.
            if (appx() && !tim.aozx())
            {
                tim.aozw(1);
            }
        }

        /// <summary>An AI player works its weapon through its controller; the weapon's sanity gain follows.</summary>
        private void TickWeapon()
        {
            // Only a controller of type EnemyPlayerController is updated, and not while apos()
            // holds. The weapon's sanity step runs for every player.
            EnemyPlayerController ai = txf as EnemyPlayerController;
            if (ai != null && !apos())
            {
                ai.UpdateController();
            }
            Tick_AbilityActivate_AddSanityPercentToWeapon();
        }

        private void TickCostume()
        {
            __n94190f0fcbf8b25e62422658();
        }

        private void TickPassiveSkills()
        {
            // The same pair is passed twice, so the bonus ids and levels are the player's passive
            // ids and stars.
            Tick_PassiveBonus(possiveIds, possiveStars, possiveIds, possiveStars);
        }

        private void TickGuildSkills()
        {
            Tick_Guild_Pass_BD_1();
        }

        private void TickEventBuffs()
        {
            Tick_AI_Weapon_DistanceBreak();
        }

        private void TickTalents()
        {
            Tick_VipBonus();
        }

        /// <summary>The player's skill cooldowns.</summary>
        private void TickSkill()
        {
            // Each call lowers the cooldowns by one frame's time and does not clamp them at 0.
            // Reborn and ResetSkillState call it as well, each taking one more frame off.
            float dt = Time.deltaTime;
            tqr -= dt;
            tqn -= dt;
            tsp -= dt;
        }
    }
}
