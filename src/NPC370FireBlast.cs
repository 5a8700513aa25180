/*
 * Delayed area blast owned by a BaseNPC. About half a second after it spawns, it marks the main
 * player's position with a hint effect, or falls back to its own spawn point when the player can't
 * be hit. Two seconds after that it moves onto the mark, runs two range queries, and plays the
 * explosion effect, camera shake and sound. UpdateBehaviour drives both stages from one countdown,
 * and the Phase value it sets between the two queries decides what GetHitLimit returns. IsFinished
 * turns true after the blast, and Cleanup then removes the hint and schedules both sound objects
 * for destruction.
 */
namespace QuavaVan
{
    using UnityEngine;
    using System.Collections.Generic;

    public class NPC370FireBlast : BaseDynamicObject, IAttackerV2, IRemover
    {
        private const int ID = 536881408;
        
        protected const float ActivationDelay = 0.5f;
        protected const float WarmupDuration = 1.5f;
        protected const float HintDuration = 2.0f;
        protected const float ShockDelay = 0.5f;

        protected const int PhaseIdle = 0;
        protected const int PhaseTriggered = 1;
        
        /// <summary>
        /// Passed unchanged as the damage ratio of every AttackData this blast builds.
        /// </summary>
        private float m_fDamageRatio = 0;
        /// <summary>
        /// Hit limit while Phase is PhaseIdle, truncated to an int by GetHitLimit, so 3.7 gives 3.
        /// </summary>
        private float m_fMaxDamageRatio = 0;
        private float m_fAttackFlyAngle = 0;

        private Vector3 m_v3Pos = Vector3.zero;
        /// <summary>
        /// Stays Vector3.zero until a target point is chosen, so the zero check in UpdateBehaviour
        /// stops choosing once it holds a non-zero point.
        /// </summary>
        private Vector3 m_v3PosHint = Vector3.zero;
        /// <summary>
        /// Counts down from 2.5 seconds. The time elapsed, m_fDetailAttackCountDown minus this
        /// value, times the hint stage, and the value going below zero fires the blast.
        /// </summary>
        private float m_fHintCountDown = 0;
        private float m_fDetailAttackCountDown = 0;
        /// <summary>
        /// Set once the blast has fired, so the blast runs a single time and IsFinished reports
        /// true.
        /// </summary>
        private bool m_bAttacked = false;
        protected GameObject HintObject;

        private BaseNPC m_Owner;

        protected int Phase;

        protected AudioSource ExplodeAudio;
        protected AudioSource StartAudio;

