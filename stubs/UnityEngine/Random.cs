// Stand-in for the engine's Random: seedable random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random();
        private static int _seed;

        // Setting the seed restarts the sequence, so runs with one seed repeat.
        public static int seed
        {
            get { return _seed; }
            set { _seed = value; _random = new System.Random(value); }
        }

        public static float value => (float)_random.NextDouble();

        public static float Range(float min, float max) => min + (max - min) * value;

        // The int form leaves max out, as in the engine; a reversed range runs down from min, an empty one gives min.
        public static int Range(int min, int max) =>
            max > min ? _random.Next(min, max) : max < min ? min - _random.Next(0, min - max) : min;

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = value * 2f * Mathf.PI;
                float radius = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
            }
        }
    }
}
