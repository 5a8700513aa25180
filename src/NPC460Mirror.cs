/*
 * Runs a mirror through four states: fade-in, idle, fade-out and done. __nca6c6588fa01171b20074034
 * animates the angle, scale and alpha for each state, and __n4e399d0536e9eb556ea05e7c queries
 * contacts every 0.2 s, but only while the mirror is idle. A barrier is placed at the mirror's
 * position on creation and broken on cleanup. In this code only StartRetract leaves idle, and
 * after the 0.25 s fade-out the mirror reports finished. RotateMirrorStep turns the mirror in
 * steps with a speed limit.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC460Mirror : BaseDynamicObject, IAttackerV2
    {
		protected const int StateFadeIn = 0;

        protected const int StateIdle = 1;

        protected const int StateFadeOut = 2;

        protected const int StateDone = 3;

        public const float FadeInDuration = 0.25f;

        protected const float MaxAngle = 360f;

        protected const float WobbleAmplitude = 2f;

        public const float FadeOutDuration = 0.25f;

        protected const float FadeOutEndAngle = 360f;

        protected const float ScaleStart = 150f;

        protected const float ScaleEnd = 100f;

        protected const float ReturnSpeed = 5f;

        protected const float BaseScale = 150f;

        protected const float RetractDelay = 0.2f;

        public const int TypeId = 100;

        public const int BornEffectId = 80;

        protected const int RetractEffectId = 100;

        protected bool IsFinished;

        protected float Damage;

        protected int State;

        protected float StateTimer;

        protected float InitialAngle;

        protected float TargetAngle;

        protected float WobbleOffset;

        protected float RetractStartAngle;

        protected float RetractEndAngle;

        protected float AttackTimer;

        private BaseBarrier barrier;

        protected ShadowParticle ShadowEffect;

        protected float SpawnInterval = 0.2f;

        protected float ScaleDuration = 3f;

        public NPC460Mirror(UnityEngine.GameObject cfg, int staticId, Vector3 position, float power, float startRotateY, int barrierExistId) : base(cfg, staticId, position.x, position.z, barrierExistId)
        {
            Damage = power;
            State = StateFadeIn;
            StateTimer = FadeInDuration;
            InitialAngle = entityRoot.Find("MirrorRoot").localEulerAngles.y;
            // Adding a full turn makes the fade-in spin: with InitialAngle 0 and startRotateY 30,
            // the mirror turns 390 degrees.
            TargetAngle = 360 + startRotateY;
            BaseShurikenParticle @var = MonoBasicLevel.levelManager.arnt().zk(85, entityRoot.position);
            // Starting at zero makes the first contact query run on the first idle frame.
            AttackTimer = 0f;
            IsFinished = false;
            // 创建隔墙防止玩家通过
            barrier = MonoBasicLevel.levelManager.arnq().ahip((int)position.x, (int)position.z, 80);
            ShadowEffect = MonoBasicLevel.levelManager.arns().pl(this.entityRoot, 0.8f, false, 1f, 0f, 2f);

            //创建镜片逐渐浮现的飞行音效
            setupSound("Audio/Sound/NPC/NPC460/NPC460MirrorBorn");
            playSound("Audio/Sound/NPC/NPC460/NPC460MirrorBorn", false);
        }

        protected override void __nca6c6588fa01171b20074034()
        {
            float progress;
            switch (State)
            {
                case StateFadeIn:
                    StateTimer -= Time.deltaTime;
                    // This is an ease-out curve. Halfway, at StateTimer 0.125, progress is 1 -
                    // 0.5^4 = 0.9375, so most of the turn, the shrink from 150 to 100 and the
                    // fade-in happen early.
                    progress = 1f - Mathf.Pow(Mathf.Clamp01(StateTimer / FadeInDuration), 4f);
                    entityRoot.Find("MirrorRoot").aoqs(Mathf.Lerp(InitialAngle, TargetAngle, progress));
                    entityRoot.Find("MirrorRoot").aoqa(Mathf.Lerp(150, 100, progress));
                    entityRoot.Find("FundRoot").aoqa(Mathf.Lerp(150, 100, progress));
                    SetMirrorAlpha(progress);
                    if (StateTimer <= 0f)
                    {
                        State = StateIdle;
                        // From here StateTimer counts up as elapsed idle time.
                        StateTimer = 0f;
                    }
                    break;
                case StateIdle:
                    StateTimer += Time.deltaTime;
                    // 0.017453292 converts degrees to radians, so the sine advances 100 degrees
                    // per second. That gives a 3.6 s period with a swing of 2 around scale 100.
                    WobbleOffset = Mathf.Sin(0.017453292f * StateTimer * 100f) * 2f;
                    entityRoot.Find("MirrorRoot").aoqa(100 + WobbleOffset);
                    break;
                case StateFadeOut:
                    StateTimer -= Time.deltaTime;
                    // This is an ease-in curve, timed with FadeInDuration, which equals
                    // FadeOutDuration. Halfway, progress is 0.5^4 = 0.0625. The scale starts from
                    // 100 plus the last WobbleOffset, so it does not jump.
                    progress = Mathf.Pow(Mathf.Clamp01(1f - StateTimer / FadeInDuration), 4f);
                    entityRoot.Find("MirrorRoot").aoqs(Mathf.Lerp(RetractStartAngle, RetractEndAngle, progress));
                    entityRoot.Find("MirrorRoot").aoqa(Mathf.Lerp(100 + WobbleOffset, 150, progress));
                    entityRoot.Find("FundRoot").aoqa(Mathf.Lerp(100, 150, progress));
                    SetMirrorAlpha(1 - progress);
                    if (StateTimer <= 0f)
                    {
                        State = StateDone;
                        StateTimer = 0f;
                    }
                    break;
                case StateDone:
                    // IsFinished is set one update after the fade-out ends, because this case only
                    // runs on the next call.
                    IsFinished = true;
                    break;
            }
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            if (State == StateIdle)
            {
                AttackTimer -= Time.deltaTime;
                if (AttackTimer <= 0f)
                {
                    AttackTimer = SpawnInterval;

                    InteractiveManager.nyy(this, EntityData.nvi, new int[] { 1 });
                }
            }
        }

        public void StartRetract()
        {
            // Repeat calls do nothing once retracting. A call during fade-in starts the fade-out
            // from the current angle, and WobbleOffset is still 0 in that case.
            if (State == StateFadeOut || State == StateDone)
            {
                return;
            }
            State = StateFadeOut;
            StateTimer = FadeInDuration;
            RetractStartAngle = entityRoot.Find("MirrorRoot").localEulerAngles.y;
            RetractEndAngle = 360f;
            BaseShurikenParticle @var = MonoBasicLevel.levelManager.arnt().zk(84, entityRoot.position);
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return IsFinished;
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            if (this.ShadowEffect != null)
            {
                // The shadow is set back to opaque before it is released, undoing the alpha from
                // SetMirrorAlpha.
                this.ShadowEffect.__n2b4c342f5433ebe591a1da77().GetComponentInChildren<UnityEngine.MeshRenderer>().material.SetColor("_Color", new UnityEngine.Color(1f, 1f, 1f, 1f));
                this.ShadowEffect.zf();
                this.ShadowEffect = null;
            }
            if (barrier != null)
            {
                barrier.Break();
                barrier = null;
            }
            base.__n064b59039fc2d97b04d82933();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 100;
        }

        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 1f;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
        {
            // This is an area attack from the environment. The three values after the side flag
            // are false, 0 and 0.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), Damage, a.__nbd4fc42a21f1f860a1030e6e().x - entityRoot.position.x < 0f, false, 0f, 0f, AttackData.AttackFeature.None, AttackData.AttackType.NormalAttack, AttackData.AttackSource.Environment,
                AttackData.AttackRange.Area, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light));
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return MonoBasicLevel.levelManager.arnm().ahex(_staticId);
        }

        public float RotateMirrorStep(float stairRotateY, bool isDeadRotate, bool bDurectRotate)
        {
            float num;
            // isDeadRotate removes the limit, so the whole request is applied at once. Otherwise
            // the limit per second is BaseScale (150) when bDurectRotate is set, or ReturnSpeed
            // (5) when it is not.
            if (isDeadRotate)
            {
                num = float.MaxValue;
            }
            else
            {
                num = (!bDurectRotate ? ReturnSpeed : BaseScale) * Time.deltaTime;
            }
            // The step keeps the request's sign and never overshoots it. For example, -30 at 5 per
            // second with deltaTime 0.02 applies and returns -0.1. A request of 0 gives 0, because
            // Min with 0 is 0 even though Sign(0) is 1.
            float num2 = Mathf.Sign(stairRotateY) * Mathf.Min(num, Mathf.Abs(stairRotateY));
            entityRoot.Find("MirrorRoot").aoqv(num2);
            return num2;
        }

        // The name the ray set calls.
        public override float Rotate(float p0, bool p1, bool p2) => RotateMirrorStep(p0, p1, p2);

        protected void SetMirrorAlpha(float colorAlpha)
        {
            // Renderer.material creates a material instance for each renderer, so the alpha never
            // reaches shared materials.
            UnityEngine.SpriteRenderer[] renderers = entityRoot.GetComponentsInChildren<UnityEngine.SpriteRenderer>();
            foreach (UnityEngine.SpriteRenderer val in renderers)
            {
                val.material.SetColor("_Color", new UnityEngine.Color(1f, 1f, 1f, colorAlpha));
            }
            if (this.ShadowEffect != null)
            {
                this.ShadowEffect.__n2b4c342f5433ebe591a1da77().GetComponentInChildren<UnityEngine.MeshRenderer>().material.SetColor("_Color", new UnityEngine.Color(1f, 1f, 1f, colorAlpha));
            }
        }
    }
}
