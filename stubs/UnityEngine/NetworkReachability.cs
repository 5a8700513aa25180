// Stand-in for the engine's NetworkReachability.
namespace UnityEngine
{
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
}
