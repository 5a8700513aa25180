/*
 * Turns an NPC into a sheep or Danko form for a duration. Begin calls
 * jql.__ne7d8059f4dab08d0644e81d8, spawns the form's model at the NPC, hands it to
 * jql.__nae965099cdcae8a879067353, zeroes the NPC transform through aoqj and passes NPCData.bxh to
 * apja().qfj. End reverses these steps, restoring aoqj from the NPC's own z scale and sending the
 * same array to qfi. Each OnUpdate sets the move factor, keeps the model on the NPC, picks a new
 * random wander direction every 1 to 1.5 seconds and plays the form's sound once after a random
 * delay.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCSheepBuff : BaseNPCBuff
    {
        public enum SheepType
        {
            Sheep,
            Danko,
            // The names the weapon states and level designs use.
            Normal = Sheep,
            DankoWish = Danko
        }

        public Vector3 m_WanderDirection = new Vector3(0f, 0f, 0f);
        public float m_WanderTimer;
        protected Transform m_SheepTransform;
        protected AudioSource m_SoundSource;
        protected float m_SoundDelay;
        protected float m_Scale;
        private NPCSheepBuff.SheepType m_Type;

        public NPCSheepBuff(BaseNPC npc, float duration, NPCSheepBuff.SheepType type) : base(duration, npc, 12)
        {
            // NPCs for which __n79cf34b187cf095e3735e2f8 returns true get a model 1.3 times
            // larger.
            this.m_Scale = ((!npc.__n79cf34b187cf095e3735e2f8()) ? 1f : 1.3f);
            this.m_Type = type;
        }

        private string GetModelPath()
        {
            string result = string.Empty;
            // Only Danko selects the Danko model; Sheep and any other value fall to the default
            // sheep model.
            switch (this.m_Type)
            {
                default:
                    result = "NPC/SheepNPC";
                    break;
                case NPCSheepBuff.SheepType.Danko:
                    result = "NPC/DankoNPC";
                    break;
            }
            return result;
        }

        private float GetMoveFactor()
        {
            float result = 0f;
            // Sheep gives 0.5 and Danko 0.4. Any other value gives 0, which is also the value End
            // restores.
            switch (this.m_Type)
            {
                default:
                    result = 0f;
                    break;
                case NPCSheepBuff.SheepType.Sheep:
                    result = 0.5f;
                    break;
                case NPCSheepBuff.SheepType.Danko:
                    result = 0.4f;
                    break;
            }
            return result;
        }

        private string GetSoundPath()
        {
            string result = string.Empty;
            NPCSheepBuff.SheepType type = this.m_Type;
            // Danko alone selects the Danko sound, and all other values use the sheep sound.
            if (type != NPCSheepBuff.SheepType.Sheep)
            {
                if (type != NPCSheepBuff.SheepType.Danko)
                {
                    result = "Audio/Sound/WeaponEffect/Sheep";
                }
                else
                {
                    result = "Audio/Sound/WeaponEffect/Danko";
                }
            }
            else
            {
                result = "Audio/Sound/WeaponEffect/Sheep";
            }
            return result;
        }

        private void PickWanderDirection()
        {
            // Each component falls in the range -100 to 100; for example, a random value of 0.25
            // gives -50.
            this.m_WanderDirection = new Vector3(UnityEngine.Random.value * 200f - 100f, UnityEngine.Random.value * 200f - 100f, UnityEngine.Random.value * 200f - 100f);
            this.jql.__n0ad8e0b335efc1a90ca24b03(this.m_WanderDirection);
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            this.jql.__ne7d8059f4dab08d0644e81d8();
            this.m_SheepTransform = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(this.GetModelPath())) as GameObject).transform;
            this.m_SheepTransform.position = this.jql.__nbd4fc42a21f1f860a1030e6e();
            // The scale is uniform and built from the prefab's z scale: with a z of 2 and an
            // m_Scale of 1.3, each axis becomes 2.6.
            this.m_SheepTransform.localScale = this.m_Scale * this.m_SheepTransform.localScale.z * Vector3.one;
            this.jql.__nae965099cdcae8a879067353(this.m_SheepTransform);
            this.jql.apiw().aoqj(0f);
            this.m_WanderTimer = 0f;
            // This start value is replaced on the first OnUpdate, because the timer starts at zero
            // and drops below it on that tick.
            this.m_WanderDirection = this.jql.__nbd4fc42a21f1f860a1030e6e();
            this.m_SoundSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(this.GetSoundPath())) as GameObject).GetComponent<AudioSource>();
            this.m_SoundSource.loop = false;
            this.m_SoundDelay = UnityEngine.Random.value;
            if (this.jql.apja() != null)
            {
                this.jql.apja().qfj(NPCData.bxh.ToArray());
            }
        }

        protected override void OnUpdate()
        {
            if (this.jql.__n6deee4c736ca38568070d985())
            {
                // The model is hidden by zero scale here, and its destruction is left to End.
                this.m_SheepTransform.localScale = Vector3.zero;
                this.__n68aa2e2ee5dff96e3355e6c7();
                return;
            }
            this.jql.obx = this.GetMoveFactor();
            this.m_SheepTransform.position = this.jql.__nbd4fc42a21f1f860a1030e6e();
            // The argument is the model's z scale when jql.__n1f18d650d205d71d934c3646 is true and
            // its negative otherwise.
            this.m_SheepTransform.aoqi((!this.jql.__n1f18d650d205d71d934c3646()) ? (-this.m_SheepTransform.localScale.z) : this.m_SheepTransform.localScale.z);
            this.m_WanderTimer -= Time.deltaTime;
            if (this.m_WanderTimer < 0f)
            {
                // The new interval lies between 1 and 1.5 seconds.
                this.m_WanderTimer = 1f + UnityEngine.Random.value / 2f;
                this.PickWanderDirection();
            }
            // After the delay passes below zero this block no longer runs, so the sound is tried
            // at most once per buff. It is skipped for good if sound is muted at that moment.
            if (this.m_SoundDelay >= 0f)
            {
                this.m_SoundDelay -= Time.deltaTime;
                if (this.m_SoundDelay < 0f && !this.m_SoundSource.isPlaying)
                {
                    if (!AudioGeneralLogicV2.IsSoundMute())
                    {
                        this.m_SoundSource.Play();
                    }
                }
            }
        }

        public override void End()
        {
            MonoBasicLevel.levelManager.arns().pn(this.jql.__nbd4fc42a21f1f860a1030e6e());
            // __naec2c7763994784a0e7b98e6 runs only when the NPC check used in OnUpdate is false.
            if (!this.jql.__n6deee4c736ca38568070d985())
            {
                this.jql.__naec2c7763994784a0e7b98e6();
            }
            this.jql.obx = 0f;
            this.jql.apiw().aoqj(this.jql.apiw().localScale.z);
            this.jql.__n9c8da284a123a4581f1a382a();
            this.jql.__n0ad8e0b335efc1a90ca24b03(Vector3.zero);
            if (this.m_SheepTransform != null)
            {
                this.m_SheepTransform.aoqi(0f);
                this.m_SheepTransform.aoqj(0f);
                UnityEngine.Object.Destroy(this.m_SheepTransform.gameObject);
            }
            if (this.m_SoundSource != null)
            {
                UnityEngine.Object.Destroy(this.m_SoundSource.gameObject);
            }
            if (this.jql.apja() != null)
            {
                this.jql.apja().qfi(NPCData.bxh.ToArray());
            }
        }

        #endregion

        public NPCSheepBuff.SheepType GetSheepType()
        {
            return this.m_Type;
        }
    }
}
