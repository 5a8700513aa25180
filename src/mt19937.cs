namespace QuavaVan
{
	/// <summary>
	/// The Mersenne Twister (MT19937) that the level designs draw from, so that one seed replays the
	/// same stage. One generator is shared by every caller.
	/// </summary>
	public class mt19937
	{
		private const int N = 624;

		private const int M = 397;

		private const uint MatrixA = 0x9908b0dfu;

		private const uint UpperMask = 0x80000000u;

		private const uint LowerMask = 0x7fffffffu;

		private static readonly uint[] mt = new uint[N];

		private static int mti = N + 1;

		public static void sgenrand(uint seed)
		{
			mt[0] = seed;
			for (mti = 1; mti < N; mti++)
			{
				mt[mti] = 1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
			}
		}

		private static uint NextUInt()
		{
			uint y;
			if (mti >= N)
			{
				if (mti == N + 1)
				{
					sgenrand(5489u);
				}
				int kk;
				for (kk = 0; kk < N - M; kk++)
				{
					y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
					mt[kk] = mt[kk + M] ^ (y >> 1) ^ (((y & 1u) != 0) ? MatrixA : 0u);
				}
				for (; kk < N - 1; kk++)
				{
					y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
					mt[kk] = mt[kk + (M - N)] ^ (y >> 1) ^ (((y & 1u) != 0) ? MatrixA : 0u);
				}
				y = (mt[N - 1] & UpperMask) | (mt[0] & LowerMask);
				mt[N - 1] = mt[M - 1] ^ (y >> 1) ^ (((y & 1u) != 0) ? MatrixA : 0u);
				mti = 0;
			}
			y = mt[mti++];
			y ^= y >> 11;
			y ^= (y << 7) & 0x9d2c5680u;
			y ^= (y << 15) & 0xefc60000u;
			y ^= y >> 18;
			return y;
		}

		/// <summary>
		/// A number in [0, 1).
		/// </summary>
		public static double genrand()
		{
			return NextUInt() * (1.0 / 4294967296.0);
		}
	}
}
