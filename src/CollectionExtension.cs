/*
 * Picks a random element of an int list, or returns -1 when the list is null or empty.
 */
using System.Collections.Generic;

using UnityEngine;

namespace QuavaVan
{
	public static class CollectionExtension
	{
		public static int aopo(this List<int> list)
		{
			if (list != null)
			{
				if (list.Count > 0)
				{
					int num = (int)(Random.value * (float)list.Count);
					// Random.value can reach 1, which would give Count; the clamp keeps the index
					// at Count - 1.
					num = Mathf.Clamp(num, 0, list.Count - 1);
					return list[num];
				}
			}
			return -1;
		}

		public static int GetRandom(this List<int> list) { return list.aopo(); }
	} // static class CollectionExtension
} // namespace QuavaVan
