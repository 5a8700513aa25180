/*
 * Keeps timed attack-up buffs for a single BasicPlayer, one per weapon category name.
 * beginAttackUpBuff writes the multiplier into the player field for that category, starts or
 * restarts one shared ring effect, and records a countdown. update, called once per frame, drains
 * every countdown by Time.deltaTime and calls endAttackUpBuff when one runs out. endAttackUpBuff
 * zeroes that field and stops the effect once no buff is left. destory is the teardown: it drops
 * all timers, zeroes all eight fields and destroys the effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class AttackUpBuffPossiveSkill
    {
        /// <summary>
        /// Asset loaded through AssetBundleManager when the first buff begins; that one instance
        /// serves every active buff.
        /// </summary>
        private const string possiveSkillEffect = "Effect/PureParticle/Ring2";
        /// <summary>
        /// Passed to localPosition_X and localPosition_Y right after the effect is placed on the
        /// player's position, both when it is created and on every update.
        /// </summary>
        private const int offset_x = -5;
        private const int offset_y = -10;

        private BasicPlayer selfPlayer;
        /// <summary>
        /// Remaining seconds for each active category name. A name is present only while its buff
        /// runs, and the entry count decides when the shared effect stops.
        /// </summary>
        private Dictionary<string, SafeFloat> weaponMagnetic;
        /// <summary>
        /// Created on the first buff and kept between buffs, stopped rather than destroyed, until
        /// destory.
        /// </summary>
        private GameObject weaponMagneticEffect;

        public AttackUpBuffPossiveSkill(BasicPlayer controller)
        {
            selfPlayer = controller;
            weaponMagnetic = new Dictionary<string, SafeFloat>();
        }

        public void update()
        {
            // Iterates over a copy of the keys because endAttackUpBuff removes entries, and
            // removing from a Dictionary while enumerating its Keys throws.
            List<string> keyList = new List<string>(weaponMagnetic.Keys);
            foreach (var weaponkey in keyList)
            {
                // A timer ends on the frame when what is left no longer exceeds the frame time.
                // With 0.01 s left and a deltaTime of 0.016, the buff ends instead of going
                // negative. The SafeFloat is changed in place through the indexer, so the stored
                // entry holds the new value.
                if (weaponMagnetic[weaponkey].value > Time.deltaTime)
                {
                    weaponMagnetic[weaponkey].value -= Time.deltaTime;
                }
                else
                    endAttackUpBuff(weaponkey);
            }
            // The effect follows the player every frame, even while it is stopped between buffs.
            if (weaponMagneticEffect != null)
            {
                weaponMagneticEffect.transform.position = selfPlayer.getPosition();
                weaponMagneticEffect.transform.localPosition_X(offset_x);
                weaponMagneticEffect.transform.localPosition_Y(offset_y);
            }
        }

        public void destory()
        {
            // Teardown resets every category at once without going through endAttackUpBuff, so the
            // effect is destroyed directly rather than stopped.
            weaponMagnetic.Clear();
            selfPlayer.tvj.value = 0;
            selfPlayer.tvk.value = 0;
            selfPlayer.tvm.value = 0;
            selfPlayer.tvn.value = 0;
            selfPlayer.tvl.value = 0;
            selfPlayer.tvo.value = 0;
            selfPlayer.tvq.value = 0;
            selfPlayer.tvp.value = 0;
            //Destroy
            if (weaponMagneticEffect)
            {
                // Nulling the field afterwards lets a later beginAttackUpBuff create a fresh
                // instance instead of touching the destroyed one.
                UnityEngine.Object.Destroy(weaponMagneticEffect);
                weaponMagneticEffect = null;
            }
        }
        /// <summary>
        /// Starts or refreshes the buff for one category. The matching field receives attackUpkishu
        /// as given, and the timer is replaced, not extended: calling again with time 5 while 2 s
        /// remain leaves 5 s. A name outside the eight cases changes no field but still gets a
        /// timer and keeps the effect running.
        /// </summary>
        public void beginAttackUpBuff(string name, float time, float attackUpkishu)
        {
            switch (name)
            {
                case "pistol":
                    selfPlayer.tvj.value = attackUpkishu;
                    break;
                case "shotgun":
                    selfPlayer.tvk.value = attackUpkishu;
                    break;
                case "autogun":
                    selfPlayer.tvm.value = attackUpkishu;
                    break;
                case "sniper":
                    selfPlayer.tvn.value = attackUpkishu;
                    break;
                case "near":
                    selfPlayer.tvl.value = attackUpkishu;
                    break;
                case "rpg":
                    selfPlayer.tvo.value = attackUpkishu;
                    break;
                case "place":
                    selfPlayer.tvq.value = attackUpkishu;
                    break;
                case "throw":
                    selfPlayer.tvp.value = attackUpkishu;
                    break;
                default:
                    break;
            }
            // The first buff, or the first one after destory, instantiates the effect. Later buffs
            // only restart its particle systems if endAttackUpBuff stopped them.
            if (weaponMagneticEffect == null)
            {
                weaponMagneticEffect = MonoBehaviour.Instantiate(
                AssetBundleManager.getInstance().loadAsset(possiveSkillEffect)) as GameObject;
                weaponMagneticEffect.transform.position = selfPlayer.getPosition();
                weaponMagneticEffect.transform.localPosition_X(offset_x);
                weaponMagneticEffect.transform.localPosition_Y(offset_y);
                // Render queue 3100 on the first material of both children draws them after
                // Unity's default Transparent queue of 3000. Both child names must exist under the
                // prefab, or Find returns null and the access throws.
                weaponMagneticEffect.transform.Find("Ring_Kilo").renderer.materials[0].renderQueue = 3100;
                weaponMagneticEffect.transform.Find("DarknessFlash").renderer.materials[0].renderQueue = 3100;
            }
            else if (weaponMagneticEffect.particleSystem.isStopped)
            {
                weaponMagneticEffect.particleSystem.Play();
                weaponMagneticEffect.transform.Find("DarknessFlash").particleSystem.Play();
            }
            weaponMagnetic[name] = new SafeFloat(time);
        }
        /// <summary>
        /// Called from update when a timer runs out. The Remove result is not checked, so ending a
        /// name that has no timer still zeroes its field.
        /// </summary>
        protected void endAttackUpBuff(string name)
        {
            bool _check = weaponMagnetic.Remove(name);
            switch (name)
            {
                case "pistol":
                    selfPlayer.tvj.value = 0;
                    break;
                case "shotgun":
                    selfPlayer.tvk.value = 0;
                    break;
                case "autogun":
                    selfPlayer.tvm.value = 0;
                    break;
                case "sniper":
                    selfPlayer.tvn.value = 0;
                    break;
                case "near":
                    selfPlayer.tvl.value = 0;
                    break;
                case "rpg":
                    selfPlayer.tvo.value = 0;
                    break;
                case "place":
                    selfPlayer.tvq.value = 0;
                    break;
                case "throw":
                    selfPlayer.tvp.value = 0;
                    break;
                default:
                    break;
            }
            // Only the last remaining buff stops the shared effect. It is stopped rather than
            // destroyed, so beginAttackUpBuff can Play it again.
            if (weaponMagnetic.Count == 0)
            {
                if (weaponMagneticEffect != null)
                {
                    weaponMagneticEffect.particleSystem.Stop();
                    weaponMagneticEffect.transform.Find("DarknessFlash").particleSystem.Stop();
                }
            }
        }
    }
}
