// Stand-in for the engine's Transform: the parent / children tree, local and world position, rotation
// and scale (world values are composed through the parents), Find by name and by path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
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

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform) return;
            for (Transform t = p; t != null; t = t.parentTransform) if (t == this) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentInternal(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool nowActive = gameObject.activeInHierarchy;
            if (wasActive != nowActive && gameObject.activeFlag) StandIn.HierarchyActiveChanged(gameObject, nowActive);
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null) t = t.parentTransform;
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return ChildList().GetEnumerator(); }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentTransform) if (t == p) return true;
            return false;
        }

        public void DetachChildren()
        {
            foreach (Transform child in ChildList()) child.SetParent(null, true);
        }

        public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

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

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }

        public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } set { rotation = FromTo(new Vector3(1f, 0f, 0f), value); } }

        public Vector3 up { get { return rotation * new Vector3(0f, 1f, 0f); } set { rotation = FromTo(new Vector3(0f, 1f, 0f), value); } }

        public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } set { rotation = FromTo(new Vector3(0f, 0f, 1f), value); } }

        static Quaternion FromTo(Vector3 from, Vector3 to)
        {
            Vector3 axis = Vector3.Cross(from, to);
            float angle = Vector3.Angle(from, to);
            if (axis.sqrMagnitude < 1e-12f) axis = angle > 90f ? Orthogonal(from) : new Vector3(0f, 0f, 1f);
            return Quaternion.AngleAxis(angle, axis.normalized);
        }

        static Vector3 Orthogonal(Vector3 v)
        {
            return System.Math.Abs(v.x) < 0.9f ? Vector3.Cross(v, new Vector3(1f, 0f, 0f)).normalized : Vector3.Cross(v, new Vector3(0f, 1f, 0f)).normalized;
        }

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

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.World ? translation : TransformDirection(translation));
        }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) localRot = localRot * q;
            else rotation = q * rotation;
        }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

        public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }

        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRot = localRot * q;
            else rotation = q * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude < 1e-12f) return;
            Quaternion look = FromTo(new Vector3(0f, 0f, 1f), dir.normalized);
            Vector3 upNow = look * new Vector3(0f, 1f, 0f);
            Vector3 wantUp = Vector3.Cross(dir.normalized, Vector3.Cross(new Vector3(0f, 1f, 0f), dir.normalized));
            if (wantUp.sqrMagnitude > 1e-12f) look = FromTo(upNow, wantUp.normalized) * look;
            rotation = look;
        }
    }

}
