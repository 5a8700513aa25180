/*
 * Runs a timed black-hole area that pulls and damages entities within a radius around its spawn
 * point. Every tick interval it queries targets through InteractiveManager, and when an owning
 * player exists it notifies that player of hits. Damage is full inside 50 units and falls linearly
 * to half at the edge. Its life counts down, can be extended up to 15 s, and then passes through a
 * one-second ending phase in which ticks stop before it reports itself finished. A looping sound
 * plays meanwhile and pauses while the level's arpa() holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Implements attacker, black-hole, time-extension and removal interfaces; owner may be null,
    /// which switches targeting and attack source.
    /// </summary>
    public class BlackHoleArea : BaseDynamicObject, IAttackerV2, IBlackHoler, IBlackholeTimeChargee, IRemovee
    {
        private const int ID = 536877824;

        private const float TICK_INTERVAL = 0.5f;

        private bool isFinished;

        private float tickTimer;

        private float attack;

        private const int INNER_RADIUS = 50;

        private float lifeTime;

        private float radius;

        protected BasicPlayer playerData;
        private BaseShurikenParticle effect;

        private const float MAX_LIFE_TIME = 15f;

        protected AudioSource sound;

        protected float soundV;

        /// <summary>
        /// Seconds between damage queries; fadeTime is the length of the ending phase.
        /// </summary>
        protected float tickInterval = 0.5f;

        protected float fadeTime = 1f;

        private bool isEnding;

        /// <summary>
        /// Spawns at integer x and z with attack, lifetime in seconds and radius r; the particle
        /// effect is placed 70 units above the centre.
        /// </summary>
        public BlackHoleArea(
            GameObject _obj, int x, int z, int cluster, float atk, float lifeTime, float r, BasicPlayer owner)
            : base(_obj, ID, (float) x, (float) z, cluster, true, false)
        {
            attack = atk;
            tickTimer = 0f;
            isFinished = false;
            this.lifeTime = lifeTime;
            this.radius = r;
            playerData = owner;
            Vector3 position = floatingObject.position;
            position.y += 70f;
            effect = (MonoBasicLevel.levelManager.arnt().zk(1, position));
            sound = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/BlackHole")) as GameObject)
                .GetComponent<AudioSource>();
            sound.loop = true;
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                sound.Play();
            }

            soundV = sound.volume;
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        /// <summary>
        /// Keeps the loop sound paused while arpa() holds and resumes it only if it had started and
        /// sound is unmuted.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (sound.isPlaying)
                    sound.Pause();
            }
            else if (sound.time != 0f && !AudioGeneralLogicV2.IsSoundMute())
            {
                if (!sound.isPlaying)
                    sound.Play();
            }

            // Queries run only before the ending phase; the first one happens on the first tick
            // because tickTimer starts at 0.
            tickTimer -= Time.deltaTime;
            if (tickTimer < 0f && !isEnding)
            {
                tickTimer = tickInterval;
                if (this.playerData != null)
                {
                    // With an owner, targets are chosen by the owner's ally flag, and a non-empty
                    // result for type 36 triggers the owner's hit notification.
                    List<ICollision> enemyNotThatType = InteractiveManager.nyy(this,
                        EntityData.nvl(this.playerData.IsAlly()), new int[] { 36 });
                    NotifyHit(enemyNotThatType);
                    List<ICollision> enemyType =
                        InteractiveManager.nyy(this, EntityData.nvl(this.playerData.IsAlly()), new int[] { 1 });
                }
                else
                {
                    // Without an owner, one query covers both types against the EntityData.nuz
                    // group.
                    InteractiveManager.nyy(this, EntityData.nuz, new int[]
                    {
                        36,
                        1
                    });
                }
            }

            // Two phases: when life first runs out the area enters ending with fadeTime seconds
            // left, and when that runs out too it finishes.
            lifeTime -= Time.deltaTime;
            if (lifeTime < 0f && !isEnding)
            {
                lifeTime = fadeTime;
                isEnding = true;
            }
            else if (lifeTime < 0f && isEnding)
            {
                isFinished = true;
            }
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return this.isFinished;
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
        }

        /// <summary>
        /// Releases the particle effect and stops and destroys the loop sound before the base
        /// cleanup.
        /// </summary>
        public override void __n064b59039fc2d97b04d82933()
        {
            if (effect != null)
            {
                effect.__ndbc1b4c900ffe48d575b5da5();
            }

            if (this.sound != null)
            {
                this.sound.Stop();
                UnityEngine.Object.Destroy(this.sound.gameObject);
            }

            base.__n064b59039fc2d97b04d82933();
        }

        /// <summary>
        /// Radius is truncated to an int here; GetRadius returns the exact float.
        /// </summary>
        public override int __n2b4c342f5433ebe591a1da77()
        {
            return (int)this.radius;
        }

        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 3.030303f;
        }

        public float __nd492ecb7630c16c42c164001()
        {
            return 1f;
        }

        /// <summary>
        /// Strength at a 3D point: 0 beyond radius, full within 50, then linear from full at 50 to
        /// half at the edge. A radius of 50 or less never reaches the falloff division.
        /// </summary>
        public float __n4bf0d03ca8f23a8fe59baa01(Vector3 position, int type, bool flag)
        {
            float g = Vector3.Distance(__nbd4fc42a21f1f860a1030e6e(), position);
            if (g > this.radius)
            {
                return 0f;
            }

            float power = this.attack;
            if (g > 50f)
            {
                // Example: radius 150, distance 100 gives 0.5 + 0.5 * 50 / 100, i.e. 75 percent of
                // attack.
                power *= (0.5f + 0.5f * ((this.radius - g) / (this.radius - 50f)));
            }

            return power;
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return playerData;
        }

        public float __nf0d1d32c81b080172ba56a6f()
        {
            return lifeTime;
        }

        public float GetRadius()
        {
            return radius;
        }

        public float __na36cc2b5c7a3836a2e96e973()
        {
            return 2f;
        }

        /// <summary>
        /// Adds time only with an owner, while life and extraTime are positive and the area isn't
        /// ending, capped at 15 s: 13 plus 4 gives 15.
        /// </summary>
        public void __n39683ac8c67cfb38c4500bd2(float extraTime)
        {
            if (this.playerData != null)
            {
                if (this.lifeTime > 0f && extraTime > 0f && !isEnding)
                {
                    this.lifeTime += extraTime;
                    if (this.lifeTime > 15f)
                    {
                        this.lifeTime = 15f;
                    }
                }
            }
        }

        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            return 100;
        }

        /// <summary>
        /// Calls the owner's udd once per query that hit anything, regardless of how many targets
        /// it found.
        /// </summary>
        public void NotifyHit(List<ICollision> targets)
        {
            if (targets.Count > 0)
            {
                playerData.udd();
            }
        }

        /// <summary>
        /// Same falloff as __n4bf0d03ca8f23a8fe59baa01 but measured in the x/z plane only, so
        /// height differences don't reduce damage here.
        /// </summary>
        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision collision)
        {
            Vector3 targetPosition = collision.__nbd4fc42a21f1f860a1030e6e();
            float x = targetPosition.x - floatingObject.position.x;
            float z = targetPosition.z - floatingObject.position.z;
            float distance = Mathf.Sqrt(x * x + z * z);
            float attack = this.attack;
            if (distance > this.radius)
            {
                attack = 0f;
            }
            else if (distance > 50f)
            {
                attack *= (0.5f + 0.5f * ((this.radius - distance) / (this.radius - 50f)));
            }

            // The direction flag is the inverse of the target's own facing flag, and the attack
            // counts as a partner skill when owned and as the user's otherwise.
            return (DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), attack,
                !collision.__n1f18d650d205d71d934c3646(), true,
                !MonoBasicLevel.levelManager.arpf() ? 0.1f : 0f, 0f, AttackData.AttackFeature.Normal,
                AttackData.AttackType.EluBigbang, (this.playerData != null) ? AttackData.AttackSource.PartnerSkill : AttackData.AttackSource.User,
                AttackData.AttackRange.Area, AttackData.AttackMode.Normal, AttackData.AttackLevel.EluChase)));
        }

        /// <summary>
        /// Takes the owner's value when there is an owner, else this object's for_platform.
        /// </summary>
        public override int __nce43ee4403938454977cd110()
        {
            if (this.playerData != null)
            {
                return playerData.__nce43ee4403938454977cd110();
            }

            return for_platform;
        }

        /// <summary>
        /// Ends the area at once, skipping the ending phase.
        /// </summary>
        public void __n1b9182302d3fd5a06d908f10()
        {
            this.isFinished = true;
        }
    }
}
