// Stand-in for the engine's AndroidJavaRunnable: a C# method handed to the phone's Java side to run.
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();
}
