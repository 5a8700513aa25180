// Stand-in for the engine's Component: a part of a GameObject, with the GameObject's calls handed on.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner?.transform; } }

        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        /// <summary>
        /// Any string is taken as a tag here; Unity reports an error when the tag is not defined in
        /// the project.
        /// </summary>
        public bool CompareTag(string tag) { return owner.tag == tag; }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public Component GetComponent(string type) { return owner.GetComponent(type); }

        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }

        public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return owner.GetComponentsInChildren(type, includeInactive); }

        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }
}
