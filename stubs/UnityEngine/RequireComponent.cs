// Stand-in for the engine's RequireComponent attribute: AddComponent first adds the components it names.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
