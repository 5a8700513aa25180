// Stand-in for the engine's ExecuteInEditMode attribute: the editor is not here; nothing at run time.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
