/*
 * Keeps an ice ring on the player's hips and, every interlvl seconds, calls
 * InteractiveManager.Attack on all enemies of the player's side with this buff and the argument
 * 54. It reports cldBffLvl as its buff id, and the IIceColdBuffer member returns an id taken from
 * the player. The ring is created on the first update that finds it missing and destroyed by End
 * or Destroy. The buff removes itself once the player is not alive.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class IceHaloBuff : BasePlayerBuff, IIceColdBuffer
    {
        private GameObject _iceHalo;

        private SafeFloat _interlvl;

        private SafeInt _cldBffLvl;

        private float _remainHar;

        public IceHaloBuff(BasicPlayer player, float interlvl, int cldBffLvl) : base(9999999.0f, player, 43)
        {
            _interlvl = new SafeFloat(interlvl);
            _cldBffLvl = new SafeInt(cldBffLvl);
            // The first hit comes one interval after the first updates.
            _remainHar = _interlvl.value;
        }

        protected override void OnUpdate()
        {
            if (_iceHalo == null)
            {
                _iceHalo = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/IceRing")) as GameObject;
                _iceHalo.transform.position = player.GetPosition();
                _iceHalo.renderer.materials[0].renderQueue = 3100;
                _iceHalo.transform.Find("IceRing1").renderer.materials[0].renderQueue = 3100;
                // Setting the parent keeps the world position set above, so the ring starts at the
                // player and then follows the hips.
                _iceHalo.transform.parent = player.GetPLHips();
            }
            // The timer only runs while positive. For example, an interlvl of 2 gives hits at 2, 4
            // and 6 s, until End sets the timer to 0.
            if (_remainHar > 0f)
            {
                _remainHar -= Time.deltaTime;
                if (_remainHar <= 0f)
                {
                    _remainHar = _interlvl.value;
                    List<ICollision> list = InteractiveManager.Attack(this, EntityData.GetAllEnemyList(player.IsAlly()), 54);
                }
            }
            if (player.IsAlive() == false)
            {
                Remove();
            }
        }

        public override void End()
        {
            _remainHar = 0f;
            if (_iceHalo != null)
            {
                Object.Destroy(_iceHalo);
            }
        }

        public override void Destroy()
        {
            Object.Destroy(_iceHalo);
        }

        public override int GetBuffID()
        {
            return _cldBffLvl.value;
        }

        /// <summary>The id of the player the cold comes from.</summary>
        public int __na768f894220cdae2ac798d95()
        {
            return player.__nce43ee4403938454977cd110();
        }

        public int GetAttackPerspective()
        {
            return player.GetAttackPerspective();
        }
    }
}
