// Part of the engine stand-in (not Unity API): finds a script's message methods by name, as the engine
// does (public or private, declared on the script's class or a base class), and calls them; an
// exception thrown in a message is logged and the caller goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Candidates(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                if (list.Count > 0) break;
            }
            found = list.ToArray();
            cache[(type, name)] = found;
            return found;
        }

        // Calls the message; returns what it returns (a coroutine's IEnumerator, say).
        internal static object Call(MonoBehaviour target, string name, object value, out bool found)
        {
            MethodInfo[] candidates = Candidates(target.GetType(), name);
            found = candidates.Length > 0;
            if (!found) return null;
            MethodInfo pick = null;
            foreach (MethodInfo m in candidates)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (value != null && ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value)) { pick = m; break; }
                if (value == null && ps.Length == 0) { pick = m; break; }
            }
            if (pick == null)
                foreach (MethodInfo m in candidates)
                    if (m.GetParameters().Length == 0) { pick = m; break; }
            if (pick == null) pick = candidates[0];
            object[] args = null;
            if (pick.GetParameters().Length == 1)
            {
                Type pt = pick.GetParameters()[0].ParameterType;
                args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            try
            {
                return pick.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }
}
