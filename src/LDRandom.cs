/*
 * Supplies random numbers from one shared static mt19937 generator, so reseeding with SetSeed
 * makes every later Value, RangeFloat and RangeInt call repeat the same sequence. The seed maker
 * draws from UnityEngine.Random instead and does not advance that stream. The abav and abaw
 * overloads forward to these methods, and TestRandom logs sample runs to show that reseeding
 * repeats the output.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class LDRandom
    {
        public static int GetRandomSpeedTreeSeed()
        {
            int returnSeed = 0;
            // Repeats until the result is nonzero, so zero is never returned.
            while (returnSeed == 0)
            {
                returnSeed = (int)(UnityEngine.Random.value * int.MaxValue);
            }
            return returnSeed;
        }

        public static void SetSeed(int _seed)
        {
            mt19937.sgenrand((uint)_seed);
        }

        public static float Value()
        {
            return (float)mt19937.genrand();
        }

        public static float RangeFloat(float a, float b)
        {
            // Scales the draw linearly from a toward b.
            return (float)(mt19937.genrand() * (b - a) + a);
        }

        /// <summary>
        /// The result is rounded down, so b is normally excluded: RangeInt(0, 10)
        /// gives 0..9.
        /// </summary>
        public static int RangeInt(int a, int b)
        {
            // Floor, not an int cast, keeps negative ranges right: RangeInt(-5, 0) with a draw of
            // 0.1 gives -4.5, which floors to -5, where a cast would truncate to -4. With a equal
            // to b the result is a.
            return (int)Math.Floor(mt19937.genrand() * (b - a) + a);
        }

        // The level designs call the generator under these names.
        public static int abav() { return GetRandomSpeedTreeSeed(); }

        public static void abav(int _seed) { SetSeed(_seed); }

        public static float abaw(float a, float b) { return RangeFloat(a, b); }

        public static int abaw(int a, int b) { return RangeInt(a, b); }

        public static void TestRandom()
        {
            int count = 10;

            for (int i = 0; i < count; ++i)
            {
                SuperDebug.Log(Verbosity.Info, "" + RangeInt(0, 10));
            }
            for (int i = 0; i < count; ++i)
            {
                SuperDebug.Log(Verbosity.Info, "" + RangeFloat(0f, 10f));
            }

            SuperDebug.Log(Verbosity.Info, "" + count + "values with seed 4379!!!!!!!!!!!");
            // The first and third seeded blocks use the same seed, so their logs should match,
            // while the block between them continues the stream.
            SetSeed(4379);
            for (int i = 0; i < count; ++i)
            {
                SuperDebug.Log(Verbosity.Info, "" + Value());
            }

            SuperDebug.Log(Verbosity.Info, "" + count + "values!!!!!!!!!!!!!!!!");
            for (int i = 0; i < count; ++i)
            {
                SuperDebug.Log(Verbosity.Info, "" + Value());
            }

            SuperDebug.Log(Verbosity.Info, "" + count + "values with seed 4379!!!!!!!!!!!!!!!");
            SetSeed(4379);
            for (int i = 0; i < count; ++i)
            {
                SuperDebug.Log(Verbosity.Info, "" + Value());
            }

            SuperDebug.Log(Verbosity.Info, "" + count + "values with seed 1!!!!!!!!!!!!!!!!");
            SetSeed(1);
            for (int i = 0; i < count; ++i)
            {
                SuperDebug.Log(Verbosity.Info, "" + Value());
            }
        }
    }
}
