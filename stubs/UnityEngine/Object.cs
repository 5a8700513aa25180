// Stand-in for the engine's Object: names, ids, the null test of a destroyed object, Destroy at the end
// of the frame, DestroyImmediate, DontDestroyOnLoad, Instantiate (a copy of the object tree) and FindObjectOfType.
using System;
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

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            StandIn.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static Object Instantiate(Object original) { return StandIn.Clone(original, null, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return StandIn.Clone(original, position, rotation, null);
        }

        public static Object Instantiate(Object original, Transform parent) { return StandIn.Clone(original, null, null, parent); }

        public static T Instantiate<T>(T original) where T : Object { return (T)StandIn.Clone(original, null, null, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)StandIn.Clone(original, position, rotation, null);
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in StandIn.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !(c is Behaviour b && !b.enabled)) found.Add(c);
            }
            return found.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
            return result;
        }
    }
}
