using System;
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// Beats once at each time of the list, counted in seconds from its start; each beat may come
	/// up to frequencyRandom percent of its gap from the previous beat earlier or later.
	/// </summary>
	public class DiscreteTimeMetronome : BaseMetronome
	{
		private List<float> _timeList;

		private int _frequencyRandom;

		private float _lastTime;

		public DiscreteTimeMetronome(BaseLevelDesignExt levelDesign, Action callback, List<float> timeList, int frequencyRandom) : base(levelDesign, callback)
		{
			this._timeList = (timeList == null) ? new List<float>() : new List<float>(timeList);
			this._timeList.Sort();
			this._frequencyRandom = frequencyRandom;
		}

		public override void Start()
		{
			this._lastTime = 0f;
			base.Start();
		}

		protected override float GetFirstDelay()
		{
			return this.GetNextDelay();
		}

		protected override float GetNextDelay()
		{
			float gap = this._timeList[this._times] - this._lastTime;
			this._lastTime = this._timeList[this._times];
			if (this._frequencyRandom <= 0)
			{
				return gap;
			}
			int percent = LDRandom.RangeInt(-this._frequencyRandom, this._frequencyRandom + 1);
			return gap * (1f + percent / 100f);
		}

		protected override bool HasNextBeat()
		{
			return this._times < this._timeList.Count;
		}
	}
}