        public NPC370FireBlast(GameObject p_Prefab, Vector3 p_v3InitPos, int p_iCampID, float fDamageRatio, float fMaxDamageRatio, float fAttackFlyAngle, BaseNPC p_Owner)
            : base(p_Prefab, ID, p_v3InitPos.x, p_v3InitPos.z, p_iCampID, false, false)
        {
            m_fDamageRatio = fDamageRatio;
            m_fMaxDamageRatio = fMaxDamageRatio;
            m_fAttackFlyAngle = fAttackFlyAngle;
            m_Owner = p_Owner;
            m_bAttacked = false;
            // Blast timing: the hint appears once more than 0.5 s has elapsed and the blast fires
            // at 2.5 s, so the hint shows for about 2.0 s.
            m_fDetailAttackCountDown = 2.5f;
            m_fHintCountDown = m_fDetailAttackCountDown;
            m_v3Pos = p_v3InitPos;
            m_v3PosHint = Vector3.zero;
            // Each blast creates its own two sound objects, and Cleanup destroys them once their
            // clips have had time to play.
            StartAudio = (GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Audio/Sound/NPC/NPC370/NPC370FoxFireShockStart")) as GameObject).GetComponent<AudioSource>();
            StartAudio.loop = false;
            ExplodeAudio = (GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Audio/Sound/NPC/NPC370/NPC370FoxFireShockExplode")) as GameObject).GetComponent<AudioSource>();
            ExplodeAudio.loop = false;
        }

        protected override void UpdateEffects()
        {
            // Nothing to pause or resume until UpdateBehaviour has created the hint.
            if (HintObject == null)
                return;

            if (MonoBasicLevel.levelManager.isPausingByNPCReview())
                ShurikenParticleManager.setHibernate(HintObject.transform);
            else
                ShurikenParticleManager.setGrowth(HintObject.transform);
        }

        protected override void UpdateBehaviour()
        {
            m_fHintCountDown -= Time.deltaTime;
            
            // Fires on the first frame the countdown passes zero. From then on m_bAttacked routes
            // every frame to the else branch, where the non-zero m_v3PosHint makes it do nothing.
            if (m_fHintCountDown < 0.0f && !m_bAttacked)
            {
                m_bAttacked = true;
                // Moves the blast onto the hinted point first, so the range queries and
                // CreateAttackData measure from there.
                m_knRectTee.position = m_v3PosHint;
                // Phase is set before each query, so GetHitLimit returns m_fMaxDamageRatio during
                // the first query and 99999 during the second. It stays PhaseTriggered afterwards.
                Phase = PhaseIdle;
                List<ICollision> list_ = InteractiveManager.GetBodyCollisionWithinRange(this, new int[] { 1073741824 }, new int[] { 1 });
                Phase = PhaseTriggered;
                List<ICollision> listWall = InteractiveManager.GetBodyCollisionWithinRange(this, new int[] { 536872960, 536877824, 537920512, 537920768, 537921024, 537919744 }, new int[] { 49 });
                
                if (HintObject)
                    ShurikenParticleManager.setRelease(HintObject.transform);

                // The explosion effect is offset 10 units along -z from the hint point.
                MonoBasicLevel.levelManager.GetEffectManager().PlayEffectAt(23, m_v3PosHint + new Vector3(0, 0, -10), 1);
                MonoBasicLevel.levelManager.GetCameraController().ShockWave(0.4f, 15f);
                if (!AudioGeneralLogicV2.isMute())
                    ExplodeAudio.Play();
            }
            else if (m_fDetailAttackCountDown - m_fHintCountDown > ShockDelay)
            {
                if (m_v3PosHint == Vector3.zero)
                {
                    BasicPlayer player = MonoBasicLevel.levelManager.GetMainPlayer();
                    if (player != null && player.IsHittable())
                    {
                        // Aims at the player's position at this moment. The hint does not follow
                        // the player afterwards.
                        m_v3PosHint = player.GetPosition();
                        HintObject = GetFireHint(m_v3PosHint);
                    }
                    else
                        m_v3PosHint = m_v3Pos;
                    
                    if (!AudioGeneralLogicV2.isMute())
                        StartAudio.Play();
                }
            }
        }
        public override bool IsFinished()
        {
            // False until the blast frame, true from then on.
            return m_bAttacked;
        }

        public override void Activate()
        {
            base.Activate();
        }

        public override void Cleanup()
        {
            base.Cleanup();

            if (HintObject)
            {
                // The hint is destroyed outright, whether or not its particles were already
                // released.
                GameObject.Destroy(HintObject);
                HintObject = null;
            }

             // Destruction is delayed by the clip length so a sound that just started can finish.
             UnityEngine.Object.Destroy(ExplodeAudio.gameObject, ExplodeAudio.clip.length);
             UnityEngine.Object.Destroy(StartAudio.gameObject, StartAudio.clip.length);
        }

        public override int __n2b4c342f5433ebe591a1da77() => GetHitLimit();

        /// <summary>
        /// Looks only at Phase, which UpdateBehaviour switches around its two queries. Before the
        /// blast Phase keeps its default of 0, which equals PhaseIdle.
        /// </summary>
        public override int GetHitLimit()
        {
            float fDamageRatio = 0;

            switch (Phase)
            {
                case PhaseIdle:
                    {
                        fDamageRatio = m_fMaxDamageRatio;
                    }
                    break;
                case PhaseTriggered:
                    {
                        fDamageRatio = 99999;
                    }
                    break;
            }

            return (int)fDamageRatio;
        }

        public override float GetDamageMultiplier()
        {
            return 1.0f;
        }

        public override IEntity GetOwner()
        {
            return m_Owner;
        }
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target) => CreateAttackData(target);

        public AttackData CreateAttackData(ICollision target)
        {
            Vector3 targetPos = target.GetPosition();

            // The facing flag is true when the target lies at smaller x than the blast. The last
            // argument is the target's bearing in radians on the x-z plane, from Mathf.Atan2.
            return DataLogicV2.FinalizeAttackData(new AttackData(GetOwner(), m_fDamageRatio, (target.GetPosition().x - m_knRectTee.position.x < 0), true, m_fAttackFlyAngle, Mathf.Atan2(targetPos.z - m_knRectTee.position.z, targetPos.x - m_knRectTee.position.x)));
        }
        private GameObject GetFireHint(Vector3 p_v3Pos)
        {
            GameObject Obj = GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Effect/PureParticle/NPC_370FireShockHint")) as GameObject;
            Obj.name = "NPC_370FireShockHint";
            
            // The root and four named children all get render queue 3100. Each Find needs that
            // child to exist under the prefab, or the chained renderer access fails.
            Obj.transform.renderer.materials[0].renderQueue = 3100;
            Obj.transform.Find("AuraCircle2").renderer.materials[0].renderQueue = 3100;
            Obj.transform.Find("Circle").renderer.materials[0].renderQueue = 3100;
            Obj.transform.Find("Rays").renderer.materials[0].renderQueue = 3100;
            Obj.transform.Find("Spot").renderer.materials[0].renderQueue = 3100;
            
            Obj.transform.position = p_v3Pos;

            return Obj;
        }
    }
}
