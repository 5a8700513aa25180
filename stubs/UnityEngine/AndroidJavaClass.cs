// Stand-in for the engine's AndroidJavaClass: a Java class of the phone, which is not here (see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
