// Part of the engine stand-in (not Unity API): Instantiate's copy of a component's field values, as the
// engine copies what it serializes (public or [SerializeField] fields of serializable types; references
// into the copied tree point at the copies). The stand-in components of stubs/ copy all their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Instantiation
    {
        internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && !engineType) continue;
                    if (!engineType && !(f.IsPublic && !f.IsNotSerialized || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (!engineType && !Serializable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, engineType));
                }
            }
        }

        static bool Serializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            // A jagged array such as int[][] passes here, as does a list of lists; Unity's
            // serializer skips such nested containers.
            if (type.IsArray) return type.GetArrayRank() == 1 && Serializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
            if (type.IsValueType) return type.Namespace == "UnityEngine" || type.IsSerializable;
            return type.IsSerializable && !type.IsGenericType && !typeof(Delegate).IsAssignableFrom(type);
        }

        static object CopyValue(object value, Dictionary<object, object> map, bool engineType)
        {
            if (value is Object o) return map.TryGetValue(o, out object copy) ? copy : value;
            if (engineType) return value;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, false), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map, false));
                return copy;
            }
            // Any other value, such as an instance of a serializable class, comes back unchanged,
            // so the original and the copy share that instance; Unity gives the clone its own
            // instance of such a class.
            return value;
        }
    }
}
