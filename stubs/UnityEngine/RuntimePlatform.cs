// Stand-in for the engine's RuntimePlatform: the stand-in plays an Android phone.
namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
}
