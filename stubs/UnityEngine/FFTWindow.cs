// Stand-in for the engine's FFTWindow: the engine's values.
namespace UnityEngine
{
    public enum FFTWindow
    {
        Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris
    }
}
