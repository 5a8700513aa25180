using UnityEngine;
namespace QuavaVan
{
    public abstract partial class BaseStaticObject : ICollision, IEntity
    {
        protected const float WIDTH = 0.5f;
        protected int m_srcId;
        protected Animation m_animation;
        protected Transform m_transform;
        protected int m_id;
        protected int m_status;
        protected float m_timer;
        protected bool m_Enable;
        protected bool canAttack;
        protected float m_CowardRange;
        protected abstract void UpdateView();
        protected abstract void UpdateLogic();
        public abstract bool IsFinished();
        protected BaseStaticObject()
        {
        }
        public BaseStaticObject(Transform src, int id, int x, int y, int z)
        {
            // m_srcId stores the z argument, which is never used as a position.
            m_srcId = z;
            m_transform = Object.Instantiate(src) as Transform;
            m_animation = m_transform.animation;
            // y sets depth Z directly, and the on-screen height is y scaled by WORLD_SCALE_Y.
            m_transform.position = new Vector3(x, y * LevelConstants.WORLD_SCALE_Y, y);
            m_id = id;
            m_Enable = true;
            this.canAttack = true;
            this.m_CowardRange = 0.5f;
        }

        public virtual void Destroy()
        {
            Object.Destroy(m_transform.gameObject);
            m_transform = null;
        }
        public virtual int GetSrcId()
        {
            return this.m_srcId;
        }
        public virtual void SetCanAttack(bool canAttack)
        {
            this.canAttack = canAttack;
        }
        public Transform GetObj()
        {
            return m_transform;
        }

        public void SetPosition(int x, int y)
        {
            m_transform.position = new Vector3(x, y * LevelConstants.WORLD_SCALE_Y, y);
        }

        public Vector3 GetPosition()
        {
            return m_transform.position;
        }
        public virtual int GetBodyRange()
        {
            return StaticObjectData.GetAttackRange(m_id);
        }
        public virtual int GetDefendRange()
        {
            return StaticObjectData.GetAttackRange(m_id);
        }
        public virtual int GetCollisionRange()
        {
            return StaticObjectData.GetAttackRange(m_id);
        }
        public virtual int GetAttackRange()
        {
            return StaticObjectData.GetAttackRange(m_id);
        }
        public virtual int GetHitRange()
        {
            return StaticObjectData.GetAttackRange(m_id);
        }
        public virtual float GetWeight()
        {
            return 1;
        }
        public int GetStaticObjectId()
        {
            return m_id;
        }
        public virtual bool IsActive()
        {
            // m_CowardRange starts at 0.5, so this returns false unless the value is later set
            // below zero.
            return m_CowardRange < 0;
        }
        public virtual bool IsFaceRight()
        {
            return true;
        }
        public IEntity GetEntity()
        {
            return this;
        }
    }
}
