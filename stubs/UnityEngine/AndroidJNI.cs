// Stand-in for the engine's AndroidJNI: the phone's Java bridge is not here, so attaching and detaching a thread do nothing.
namespace UnityEngine
{
    public static class AndroidJNI
    {
        public static int AttachCurrentThread()
        {
            return 0;
        }

        public static int DetachCurrentThread()
        {
            return 0;
        }
    }
}
