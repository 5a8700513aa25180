using System;
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// One sanity tier of the haunted house: its tier index, the sanity ratio below which it holds,
	/// the seconds between its effects and the effects it may trigger.
	/// </summary>
	public class SanLevelSetting
	{
		public int ahgr;

		public float ahgs;

		public float ahgt;

		public List<Action> ahgu;

		public SanLevelSetting(int level, float ratioThreshold, float effectInterval, List<Action> effects)
		{
			this.ahgr = level;
			this.ahgs = ratioThreshold;
			this.ahgt = effectInterval;
			this.ahgu = effects;
		}
	}
}
