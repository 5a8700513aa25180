/*
 * A delayed ice spear launched from an NPC. For DelayTime after creation it only manages its
 * sound. Then, for TravelTime, it flies with a particle effect following it, checks colliders
 * about every frame, and hits each player id once. Its first hit can call pcw on an NPC_420 owner,
 * and OnRelease hands back the effect and schedules the sound object's removal.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC420IceSpear : BaseDynamicObject, IAttackerV2
    {
        private const int EntityFlags = 536887808;
        private const float DelayTime = 1f;
        public const float MaxDistance = 1500f;
        private const float HeightOffset = 150f;
        private bool IsFinishedFlag;
        private float RemainingTime;
        private float TravelTime;
        private BaseNPC Owner;
        private float DamageTimer;
        protected float DamageInterval;
        public readonly float Speed;
        public float Velocity;
        private readonly float AttackRatio;
        private System.Collections.Generic.List<int> HitIds;
        private BaseShurikenParticle AdvancedEffect;
        protected AudioSource sound = null;
        protected bool soundStarted = false;

        public NPC420IceSpear(GameObject effectPrefab, int centerX, int centerZ, int poolSize, BaseNPC baseNpc, float attackRatio) : base(effectPrefab, EntityFlags, (float)centerX, (float)centerZ, poolSize, false, false)
        {
            DamageInterval = 0.01f;
            Speed = 2000f;
            AttackRatio = attackRatio;
            DamageTimer = 0f;
            IsFinishedFlag = false;
            // TravelTime is 1500 / 2000 = 0.75 s, so RemainingTime starts at 1.75 s and the first
            // 1 s is the wait.
            TravelTime = MaxDistance / Speed;
            RemainingTime = TravelTime + DelayTime;
            Owner = baseNpc;
            Velocity = (!Owner.__n1f18d650d205d71d934c3646() ? 1 : -1) * Speed;
            // The spear spawns 60 units in x to the side the owner's flag picks, HeightOffset + 45
            // = 195 up, and 1 in z from the owner.
            this.knf.position = baseNpc.__nbd4fc42a21f1f860a1030e6e() + new Vector3((float)((!Owner.__n1f18d650d205d71d934c3646() ? 1 : -1) * 60), HeightOffset + 45f, DelayTime);
            if (Velocity > 0f)
            {
                TransformExtension.aoqi(knf, -knf.localScale.z);
            }
            HitIds = new System.Collections.Generic.List<int>();
            sound = ((GameObject)GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/ThrowChargeFire"))).GetComponent<AudioSource>();
            sound.loop = false;
            soundStarted = false;
        }

        private Vector3 GetEffectOffset()
        {
            return new Vector3((float)(!__n1f18d650d205d71d934c3646() ? 200 : -200), 0f, 0f);
        }

        protected override void OnSpawn()
        {
        }

        protected override void OnUpdate()
        {
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (sound.isPlaying)
                {
                    sound.Pause();
                }
            }
            else
            {
                if (sound.time != 0f)
                {
                    if (!sound.isPlaying && !AudioGeneralLogicV2.IsSoundMute())
                    {
                        sound.Play();
                    }
                }
            }
            this.RemainingTime -= Time.deltaTime;
            // While RemainingTime is above TravelTime the update stops here and nothing moves. The
            // frame that finishes the spear does not return, so it still moves and checks once
            // more.
            if (this.RemainingTime < 0f)
            {
                IsFinishedFlag = true;
            }
            else if (this.RemainingTime > TravelTime)
            {
                return;
            }
            
            // The effect is fetched with zk(41, …) on the first moving frame, 200 units to one
            // side in x, and is rotated 0 or 180 by the spear's own flag. Later frames move it
            // with the spear, and the sound starts once, on the second moving frame.
            if (AdvancedEffect == null)
            {
                AdvancedEffect = MonoBasicLevel.levelManager.arnt().zk(41, knf.position + GetEffectOffset());
                TransformExtension.aoqs(AdvancedEffect.__n2b4c342f5433ebe591a1da77(), ((!__n1f18d650d205d71d934c3646()) ? 0 : 180));
            }
            else
            {
                AdvancedEffect.__n2b4c342f5433ebe591a1da77().position = knf.position + GetEffectOffset();
                if(!soundStarted)
                {
                    soundStarted = true;
                    if (!AudioGeneralLogicV2.IsSoundMute())
                    {
                        sound.Play();
                    }
                }
            }
            TransformExtension.aopt(this.knf, Velocity * Time.deltaTime);
            DamageTimer -= Time.deltaTime;
            // DamageTimer starts at 0 and resets to 0.01 s, so checks run on nearly every frame.
            if (DamageTimer < 0f)
            {
                DamageTimer = DamageInterval;
                System.Collections.Generic.List<ICollision> colls = CollisionManager.aphy(this, new int[] { 1073741824 }, 5);
                foreach (ICollision el in colls)
                {
                    // Only BasicPlayer colliders get a real id; any other collider keeps id 0.
                    int id = 0;
                    if (el is BasicPlayer)
                        id = (el as BasicPlayer).__nce43ee4403938454977cd110();

                    if (!HitIds.Contains(id))
                    {
                        // pcw is called only for the spear's first new hit and only with an
                        // NPC_420 owner. It gets 0.01 when apki() is true and 0.02 otherwise.
                        if (HitIds.Count == 0 && Owner is NPC_420)
                        {
                            float over = (Owner as NPC_420).apki() ? 0.01f : 0.02f;
                            (Owner as NPC_420).pcw(over);
                        }
                        HitIds.Add(id);
                        InteractiveManager.apis(this, el, new int[]
                    {
                        1
                    });
                    }
                }
            }
        }

        public override bool IsFinished()
        {
            return IsFinishedFlag;
        }

        public override void OnRelease()
        {
            base.OnRelease();
            // The effect is cleared after it is handed back, so a second release does not return
            // it twice. The sound object is destroyed one clip length later.
            if (AdvancedEffect != null)
            {
                AdvancedEffect.__n01ba4719c80b6fe911b091a7();
                AdvancedEffect = null;
            }
            Object.Destroy(sound.gameObject, sound.clip.length);
        }

        public override int GetSecondaryElement()
        {
            return 150;
        }

        public override float GetDamageRatio()
        {
            return 1f;
        }

        public AttackData CreateAttack(ICollision a)
        {
            Vector3 position = a.__nbd4fc42a21f1f860a1030e6e();
            // A fixed 100 sits where the other attackers pass their percentage. The angle runs
            // from the spear to the target in radians.
            return DataLogicV2.abif(new AttackData(GetOwner(), AttackRatio, __n1f18d650d205d71d934c3646(), true, 100f, Mathf.Atan2(position.z - this.knf.position.z, position.x - this.knf.position.x), AttackData.AttackFeature.ATK_FEATURE_NONE, AttackData.AttackType.ATK_TYPE_BRUTAL, AttackData.AttackSource.ATK_SOURCE_SKILL, AttackData.AttackRange.ATK_RANGE_MIDDLE, AttackData.AttackMode.ATK_MODE_OUTSIDEOFARMOR, AttackData.AttackLevel.ATK_LEVEL_2));
        }

        public override IEntity GetOwner()
        {
            return Owner;
        }
    }
}
