/*
 * A pistol state variant that plays a single standing shoot clip instead of the shoot, hold and
 * recover chain. When the holder starts walking mid-shot, it hands the shot's progress over to the
 * walk-shoot overlay. It also keeps the fire cooldown through the reset method instead of zeroing
 * it, and the cooldown counts down in __n6ab26e5d14ad455b0508f428 as well as in the firing path it
 * inherits.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class PlayerWithPistol_2 : PlayerWithPistol
    {
        public PlayerWithPistol_2(Animation _animation, Transform _transform, BasicPlayer _player, GameObject _gun, int host, int id, int index, int weaponId, int[] avatarIdList, int[] hyperLinkList) : base(_animation, _transform, _player, _gun, host, id, index, weaponId, avatarIdList, hyperLinkList)
        {
        }

        /// <summary>
        /// Only the single shoot clip is set to Blend, because this variant never plays the hold or
        /// recover clips. Every other layer and blend setting matches the parent's, and sxl is
        /// reseeded the same way.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            this.swz[this.shootAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.walkShootAnimation].layer = 1;
            this.swz[this.walkShootAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.hurtAnimation].layer = 1;
            this.swz[this.hurtAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.hurtAnimation].speed = 1.5f;
            this.swz[this.walkHurtAnimation].layer = 1;
            this.swz[this.walkHurtAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.walkHurtAnimation].speed = 2f;
            this.swz[this.equipAnimation].layer = 2;
            this.swz[this.equipAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.walkEquipAnimation].layer = 1;
            this.swz[this.walkEquipAnimation].time = 0.1f;
            this.swz[this.walkEquipAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.dieAnimation].wrapMode = WrapMode.ClampForever;
            this.swz[this.dieAnimation].layer = 10;
            this.swz[this.dieAnimation].blendMode = AnimationBlendMode.Blend;
            this.sxl = Random.value * 7f;
        }

        protected override void UpdateAnimation()
        {
            // The tgf check is absent here, so these clips are chosen on every call.
            if (this.sxb == 3)
            {
                if (!this.swz.IsPlaying(this.dieAnimation))
                {
                    this.swz.Stop();
                    this.swz.Play(this.dieAnimation);
                    this.swy.apoc().kji(6);
                }
            }
            else
            {
                if (this.sxb == 1)
                {
                    if (this.swz.IsPlaying(this.walkAnimation))
                    {
                        this.swz.CrossFade(this.idleAnimation);
                    }
                    else
                    {
                        this.swz.CrossFadeQueued(this.idleAnimation, 0f, QueueMode.CompleteOthers);
                    }
                }
                else if (this.sxb == 2)
                {
                    // If walking starts mid-shot, the standing shoot is swapped for the walk-shoot
                    // overlay at the same progress. For example, a shot 0.4 of the way through
                    // continues at 0.4 of walk-shoot instead of restarting.
                    if (this.swz.IsPlaying(this.shootAnimation))
                    {
                        float normalizedTime = this.swz[this.shootAnimation].normalizedTime;
                        this.swz.Stop(this.shootAnimation);
                        this.swz.Play(this.walkShootAnimation);
                        this.swz[this.walkShootAnimation].normalizedTime = normalizedTime;
                    }
                    if (this.swz.IsPlaying(this.equipAnimation))
                    {
                        this.swz.Stop(this.equipAnimation);
                    }
                    this.swz.CrossFade(this.walkAnimation, 0f);
                }
                // The sxl countdown works the same way: when it expires it is reseeded with 0 to 7
                // seconds and kji(3) or kji(2) is chosen with equal odds.
                if (this.sxl >= 0f)
                {
                    this.sxl -= Time.deltaTime;
                }
                else
                {
                    this.sxl = Random.value * 7f;
                    if (Random.value < 0.5f)
                    {
                        this.swy.apoc().kji(3);
                    }
                    else
                    {
                        this.swy.apoc().kji(2);
                    }
                }
                if (this.swy.apoq())
                {
                    this.swz[this.walkAnimation].speed = 2.5f;
                    this.swy.apoc().kji(5);
                }
                else
                {
                    this.swz[this.walkAnimation].speed = 1.3f;
                    if (this.swz.IsPlaying(this.hurtAnimation) && (this.swz[this.hurtAnimation].normalizedTime >= 1f))
                    {
                        this.swz.Stop(this.hurtAnimation);
                    }
                }
                if (this.firedThisFrame)
                {
                    // A standing shot stops every clip and cuts straight to the one shoot clip,
                    // with no follow-up queued. The idle branch then queues idle with
                    // CompleteOthers behind it.
                    if (this.sxb == 1)
                    {
                        this.swz.Stop();
                        this.swz.CrossFade(this.shootAnimation, 0f);
                    }
                    else if (this.sxb == 2)
                    {
                        if (this.swz.IsPlaying(this.walkShootAnimation))
                        {
                            this.swz[this.walkShootAnimation].time = 0f;
                        }
                        else
                        {
                            this.swz.Play(this.walkShootAnimation);
                        }
                    }
                }
                // The hurt overlay follows the movement state, is never restarted while it is
                // playing, and comes with kji(5).
                if (this.swy.apou())
                {
                    if (this.sxb == 1)
                    {
                        if (!this.swz.IsPlaying(this.hurtAnimation))
                        {
                            this.swz.Play(this.hurtAnimation);
                        }
                    }
                    else if (this.sxb == 2)
                    {
                        if (!this.swz.IsPlaying(this.walkHurtAnimation))
                        {
                            this.swz.Play(this.walkHurtAnimation);
                        }
                    }
                    this.swy.apoc().kji(5);
                }
                // Clearing sxc here ends the equip request, and with it the block on firing in
                // UpdateFiring.
                if (this.sxc)
                {
                    this.sxc = false;
                    if (this.sxb == 1)
                    {
                        if (!this.swz.IsPlaying(this.equipAnimation))
                        {
                            this.swz.Play(this.equipAnimation);
                        }
                    }
                    else if (this.sxb == 2 && !this.swz.IsPlaying(this.walkEquipAnimation))
                    {
                        this.swz.Play(this.walkEquipAnimation);
                    }
                }
            }
        }

        /// <summary>
        /// The cooldown is saved before the base reset and restored after it, which undoes the
        /// zeroing in the parent reset. A shot fired just before the reset still has to wait out
        /// its interval.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 position, bool flag)
        {
            float cooldown = this.fireCooldown.value;
            base.__n58f7b0780592032e4d8602a3(position, flag);
            this.fireCooldown.value = cooldown;
        }

        /// <summary>
        /// The cooldown also counts down here, but only while it is positive, so this path stops at
        /// most one frame's deltaTime below zero. The base update then runs.
        /// </summary>
        public override void __n6ab26e5d14ad455b0508f428()
        {
            if (this.fireCooldown.value > 0f)
            {
                this.fireCooldown.value -= Time.deltaTime;
            }
            base.__n6ab26e5d14ad455b0508f428();
        }
    }
}
