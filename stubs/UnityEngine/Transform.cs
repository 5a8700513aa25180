// Stand-in for the engine's Transform: the parent / children tree, local and world position, rotation
// and scale (world values are composed through the parents), Find by name and by path.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        Vector3 localPos = new Vector3(0f, 0f, 0f);
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = new Vector3(1f, 1f, 1f);

        internal Transform() { }

        internal List<Transform> ChildList() { return new List<Transform>(children); }

        internal void CopyLocal(Transform from)
        {
            localPos = from.localPos;
            localRot = from.localRot;
            localScl = from.localScl;
        }

        // Sets the parent without keeping the world values and without the active-state messages.
        internal void SetParentInternal(Transform p)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
        }

        // A new parent keeps the world position, rotation and scale, as in the engine.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (value == parentTransform) return;
                for (Transform t = value; t != null; t = t.parentTransform) if (t == this) return;
                Vector3 pos = position;
                Quaternion rot = rotation;
                Vector3 scale = LossyScale();
                bool wasActive = gameObject.activeInHierarchy;
                SetParentInternal(value);
                position = pos;
                rotation = rot;
                Vector3 ps = value == null ? new Vector3(1f, 1f, 1f) : value.LossyScale();
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
                bool nowActive = gameObject.activeInHierarchy;
                if (wasActive != nowActive && gameObject.activeFlag) StandIn.HierarchyActiveChanged(gameObject, nowActive);
            }
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        Vector3 LossyScale() { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.LossyScale(), localScl); }

        public int childCount { get { return children.Count; } }

        /// <summary>
        /// An out-of-range index throws the list's ArgumentOutOfRangeException here, whereas Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        // Finds a child by name, or a descendant by a path of names ("a/b/c").
        public Transform Find(string name)
        {
            if (name == null) return null;
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.name == part) { next = child; break; }
                // Unity's Find returns null for a missing child. Here, under a placeholder object,
                // a blank placeholder child with that name is created instead, so every path below
                // a placeholder resolves.
                if (next == null && t.gameObject.isPlaceholder)
                {
                    GameObject blank = new GameObject(part, t.gameObject.isAsset);
                    blank.isPlaceholder = true;
                    blank.transform.SetParentInternal(t);
                    next = blank.transform;
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localRot * Vector3.Scale(localScl, p) + localPos;
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }

        // Turns by the Euler angles about the object's own axes.
        public void Rotate(Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler(eulerAngles); }

    }
}
