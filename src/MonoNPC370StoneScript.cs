/*
 * Drives the visuals of a falling NPC370Stone through its transit states. Init links the stone,
 * registers OnTransit as its transit callback and caches two particle systems. OnLanding shakes
 * the camera, plays the landing particles and moves the stone to state 1, and Update speeds up the
 * particles while the stone is in state 1. When OnTransit receives state 2, it stops the particles
 * and may run StoneActivateIter, which ends by setting state 3. Init must run before the first
 * Update, because Update reads _stone and the cached particle systems.
 */
using System.Collections;
using UnityEngine;

namespace QuavaVan
{
    public class MonoNPC370StoneScript : MonoBehaviour
    {
        public void Init(NPC370Stone stone)
        {
            this._stone = stone;
            this._stone.setOnTransitFunc(new System.Action<int>(this.OnTransit));
            this._activeParticle = base.transform.Find("ActiveParticle").GetComponent<ParticleSystem>();
            this._lightParticle = base.transform.Find("LightParticle").GetComponent<ParticleSystem>();
        }

        public void Start()
        {
            // Queue 3100 draws these particles after Unity's default transparent queue of 3000.
            base.transform.Find("LandParticle").transform.renderer.materials[0].renderQueue = 3100;
            base.transform.Find("ExplodeParticle").transform.renderer.materials[0].renderQueue = 3100;
            base.transform.Find("LightParticle").transform.renderer.materials[0].renderQueue = 3100;
            base.transform.Find("ActiveParticle").transform.renderer.materials[0].renderQueue = 3100;
            base.transform.Find("ActiveParticle/Rays").transform.renderer.materials[0].renderQueue = 3100;
        }

        public void OnLanding()
        {
            MonoBasicLevel.levelManager.GetMonoWorldCamera().Shake(0.4f, 5f);
            base.transform.Find("LandParticle").GetComponent<ParticleEmitter>().emit = true;
            base.transform.Find("LightParticle").transform.particleSystem.Play();
            this._stone.doBoom_ClientOnly();
            this._stone.SetTransitState(1);
        }

        public void Update()
        {
            if (MonoBasicLevel.levelManager.IsGamePaused())
            {
                return;
            }
            if (this._stone.getCurTransit_ClientOnly() == 1)
            {
                // Progress runs from 0 to 1 as the transit timer falls, and Mathf.Lerp clamps it
                // to that range. Example: a timer of 0.6 gives 0.4, so the active particle starts
                // because 0.4 is above 0.3. Light speed becomes 0.85+0.4*9.35 = 4.59, active speed
                // becomes 1.35, and the timer is set to 5.4.
                float num = 1f - this._stone.GetTransitTimer();
                if (num > 0.3f && !this._activeParticle.isPlaying)
                {
                    this._activeParticle.Play();
                }
                this._lightParticle.playbackSpeed = Mathf.Lerp(0.85f, 10.200001f, num);
                float num2 = Mathf.Lerp(0.25f, 3f, num);
                this._activeParticle.playbackSpeed = num2;
                this._stone.SetTransitTimer(num2 * 4f);
            }
        }

        public void OnTransit(int newState)
        {
            if (newState == 2)
            {
                this._activeParticle.Stop();
                this._lightParticle.Stop();
                // The activation effect runs only while the stone's kill timer is positive.
                if (this._stone.getKillTimer() > 0f)
                {
                    base.StartCoroutine(this.StoneActivateIter());
                }
            }
        }

        public IEnumerator StoneActivateIter()
        {
            GameObject mainCamera;
            ReverseEffect rb;
            
            base.transform.Find("ExplodeParticle").particleSystem.Play();
            // ! 主要作用在镜头特效上
            mainCamera = GameObject.FindWithTag("MainCamera");
            rb = mainCamera.GetComponent<ReverseEffect>();
            rb.enabled = true;
            // Slow motion is added and removed as a pair around the 0.9 second wait, and the stone
            // is removed from the entity manager only after that wait.
            MonoBasicLevel.levelManager.AddSlowMotionCount();
            yield return new WaitForSeconds(0.9f);
            MonoBasicLevel.levelManager.RemoveSlowMotionCount();
            rb.enabled = false;
            MonoBasicLevel.levelManager.GetDynamicEntityManager().Remove(this._stone.getId());
            this._stone.SetTransitState(3);
        }

        private const float defaultReverseTime = 0.4f;
        private const float defaultStayTime = 0.3f;
        private const float defaultColorFactor = 12f;
        private NPC370Stone _stone;
        private ParticleSystem _activeParticle;
        private ParticleSystem _lightParticle;
    }
}
