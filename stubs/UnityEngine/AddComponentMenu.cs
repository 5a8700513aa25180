// Stand-in for the engine's AddComponentMenu attribute: an editor menu entry; nothing at run time.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
