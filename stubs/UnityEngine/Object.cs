// Stand-in for the engine's Object: names, ids, the null test of a destroyed object, Destroy at the end
// of the frame, DontDestroyOnLoad, Instantiate (a copy of the object tree) and FindObjectsOfType.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int instanceId = ++nextId;
        string objectName = "";
        internal bool isDestroyed;
        internal bool beingDestroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A copy of an asset that is no GameObject (a material, a texture ...), for Instantiate.
        internal Object Copy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = ++nextId;
            return copy;
        }

        public int GetInstanceID() { return instanceId; }

        public override int GetHashCode() { return instanceId; }

        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && isDestroyed); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.isDestroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            StandIn.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            Transform root = go.transform;
            while (root.parent != null) root = root.parent;
            root.gameObject.keptOnLoad = true;
        }

        public static Object Instantiate(Object original) { return StandIn.Clone(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return StandIn.Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)StandIn.Clone(original, null, null); }

        // The live, active objects of the type (a disabled script or component counts as not there).
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in StandIn.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components)
                    if (c is T t && !(c is Behaviour b && !b.enabled)) found.Add(t);
            }
            return found.ToArray();
        }
    }
}
