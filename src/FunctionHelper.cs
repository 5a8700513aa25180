/*
 * Maps a number to a value through an array of key-value steps scanned in array order, and throws
 * InvalidStateException when no step matches; the float overload takes the first key at or above
 * the value, the int overload an equal key.
 */
using System.Collections.Generic;

namespace QuavaVan
{
	public static class FunctionHelper
	{
		public static float aorv(KeyValuePair<float, float>[] steps, float value)
		{
			foreach (KeyValuePair<float, float> keyValuePair in steps)
			{
				// With steps (1, 10) and (5, 20), a value of 3 returns 20 and a value of 6 throws.
				if (value <= keyValuePair.Key)
				{
					return keyValuePair.Value;
				}
			}
			throw new MoleExceptions.InvalidStateException("StepValue out of range: " + value);
		}

		public static float aorv(KeyValuePair<int, float>[] steps, int value)
		{
			foreach (KeyValuePair<int, float> keyValuePair in steps)
			{
				if (value == keyValuePair.Key)
				{
					return keyValuePair.Value;
				}
			}
			throw new MoleExceptions.InvalidStateException("StepValue out of range: " + value);
		}
	} // static class FunctionHelper
} // namespace QuavaVan
