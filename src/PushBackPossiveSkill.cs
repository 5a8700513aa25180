/*
 * Extends the untouchable effect with an automatic push back. After the base effect update, each
 * frame adds to a timer. Once more than CoolDownTime has passed and a living opponent is within
 * VisionRadius, it calls the owner's PushBack and restarts the timer.
 */
using UnityEngine;

namespace QuavaVan {
    public class PushBackPossiveSkill : UnTouchPossiveSkill {
        public const float VisionRadius = 200f;
        public const float PushBackRadius = 40; // 触发弹退的半径
        public const float CoolDownTime = 0.3f;
        private BasicPlayer owner;
        private float timer;

        public PushBackPossiveSkill(BasicPlayer _belongsTo) : base(_belongsTo.GetSkillSpawnTransform()) {
            this.owner = _belongsTo;
        }

        public override void Update() {
            base.Update();
            // The timer keeps growing while no enemy is near, so the push fires on the first frame
            // an enemy comes within range.
            timer += Time.deltaTime;
            if (timer > CoolDownTime) {
                if (HasEnemyInVision()) {
                    owner.PushBack();
                    timer = 0;
                }
            }
        }
        
        private bool HasEnemyInVision() {
            System.Collections.Generic.List<ICollision> s = CollisionManager.GetCollisionsByCamp(EntityData.GetOpponentCamp(owner.GetCamp()));
            for (int i = 0; i < s.Count; i++) {
                if (!s[i].IsAlive())
                    continue;
                if (CollisionManager.GetDistance(owner, s[i]) < VisionRadius) {
                    return true;
                }
            }
            return false;
        }
    }
}
