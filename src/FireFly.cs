using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A firefly the sniper's shots send out. FlyTo sends it toward a point at a speed; it is
    /// removed once it gets there or its life runs out.
    /// </summary>
    public class FireFly : BaseDynamicObject
    {
        private const float LifeTime = 10f;

        private readonly IEntity owner;
        private Vector3 target;
        private float speed;
        private bool flying;
        private float life = LifeTime;
        private bool arrived;

        public FireFly(GameObject obj, int x, int z, int id, IEntity owner) : base(obj, 536891392, x, z, id, false, false) // the type the player and the sniper count and recall fireflies by
        {
            this.owner = owner;
            objectTransform.position = new Vector3(x, 0f, z);
        }

        public void FlyTo(Vector3 target, float speed)
        {
            this.target = target;
            this.speed = speed;
            flying = true;
            arrived = false;
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            if (MonoBasicLevel.levelManager.arpa())
                return;
            life -= Time.deltaTime;
            if (!flying)
                return;
            objectTransform.position = Vector3.MoveTowards(objectTransform.position, target, speed * Time.deltaTime);
            if (objectTransform.position == target)
            {
                flying = false;
                arrived = true;
            }
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        public override bool __nab897fbdedfa502b2d839b6a() => arrived || life <= 0f;

        public override IEntity __n52b8ce9529783f5de541b487() => owner;
    }
}
