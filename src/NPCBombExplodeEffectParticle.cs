/*
 * Plays a bomb explosion at scale 1.4 with a skin mesh and a ground mesh, each given a flasher in
 * the explosion color. When the countdown reaches 0.33 seconds, both flash once together.
 * UpdateTexture swaps both meshes to one of three materials by area type, and the float overload
 * of ResetParticle scales the whole object uniformly by a range. Cancel parks the object below the
 * scene and stops the clip and both flashers.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCBombExplodeEffectParticle : BasePreAnimatedParticle
    {
        private const float FLASH_TIMEOUT = 0.33f;
        private const float ANIMATION_SPEED = 1f;

        public const int BOMB_AOE_TYPE_SMALL_POISON = 0;
        public const int BOMB_AOE_TYPE_MEDIUM_POISON = 1;
        public const int BOMB_AOE_TYPE_LARGE_POISON = 2;
        
        protected Flasher skinFlasher;
        protected Flasher groundFlasher;

        public NPCBombExplodeEffectParticle(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 1.4f), index, level)
        {
            anim[ParticleData.ANIM_NAME[index]].speed = ANIMATION_SPEED;
            timeout /= ANIMATION_SPEED;
            skinFlasher = new Flasher(transform.Find("NPCBomb_Skin").renderer as SkinnedMeshRenderer, ParticleData.NPCBOMB_EXPLODE_COLOR, 0.34f, 1f, 0f, skipState: Flasher.FlashState.Off);
            // The shader is swapped before the ground flasher takes this renderer. UpdateTexture
            // repeats the swap because a newly assigned material brings its own shader.
            transform.Find("NPCBombExplodeGround").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            groundFlasher = new Flasher(transform.Find("NPCBombExplodeGround").GetComponent<MeshRenderer>(), ParticleData.NPCBOMB_EXPLODE_COLOR, 0.34f, 1f, 0f, skipState: Flasher.FlashState.Off);
        }

        public override void Update()
        {
            if (isPlaying())
            {
                timeout -= Time.deltaTime;
                // Only the skin flasher is checked, because both flashers are started on the same
                // frame here, so its state stands for the pair.
                if (timeout <= FLASH_TIMEOUT && !skinFlasher.IsFlashing())
                {
                    skinFlasher.StartFlash(1);
                    groundFlasher.StartFlash(1);
                }
                skinFlasher.Update();
                groundFlasher.Update();
            }
        }

        public override void Cancel()
        {
            if (!isAlive) { throw new MoleExceptions.InvalidStateException(); }
            isAlive = false;
            TransformExtension.SetPositionY(transform, -10000f);
            anim[ParticleData.ANIM_NAME[index]].time = 0f;
            anim.Stop();
            skinFlasher.Stop();
            groundFlasher.Stop();
        }

        public void UpdateTexture(int type)
        {
            switch (type)
            {
                // Each case loads one asset for both the ground and the skin. Only the number in
                // the asset path differs between types.
                case NPCBombExplodeEffectParticle.BOMB_AOE_TYPE_SMALL_POISON:
                    transform.Find("NPCBombExplodeGround").renderer.material = AssetBundleManager.GetInstance().loadAsset("Effect/Particle/NPCBombEffect1") as Material;
                    // Re-applied after the material swap, since the loaded material arrives with
                    // its own shader. The skin mesh gets no such swap.
                    transform.Find("NPCBombExplodeGround").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
                    transform.Find("NPCBomb_Skin").renderer.material = AssetBundleManager.GetInstance().loadAsset("Effect/Particle/NPCBombEffect1") as Material;
                    break;
                case NPCBombExplodeEffectParticle.BOMB_AOE_TYPE_MEDIUM_POISON:
                    transform.Find("NPCBombExplodeGround").renderer.material = AssetBundleManager.GetInstance().loadAsset("Effect/Particle/NPCBombEffect2") as Material;
                    transform.Find("NPCBombExplodeGround").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
                    transform.Find("NPCBomb_Skin").renderer.material = AssetBundleManager.GetInstance().loadAsset("Effect/Particle/NPCBombEffect2") as Material;
                    break;
                case NPCBombExplodeEffectParticle.BOMB_AOE_TYPE_LARGE_POISON:
                    transform.Find("NPCBombExplodeGround").renderer.material = AssetBundleManager.GetInstance().loadAsset("Effect/Particle/NPCBombEffect3") as Material;
                    transform.Find("NPCBombExplodeGround").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
                    transform.Find("NPCBomb_Skin").renderer.material = AssetBundleManager.GetInstance().loadAsset("Effect/Particle/NPCBombEffect3") as Material;
                    break;
                // Any other type leaves both materials unchanged.
                default:
                    break;
            }
        }
        /// <summary>
        /// This overload takes only a range. It stores the range and scales all three axes by it,
        /// so 1.5 gives a scale of (1.5, 1.5, 1.5). Position and playback are untouched.
        /// </summary>
        public void ResetParticle(float param)
        {
            range = param;
            transform.localScale = Vector3.one * range;
        }
    }
}
