// Stand-in for the engine's AndroidJavaObject: the phone's Java side is not here. It keeps the calls it
// is given and answers with the type's default (an object answer is a new blank AndroidJavaObject).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            constructorArgs = args;
        }

        public string className { get; private set; }

        public object[] constructorArgs { get; private set; }

        // Every call made on this object, in order: the method name and its arguments.
        public List<KeyValuePair<string, object[]>> calls { get; } = new List<KeyValuePair<string, object[]>>();

        public void Call(string methodName, params object[] args) { calls.Add(new KeyValuePair<string, object[]>(methodName, args)); }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Answer<T>(methodName);
        }

        public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }

        static T Answer<T>(string methodName)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(methodName);
            return default(T);
        }
    }
}
