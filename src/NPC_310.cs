/*
 * Sets up an NPC built on NPC_290 and animates part of its texture by rewriting mesh UVs. The
 * constructor takes attack, defense and research values from NPC_310_Data for the current level.
 * It also sets fixed movement, rigid-body and animation distances and the animator state names,
 * then runs the parent initializer, the unique-form override and the UV setup in that order. On
 * each animation update the base update runs first, then four UV entries from index 64 are
 * rewritten: a fixed set while static, otherwise the next frame of a cycle at twenty frames per
 * second. The immobilizer and ability-ratio members return constants.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class NPC_310 : NPC_290, IImmobilizer
    {
        private Mesh npc_mesh;
        private float change_frame_cost;
        private int current_frame;

        #region Realize abstract parent method.
        /// <summary>
        /// Every value that InternalInitialize_290 may read is assigned before that call, and the
        /// unique-form adjustment and UV setup run after it.
        /// </summary>
        public NPC_310(
            GameObject prefab, int instanceID, int hp, bool isMonster, int weaponStarRank, List<int> attachedWeaponIDList, 
            List<int> buffIDList, List<int> equipmentIDList, List<int> equipmentTypeList, List<int> equipmentStarRankList, bool isStarter,
            bool isElite, int entityStaminaCompensation)
        {
            int levelID = MonoBasicLevel.levelManager.getCurrLevelID();

            entityGroupDetail = 805314048;

            raw_atk_value = NPC_310_Data.getNPC310Defense(levelID);
            raw_def_value = NPC_310_Data.getNPC310Health(levelID);

            atkRangeAheadPad = 60;

            walk_speed = 100;
            run_speed = 500f;

            attack_mode_start_delta = 450f;
            attack_mode_end_delta = 120f;

            mixingWeight_Walk = 1f;

            zConstraint_Lowerbound = 866f; 

            min_retreatmode_time = 300f;
            max_retreatmode_time = 600f;

            Research_Atk_Ceil = NPC_310_Data.getNPC310AttackValueCeil(levelID);
            Research_Atk_Floor = NPC_310_Data.getNPC310AttackValueFloor(levelID);
            Research_Def_Ceil = NPC_310_Data.getNPC310DefenseValueCeil(levelID);
            Research_Def_Floor = 1f;
            Research_Hp_Ceil = 100f;

            full_rigidbody_scale = 3.0f;
            full_rigidbody_ratio = 1.033f;
            full_rigidbody_distance = 200f;
            full_rigidbody_pad = 60f;
            only_animation_distance = 260f;
            only_animation_pad = 80f;
            rigid_rigidbody_scale = 6.0f;
            rigid_rigidbody_ratio = 1.033f;
            rigid_rigidbody_distance = 250f;
            rigid_rigidbody_pad = 60f;
            rigid_animation_distance = 500f;
            rigid_animation_pad = 60f;
            die_animation_distance = 400f;
            lod_distance_ratio = 0.8f;

            // The group detail 805314048 is passed here as well as stored in entityGroupDetail
            // above.
            InternalInitialize_290(prefab, 805314048, instanceID, hp, weaponStarRank, attachedWeaponIDList, 
                buffIDList, equipmentIDList, equipmentTypeList, equipmentStarRankList, isStarter, isElite, entityStaminaCompensation);

            // This branch runs after the parent initializer because isUniqueNPC and trueFormID are
            // read only here. The level-based attack floor is copied into the defense ceiling
            // before the floor is replaced by the unique value. The rigid-body scale of 6 then
            // gives way to the per-form aiming radius.
            if(isUniqueNPC())
            {
                Research_Def_Ceil = Research_Atk_Floor;
                Research_Atk_Floor = UniqueNPCData.getAttackValueFloor(trueFormID);
                rigid_rigidbody_scale = UniqueNPCData.aiming_radius[trueFormID];
            }
            _DeltaDelay = new float[]{0.6f,0f,2f,3.4f,3.4f,3.4f};

            BORN_TRANSITION = "BaseLayer.NPC_310Born";
            RUN_TRANSITION = "BaseLayer.NPC_310Run";
            ATK_TRANSITION = "BaseLayer.NPC_310Attack";
            DIE_TRANSITION_1 = "BaseLayer.NPC_310Die_1";
            DIE_TRANSITION_2 = "BaseLayer.NPC_310Die_2";

            DisableDissolveEntityGropDetail = new int[]{4, 1, 12, 29, 30, 31, 33, 41};

            initializeEntitySwitch(isMonster);
            Initialize_460();

            // Three non-looping effect sources are instantiated from the asset bundle and appended
            // to transferred_audio_source_list in this order: near attack, far attack, prepare
            // attack.
            AudioSource _833A_Effect_Source_0 = ((GameObject)GameObject.Instantiate(AssetBundleManager.getInstance().loadResoure("Audio/Sound/NPCEffect/FlySwordNearAttack"))).GetComponent<AudioSource>();
            _833A_Effect_Source_0.loop = false;
            transferred_audio_source_list.Add(_833A_Effect_Source_0);

            AudioSource _833A_Effect_Source_1 = ((GameObject)GameObject.Instantiate(AssetBundleManager.getInstance().loadResoure("Audio/Sound/NPCEffect/FlySwordFarAttackElect"))).GetComponent<AudioSource>();
            _833A_Effect_Source_1.loop = false;
            transferred_audio_source_list.Add(_833A_Effect_Source_1);

            AudioSource _833A_Effect_Source_2 = ((GameObject)GameObject.Instantiate(AssetBundleManager.getInstance().loadResoure("Audio/Sound/NPCEffect/FlySwordPrepareAttack"))).GetComponent<AudioSource>();
            _833A_Effect_Source_2.loop = false;
            transferred_audio_source_list.Add(_833A_Effect_Source_2);
        }
        #endregion

        protected override void updateCurrentAnimation()
        {
            //Base
            base.updateCurrentAnimation();
            LogicUpdate_460();
        }

        protected void Initialize_460()
        {
            // The renderer on the child "NPC_Skin" is cast to SkinnedMeshRenderer. Because
            // sharedMesh is used, later UV writes change the mesh for every renderer that shares
            // it, not just this NPC.
            npc_mesh = ((SkinnedMeshRenderer)role.Find("NPC_Skin").renderer).sharedMesh;
            this.change_frame_cost = 0.0f;
            this.current_frame = 0;
        }

        protected void LogicUpdate_460()
        {
            // Unity's Mesh.uv getter returns a copy, so each branch edits this array and assigns
            // it back for the change to take effect.
            Vector2[] tempUV = this.npc_mesh.uv;
            //static/playing frame image.
            if(this.isStatic())
            {
                // While static, the same four UV coordinates are written every update, so the quad
                // at indices 64 to 67 always shows one fixed image.
                for(int i = 0;i < 4;i++)
                    tempUV[64+i] = NPC_310_Data._310_C10_UV[i];
                this.npc_mesh.uv = tempUV;
            }else{
                this.change_frame_cost += Time.deltaTime;
                // The frame advances once per 0.05 seconds of accumulated time. Resetting to zero
                // drops any excess, so each update advances at most one frame.
                if(change_frame_cost >= 1.0f / 20.0f)
                {
                    this.change_frame_cost = 0.0f;
                    // RANGE holds four UVs per frame, so the frame count is its length divided by
                    // four. For example, 24 entries give six frames, and the index runs 0 to 5,
                    // then wraps to 0. Frame 2 reads entries 8 to 11.
                    this.current_frame = (this.current_frame + 1) % (NPC_310_Data._310_C10_UV_RANGE.Length / 4);
                    for(int i = 0;i < 4;i++)
                        tempUV[64+i] = NPC_310_Data._310_C10_UV_RANGE[current_frame * 4 + i];
                    this.npc_mesh.uv = tempUV;
                }
            }
        }
        #region IImmobilizer
        /// <summary>
        /// The ability ratios do not depend on level or state: artillery range gives 5, every other
        /// ratio here gives 20.
        /// </summary>
        public override float GetAllMillitaryAbilityRatio()
        {
            return 20.0f;
        }

        public override float GetMillitaryRangeAbilityRatio()
        {
            return 20.0f;
        }

        public override float GetArtilleryRangeAbilityRatio()
        {
            return 5.0f;
        }

        public override float GetSupportRangeAbilityRatio()
        {
            return 20.0f;
        }

        public override float GetStickerRangeAbilityRatio()
        {
            return 20.0f;
        }

        /// <summary>
        /// The immobile period is always 0.5 and the remaining period always 0, whatever state the
        /// NPC is in.
        /// </summary>
        public float GetImmobilePeriod()
        {
            return 0.5f;
        }

        public float GetImmobileRemainPeriod()
        {
            return 0.0f;
        }

        /// <summary>
        /// These three hashed-name members only forward to GetImmobilePeriod,
        /// GetImmobileRemainPeriod and ImmobileDisturb with the same argument.
        /// </summary>
        public float __nf54b6bd467e5893e66a69e5e() => GetImmobilePeriod();

        public float __n3e6b344042971bc7334681df() => GetImmobileRemainPeriod();

        public bool __nd68f7bf845d67f3870c38017(float immobile_ratio) => ImmobileDisturb(immobile_ratio);

        /// <summary>
        /// The ratio is ignored; any disturb attempt reports true.
        /// </summary>
        public bool ImmobileDisturb(float immobile_ratio)
        {
            return true;
        }

        public override float GetAimingRange()
        {
            return 5.0f;
        }
        #endregion
    }
}
