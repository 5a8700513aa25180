/*
 * Lowers the player's defence by writing decDefenseRatio into the player's fragile value every
 * frame. It also shows a particle parented to the hips and, unless spatial audio is muted, plays a
 * one-shot debuff sound. The buff removes itself when the player is dead. End zeroes the value,
 * stops emission and destroys the sound object.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FragileBuff : BasePlayerBuff
    {
        private SafeFloat _decDefenseRatio;

        protected GameObject _fgltParticle;

        protected AudioSource _efSrc;

        public FragileBuff(BasicPlayer player, float decDefenseRatio, float continueTime) : base(continueTime, player, 11)
        {
            _decDefenseRatio = new SafeFloat(decDefenseRatio);
        }

        public override void Begin()
        {
            _fgltParticle = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/FragileParticle")) as GameObject;
            // Parenting to the hips makes the particle follow the body; it sits 200 units up in
            // local space.
            _fgltParticle.transform.parent = player.GetPLHips();
            _fgltParticle.renderer.materials[0].renderQueue = 3100;
            _fgltParticle.transform.localPosition = new Vector3(0f, 200f, 5f);
            if (!AudioGeneralLogicV2.IsMuteSpat())
            {
                _efSrc = (Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/WeaponEffect/Debuff")) as GameObject).GetComponent<AudioSource>();
                _efSrc.loop = false;
                _efSrc.Play();
            }
        }

        protected override void OnUpdate()
        {
            // The death check comes first, so a dead player's value is not rewritten before
            // removal.
            if (player.IsDead())
            {
                Remove();
                return;
            }
            player.plyrFragileFDecValue.value = _decDefenseRatio.value;
            if (_fgltParticle != null)
            {
                // Local z is -5 when the player is on the sprite left, and 5 otherwise.
                _fgltParticle.transform.SetLocalPositionZ((!player.IsOnSpriteLeft()) ? 5 : -5);
            }
        }

        public override void End()
        {
            player.plyrFragileFDecValue.value = 0f;
            if (_fgltParticle != null)
            {
                _fgltParticle.particleEmitter.emit = false;
            }
            if (_efSrc != null)
            {
                Object.Destroy(_efSrc.gameObject);
            }
        }
    }
}
