/*
 * Bridges animation calls to an NPC_370_Fox2 instance. InitState stores the NPC, and each public
 * action method other than DoRadialBlur passes its call straight to a _ClientOnly method on that
 * NPC. DoRadialBlur instead starts a coroutine that aims the main camera's RadialBlur and turns it
 * on for a short time. Awake, Start and Update are empty.
 */
using System.Collections;
using UnityEngine;

namespace QuavaVan
{
    public class MonoNPC370Fox2Script : MonoBehaviour
    {
        [System.NonSerialized]
        private NPC_370_Fox2 _baseNPC;

        public void Awake()
        {
        }

        public void Start()
        {
        }

        public void Update()
        {
        }

        /// <summary>
        /// Must run before any forwarding method below, because those methods dereference _baseNPC
        /// without a null check.
        /// </summary>
        public void InitState(NPC_370_Fox2 baseNPC)
        {
            _baseNPC = baseNPC;
        }

        public void ShakeCamera(float shakeTime)
        {
            this._baseNPC.chucksrun_ClientOnly(shakeTime);
        }

        public void DoRadialBlur(float shakeTime)
        {
            // When the MiscData setting is off, no coroutine starts and the blur stays as it was.
            if (MiscData.IsRadialBlurOn())
            {
                base.StartCoroutine(this.Shockwave(shakeTime));
            }
        }

        private const int xOffset = -150;
        private const int yOffset = 350;
        
        /// <summary>
        /// Centres the blur on the NPC in screen-normalised units, then keeps it enabled for a
        /// seconds. Example: collider x 1000, CameraLeft 300 and a screen width of 1100 give
        /// (1000-300-150)/1100 = 0.5. If _baseNPC is null, the blur is still switched on and off,
        /// but at its previous centre.
        /// </summary>
        private IEnumerator Shockwave(float a)
        {
            GameObject mainCamera = GameObject.FindWithTag("MainCamera");
            RadialBlur rb = mainCamera.GetComponent<RadialBlur>();
            if (_baseNPC != null)
            {
                Vector2 NPCpos = (Vector2)this._baseNPC.GetColliderCenter();
                int offsetX = MonoBasicLevel.levelManager.CameraLeft;
                rb._SunPositionX = (NPCpos.x - offsetX + xOffset) / Screen.width;
                rb._SunPositionY = (NPCpos.y + yOffset) / Screen.height;
                
            }
            rb.enabled = true;
            yield return new WaitForSeconds(a);
            rb.enabled = false;
        }

        public void DoClaw(int clawID)
        {
            this._baseNPC.doClaw_ClientOnly(clawID);
        }

        public void CreateKillerStone()
        {
            this._baseNPC.createKillerStone_ClientOnly();
        }

        public void FireShock()
        {
            this._baseNPC.FireShock_ClientOnly();
        }

        public void LoadBodyFire()
        {
            this._baseNPC.loadbodyfire_ClientOnly();
        }

        public void Seal()
        {
            this._baseNPC.innerSeal_ClientOnly();
        }

        public void FireBall()
        {
            this._baseNPC.ShotFireBall_ClientOnly();
        }

        public void EarthBurst()
        {
            this._baseNPC.earthBurst_ClientOnly();
        }

        public void Flame()
        {
            this._baseNPC.Flame_ClientOnly();
        }

        public void ChangeWind(string dirStr)
        {
            this._baseNPC.changeWind_ClientOnly(dirStr);
        }

        public void PlaySoundByID(int soundID)
        {
            this._baseNPC.playSoundByID_ClientOnly(soundID);
        }
    }
}
