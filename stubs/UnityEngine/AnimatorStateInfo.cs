// Stand-in for the engine's AnimatorStateInfo: the state an Animator layer is in and how far it has played.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string stateName;

        public int nameHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }

        // A state is named by its own name or by its path with the layer in front.
        public bool IsName(string name) =>
            stateName != null && name != null
            && (name == stateName || name.EndsWith("." + stateName) || stateName.EndsWith("." + name));
    }
}
