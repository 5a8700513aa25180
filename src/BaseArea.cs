/*
 * An invisible trigger area with a spawned particle effect. It waits half a second in the
 * create-wait state, then checks the player's ground distance on each logic step. On contact it
 * moves to destroy-wait, and IsFinished reports that state. Destroy removes the effect before the
 * base removes the area's own object.
 */
using UnityEngine;
namespace QuavaVan
{
    /**
	* 区域(不可见碰撞体)
	*/
    public class BaseArea : BaseStaticObject
    {
        protected const int STATUS_NORMAL = 0;
        protected const int STATUS_DESTROY_WAIT = 1;
        protected const int STATUS_CREATE_WAIT = 2;
        private GameObject effect;
        protected float timer = 0.5f;
        protected string particlePath = "Effect/PureParticle/DestinationParticle";
        public BaseArea(Transform src, int id, int x, int y, int z)
            : base(src, id, x, y, z)
        {
            Init();
        }
        /// <summary>
        /// This runs after the base constructor, so m_transform.position is already set when the
        /// effect copies it. The effect's Z is then forced to 500 whatever the area's depth.
        /// </summary>
        protected void Init()
        {
            m_status = STATUS_CREATE_WAIT;
            effect = Object.Instantiate(AssetBundleManager.GetInstance().Load(particlePath)) as GameObject;
            effect.transform.position = m_transform.position;
            effect.transform.SetZ(500);
            effect.renderer.materials[0].renderQueue = 3100;
        }

        protected override void UpdateView()
        {
            throw new MoleExceptions.InvalidStateException();
        }

        protected override void UpdateLogic()
        {
            // The case labels are the literal values of STATUS_CREATE_WAIT (2), STATUS_NORMAL (0)
            // and STATUS_DESTROY_WAIT (1). Destroy-wait does nothing, so CheckTrigger stops
            // running after the first trigger.
            switch (m_status)
            {
                case 2:
                    {
                        // timer starts at 0.5 seconds, so at 60 frames per second about 30 logic
                        // steps pass before the player is checked.
                        timer -= Time.deltaTime;
                        if (timer <= 0)
                        {
                            m_status = STATUS_NORMAL;
                        }
                        break;
                    }
                case 0:
                    {
                        CheckTrigger(MonoBasicLevel.levelManager.GetPlayer());
                        break;
                    }
                case 1:
                    break;
            }
        }
        protected virtual void CheckTrigger(BasicPlayer character)
        {
            Vector3 characterPos = character.GetPosition();
            // Distance is measured on the X/Z plane only. For example, a player at x 10, z 0 and
            // an area at x 13, z 4 are 5 apart, which triggers if the table range is above 5.
            float range = Vector2.Distance(new Vector2(characterPos.x, characterPos.z), new Vector2(m_transform.position.x, m_transform.position.z));
            if (range < StaticObjectData.GetAttackRange(m_id))
            {
                this.Trigger();
            }
        }
        public virtual void Trigger()
        {
            m_status = STATUS_DESTROY_WAIT;
        }
        //是否已经触发
        public override bool IsFinished()
        {
            return m_status == STATUS_DESTROY_WAIT;
        }
        public override void Destroy()
        {
            if (effect)
            {
                Object.Destroy(effect);
            }
            base.Destroy();
        }
    }
}
