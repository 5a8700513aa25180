// Stand-in for the engine's GameObject: a live object with a name, tag, layer, active flag, a Transform
// and components; Find by name or path, FindWithTag, and the component calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool keptOnLoad;
        internal bool isAsset;       // a loaded prefab: not in the scene, not updated, found by no Find
        internal bool isPlaceholder; // blank art: a Find or GetComponent that finds nothing makes what is asked
        internal System.Text.Json.JsonElement savedFields; // a shipped prefab file's part for this object (see StandIn.ApplyPrefabFile)
        Transform cachedTransform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            cachedTransform = new Transform();
            cachedTransform.owner = this;
            components.Add(cachedTransform);
            if (!asset) StandIn.Register(this);
        }

        public Transform transform { get { return cachedTransform; } }

        public GameObject gameObject { get { return this; } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = cachedTransform; t != null; t = t.parent)
                    if (!t.gameObject.activeFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool before = activeInHierarchy;
            activeFlag = value;
            bool after = activeInHierarchy;
            if (before != after) StandIn.HierarchyActiveChanged(this, after);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public Component AddComponent(Type componentType) { return StandIn.AddComponent(this, componentType); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(string className)
        {
            Type t = StandIn.FindType(className);
            return t == null ? null : AddComponent(t);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.isDestroyed) return c;
            // The engine holds no bare Renderer: the renderer of blank art (a model's skin) is a skinned mesh renderer.
            if (isPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                return StandIn.AddComponent(this, type == typeof(Renderer) ? typeof(SkinnedMeshRenderer) : type, true);
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            Type t = StandIn.FindType(type);
            return t == null ? null : GetComponent(t);
        }

        public T GetComponentInChildren<T>()
        {
            Component[] all = GetComponentsInChildren(typeof(T), false);
            if (all.Length > 0) return (T)(object)all[0];
            // Unlike Unity, which gives null when nothing in this object or its children holds the
            // type, blank art falls back to GetComponent and so adds the component to itself.
            return isPlaceholder ? GetComponent<T>() : default(T);
        }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeFlag) return;
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.isDestroyed) found.Add(c);
            foreach (Transform child in cachedTransform.ChildList()) child.gameObject.CollectInChildren(type, includeInactive, found);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(typeof(T), includeInactive);
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++) result[i] = (T)(object)all[i];
            return result;
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in StandIn.LiveObjects())
                {
                    if (go.transform.parent != null || go.name != first || !go.activeInHierarchy) continue;
                    if (slash < 0) return go;
                    Transform t = go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in StandIn.LiveObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        // The project tags a prefab with its own name: a blank prefab is tagged so when loaded (see
        // Resources.Placeholder), and other untagged blank objects (scene objects, blank children) answer
        // to a tag that is their name.
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any string is taken as a tag here; Unity throws a UnityException when the tag is not
            // defined in the project, both here and in FindWithTag.
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in StandIn.LiveObjects())
                if (go.activeInHierarchy && (go.tag == tag || go.isPlaceholder && go.tag == "Untagged" && go.name.Replace("(Clone)", "") == tag)) found.Add(go);
            return found.ToArray();
        }
    }
}
