/*
 * Runs a flying NPC that waits 0.333 s, then speeds up sideways in its spawn direction and
 * explodes on the first contact that InteractiveManager.nyw finds. The constructor builds the
 * flashers, effects and sounds, then calls __naf6e7a8f6997348343d9e0e7 for stats and animations.
 * Each frame __n4e399d0536e9eb556ea05e7c advances stateMask and counts down two timers. When
 * endEventT reaches zero it releases the shadow and starts hurt_flasher, and when
 * body_clip_start_position reaches zero it disables the NPC. A contact or IsBombed() sets both
 * timers to 0.2 s and 0, so the same shutdown runs early.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC320Flight : NPCAutomatic
    {
        protected const float LaughChance = 0.6f;

        protected int Direction;

        protected float MoveTimer;

        protected string BornAnim;

        protected string RunAnim;

        protected string HitAnim;
        protected AudioSource ExplodeSound;

        protected AudioSource LaughSound;
        protected float MoveSpeed = 500f;

        public NPC320Flight(GameObject cfg, int id, int curPosX, int curPosY, int direction, bool play_audio) : base(cfg, 538968320, id, curPosX, curPosY)
        {
            this.disabled = false;
            this.shadow = MonoBasicLevel.levelManager.arns().pl(this.entityRoot, LaughChance, false, 1f, 0f, 2f);
            this.target = MonoBasicLevel.levelManager.arnk();
            // curHpRecoverTime holds the current speed worked out in __n6273ce2923ece709dc889c21,
            // so it must start at zero.
            this.curHpRecoverTime = 0f;
            this.curHp = 0;
            this.hp_flasher = new Flasher(this.entityGo.GetComponentInChildren<Renderer>(), NPCData.cae, 0.04f, 0.04f, 0.04f, 1);

            this.hurt_flasher = new Flasher(this.entityGo.GetComponentInChildren<Renderer>(), NPCAutomatic.mpt, 0.3f, 0f, 0f, 2);

            this.sounds = new List<GameObject>();
            this.MoveTimer = 0f;
            this.Direction = direction;
            this.entityRoot.aoqi((-(float)this.Direction * this.entityRoot.localScale.z));

            // Each sound has its own instantiated object, which __n064b59039fc2d97b04d82933
            // destroys after the clip length.
            this.ExplodeSound = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPCThrowExplode"))).GetComponent<AudioSource>();
            this.ExplodeSound.loop = false;
            this.LaughSound = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC320FlightLaugh"))).GetComponent<AudioSource>();
            this.LaughSound.loop = false;
            if (play_audio)
            {
                // Random.value must be above 0.6, so the laugh plays on about 40% of the spawns
                // that allow audio.
                if (UnityEngine.Random.value > 0.6)
                {
                    this.play_sound(LaughSound);
                }
            }
            // The call is virtual, so a subclass override runs here, before the subclass
            // constructor body.
            __naf6e7a8f6997348343d9e0e7();
            BaseShurikenParticle @var = MonoBasicLevel.levelManager.arnt().zk(9, new Vector3(this.entityRoot.position.x, this.entityRoot.position.y + 80f, this.entityRoot.position.z), maxDynamicParticle: 1);
        }

        protected override void __naf6e7a8f6997348343d9e0e7()
        {
            this.bodyHp = NPC_320_Data.dzz(MonoBasicLevel.levelManager.aroz());
            this.regulator = new XPer(NPC_320_Data.eaa(MonoBasicLevel.levelManager.aroz()), false, new System.Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
            this.body_clip_start_position = 5f;
            // 5 - 0.3 + 0.1 = 4.8, so the shadow drops and the flash starts 0.2 s before the NPC
            // is disabled.
            this.endEventT = this.body_clip_start_position - 0.3f + 0.1f;
            this.skillRange = new float[3]
            {
                0.333f,
                0f,
                0f
            };

            this.BornAnim = "Monster01Born";
            this.RunAnim = "Monster01Run";
            this.HitAnim = "Monster01Hit";
            animationMap[BornAnim].wrapMode = WrapMode.Once;
            animationMap[RunAnim].wrapMode = WrapMode.Loop;
            animationMap[RunAnim].speed = 1.75f;
            animationMap[HitAnim].wrapMode = WrapMode.Once;
            bool flag = animationMap.Play(BornAnim);
            this.stateMask = 0;
            // skillRange[0] sets how long stateMask 0 lasts: 0.333 s on the Born animation before
            // the NPC runs.
            this.attackDelay = this.skillRange[0];
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            // Destroyed sound objects compare equal to null in Unity. The i-- makes sure the
            // element that slides into slot i is still checked.
            for (int i = 0; i < this.sounds.Count; i++)
            {
                if ((this.sounds[i] == null))
                {
                    this.sounds.RemoveAt(i);
                    i--;
                }
            }
            switch (this.stateMask)
            {
                case 0:
                    this.attackDelay -= Time.deltaTime;
                    if (this.attackDelay <= 0)
                    {
                        this.stateMask = 1;
                        bool flag = this.animationMap.Play(this.RunAnim);
                    }
                    break;
                case 1:
                    this.__ne8fbc046b37b15f6f6b27470();
                    this.__n6273ce2923ece709dc889c21();
                    this.__nbbd1748549b34a7a5d455ebf();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // While bombed and aozx() is false, both timers stay at 0.2 and 0, so the block below
            // calls aozw(1) in this same frame. After that the else branch counts down the
            // remaining 0.2 s.
            if (this.IsBombed() && !this.hurt_flasher.aozx())
            {
                this.body_clip_start_position = 0.20000002f; /* 不闪烁，直接消失*/
                this.endEventT = 0f;
            }
            else
            {
                this.body_clip_start_position -= Time.deltaTime;
                this.endEventT -= Time.deltaTime;
            }
            if (this.body_clip_start_position <= 0f)
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
            }
            // This block runs on every frame after endEventT passes zero. Clearing shadow makes
            // sure zf() is called only once.
            if (this.endEventT <= 0f)
            {
                if (this.shadow != null)
                {
                    this.shadow.zf();
                    this.shadow = null;
                }
                //要求闪烁
                if (!this.hurt_flasher.aozx())
                    this.hurt_flasher.aozw(1);
            }
            if (this.hurt_flasher != null)
            {
                this.hurt_flasher.Update();
            }
            if (hp_flasher != null)
            {
                hp_flasher.Update();
            }
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        protected override void __ne8fbc046b37b15f6f6b27470()
        {
        }

        protected override void __n6273ce2923ece709dc889c21()
        {
            if (this.hurt_flasher.aozx())
            {
                return;
            }
            this.MoveTimer += Time.deltaTime;
            // Mathf.Lerp clamps MoveTimer at 1, so the speed ramps from 0 to MoveSpeed * Direction
            // over the first second and then holds. For example, MoveTimer 0.5 with Direction -1
            // gives a speed of -250 and a step of -250 * Time.deltaTime. The method skips all of
            // this while hurt_flasher.aozx() is true.
            this.curHpRecoverTime = Mathf.Lerp(0f, this.MoveSpeed*this.Direction, this.MoveTimer);
            this.entityRoot.aopt(this.curHpRecoverTime * Time.deltaTime);
            
        }

        /// <summary>
        /// The parameters are ignored. The result is bodyHp, which comes from NPC_320_Data or from
        /// SetAttackRange.
        /// </summary>
        public float GetAttackRange(Vector3 a, int b, bool g)
        {
            return this.bodyHp;
        }

        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            if (this.IsBombed())
            {
                return 0;
            }
            return 60;
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 80;
        }

        public override void __n68aa2e2ee5dff96e3355e6c7()
        {
            this.disabled = true;
        }

        protected override void __nbbd1748549b34a7a5d455ebf()
        {
            if (!this.hurt_flasher.aozx())
            {
                // A hit sets the same 0.2 and 0 timer values as the IsBombed() path in
                // __n4e399d0536e9eb556ea05e7c.
                ICollision var = InteractiveManager.nyw(this, EntityData.nvj, new int[] { 1 });
                if (var != null)
                {
                    MonoBasicLevel.levelManager.arns().pp(this.entityRoot.position);
                    this.body_clip_start_position = 0.20000002f;
                    this.endEventT = 0f;
                    // The explosion sound is skipped while IsSoundMute() is true.
                    if (!AudioGeneralLogicV2.IsSoundMute())
                    {
                        this.play_sound(ExplodeSound);
                    }
                }
            }
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            // Destroy is delayed by each clip's length, so a sound that is still playing is not
            // cut off.
            UnityEngine.Object.Destroy(this.ExplodeSound.gameObject, this.ExplodeSound.clip.length);
            UnityEngine.Object.Destroy(this.LaughSound.gameObject, this.LaughSound.clip.length);
            base.__n064b59039fc2d97b04d82933();
        }

        public void SetDamageCurve(float a)
        {
            // Replaces the regulator built in __naf6e7a8f6997348343d9e0e7 and keeps the same
            // arnf().agyd callback.
            this.regulator = new XPer(a, false, new System.Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
        }

        public void SetAttackRange(float a)
        {
            this.bodyHp = a;
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return MonoBasicLevel.levelManager.arnm().ahex(this._staticId);
        }

    }
}
