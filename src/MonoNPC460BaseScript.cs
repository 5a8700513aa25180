/*
 * Forwards calls made on this Unity component to the NPC_460_Base stored by InitState, one member
 * call per method. HeatDistortExpand fixes apkv's count at 1, and MultiHeatDistortExpand fixes its
 * time at 1f. InitState must run before the other calls, because only PlaySound checks the stored
 * object for null.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class MonoNPC460BaseScript : MonoBehaviour
    {
        [NonSerialized]
        protected NPC_460_Base _baseNPC = null;

        public MonoNPC460BaseScript()
        {
        }

        public void Awake()
        {
        }

        public void Start()
        {
        }

        public void Update()
        {
        }

        public void InitState(NPC_460_Base baseNPC)
        {
            _baseNPC = baseNPC;
        }

        public void Looped()
        {
            _baseNPC.ppg();
        }

        public void ShakeCamera(float shakeTime)
        {
            _baseNPC.ppe(shakeTime);
        }

        public void PlaySound(int id)
        {
            if (_baseNPC != null)
            {
                _baseNPC.ppf(id);
            }
        }

        public void PlayFace(int faceID)
        {
            _baseNPC.ppe(faceID);
        }

        public void JetExplode()
        {
            _baseNPC.pph();
        }

        public void EngineFlash(float time)
        {
            _baseNPC.ppf(time);
        }

        public void HeatDistortExpand(float expandTime)
        {
            _baseNPC.apkv(1, expandTime);
        }

        public void MultiHeatDistortExpand(int expandTimes)
        {
            _baseNPC.apkv(expandTimes, 1f);
        }
    }
}
