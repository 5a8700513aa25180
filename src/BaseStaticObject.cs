/*
 * The common base for level objects that stand on the ground grid. The public constructor clones a
 * source transform and places it from grid coordinates, and every range query reads one
 * StaticObjectData value keyed by the type id. OnTick and the IsDestoryed, Destruct and Destory
 * entry points go through virtual hooks to UpdateLogic, IsFinished and Destroy. The ICollision and
 * IEntity members forward to the readable getters, so an override of either form takes effect.
 */
using UnityEngine;
namespace QuavaVan
{
    public abstract partial class BaseStaticObject : ICollision, IEntity
    {
        protected const float WIDTH = 0.5f;
        /// <summary>
        /// This is filled from the constructor's z argument, not from any position; GetSrcId and
        /// GetObjID both return it.
        /// </summary>
        protected int m_srcId;
        protected Animation m_animation;
        protected Transform m_transform;
        protected int m_id;
        protected int m_status;
        protected float m_timer;
        protected bool m_Enable;
        protected bool canAttack;
        /// <summary>
        /// The public constructor sets it to 0.5, so IsActive returns false until something sets it
        /// below zero.
        /// </summary>
        protected float m_CowardRange;
        protected virtual void UpdateView() { }
        protected virtual void UpdateLogic() { }
        public virtual bool IsFinished() { return false; }
        /// <summary>
        /// This constructor leaves every field at its default, including a null m_transform and a
        /// type id of 0.
        /// </summary>
        protected BaseStaticObject()
        {
        }
        public BaseStaticObject(Transform src, int id, int x, int y, int z)
        {
            m_srcId = z;
            m_transform = Object.Instantiate(src) as Transform;
            m_animation = m_transform.animation;
            // Grid x becomes world X, and grid y becomes world Z as well as world Y scaled by
            // WORLD_SCALE_Y. For example, x 100 and y 20 give (100, 20 × WORLD_SCALE_Y, 20).
            m_transform.position = new Vector3(x, y * LevelConstants.WORLD_SCALE_Y, y);
            m_id = id;
            m_Enable = true;
            this.canAttack = true;
            this.m_CowardRange = 0.5f;
        }

        public virtual void Destroy()
        {
            // Afterwards m_transform is null. GetPosition and SetPosition would then throw, while
            // the collision position member returns Vector3.zero.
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
        /// <summary>
        /// Body, defend, collision, attack and hit ranges all return the same table value unless a
        /// subclass overrides one of them.
        /// </summary>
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

        #region The manager's side and the short forms

        // Static objects are written in two forms: readable overrides (UpdateLogic, IsFinished,
        // Destroy) and short ones (the hooks below). The short hooks fall back on the readable
        // ones, so either form runs. The frame step is logic, then the view hook; UpdateView is
        // left to the classes that call it themselves.

        protected Animation vvx { get { return m_animation; } set { m_animation = value; } }
        protected Transform vvy { get { return m_transform; } set { m_transform = value; } }
        protected int vvz { get { return m_id; } set { m_id = value; } }
        protected int vwa { get { return m_status; } set { m_status = value; } }
        protected bool vwc { get { return m_Enable; } set { m_Enable = value; } }
        protected bool vwd { get { return canAttack; } set { canAttack = value; } }

        protected void vwg(int x, int y)
        {
            SetPosition(x, y);
        }

        public virtual void OnTick()
        {
            // With the view hook left empty, one tick runs UpdateLogic and nothing else.
            __nc555eab45d08845ae9f10d45();
        }

        public virtual void __nc555eab45d08845ae9f10d45()
        {
            __n4e399d0536e9eb556ea05e7c();
            __nca6c6588fa01171b20074034();
        }

        protected virtual void __n4e399d0536e9eb556ea05e7c()
        {
            UpdateLogic();
        }

        protected virtual void __nca6c6588fa01171b20074034()
        {
        }

        public virtual bool __nab897fbdedfa502b2d839b6a()
        {
            return IsFinished();
        }

        public virtual void __n064b59039fc2d97b04d82933()
        {
            Destroy();
        }

        public int GetObjID()
        {
            return m_srcId;
        }

        public int GetEntityClassID()
        {
            return m_id;
        }

        public virtual bool CanBeDestoryable()
        {
            return true;
        }

        public bool IsDestoryed()
        {
            // It reports IsFinished through the overridable hook, so a subclass that overrides
            // either one changes the answer.
            return __nab897fbdedfa502b2d839b6a();
        }

        public void Destruct()
        {
            __n064b59039fc2d97b04d82933();
        }

        /// <summary>
        /// An invalid object takes no part in the level (the manager invalidates all at its end);
        /// a new one is made valid.
        /// </summary>
        public void Invalidate(bool invalid)
        {
            m_Enable = !invalid;
        }

        public void Destory()
        {
            Destruct();
        }

        // ICollision and IEntity.
        public virtual Vector3 __nbd4fc42a21f1f860a1030e6e() { return (m_transform == null) ? Vector3.zero : m_transform.position; }
        public virtual int __nca358758f6d27e6cf4527293() { return GetBodyRange(); }
        public virtual int __n452ba1ddef80246c48be7690() { return GetDefendRange(); }
        public virtual int __ne77b9a9ae9e30b0dbdb6f510() { return GetCollisionRange(); }
        public virtual int __n2f0fd1e89b8de1d57292742e() { return GetAttackRange(); }
        public virtual int __n2b4c342f5433ebe591a1da77() { return GetHitRange(); }
        public virtual float __n01ba4719c80b6fe911b091a7() { return GetWeight(); }
        public virtual int __ndbc1b4c900ffe48d575b5da5() { return m_id; }
        /// <summary>
        /// An object counts as live only while it is enabled, still owns its transform and has not
        /// finished.
        /// </summary>
        public virtual bool __ne7cf46a078fed4fafd0b5e3a() { return m_Enable && m_transform != null && !__nab897fbdedfa502b2d839b6a(); }
        public virtual bool __n1f18d650d205d71d934c3646() { return IsFaceRight(); }
        /// <summary>
        /// This returns null, unlike GetEntity, which returns the object itself.
        /// </summary>
        public virtual IEntity __n52b8ce9529783f5de541b487() { return null; }

        #endregion
    }
}
