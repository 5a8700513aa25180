using System;

namespace QuavaVan
{
	/// <summary>
	/// Beats first after firstLay seconds, then every frequency seconds, each interval varied by up
	/// to frequencyRandom percent either way, until maxTimes beats have run (a negative maxTimes
	/// never ends).
	/// </summary>
	public class RegularTimeMetronome : BaseMetronome
	{
		private float _firstLay;

		private float _frequency;

		private int _frequencyRandom;

		private int _maxTimes;

		public RegularTimeMetronome(BaseLevelDesignExt levelDesign, Action callback, float firstLay, float frequency, int frequencyRandom, int maxTimes) : base(levelDesign, callback)
		{
			this._firstLay = firstLay;
			this._frequency = frequency;
			this._frequencyRandom = frequencyRandom;
			this._maxTimes = maxTimes;
		}

		protected override float GetFirstDelay()
		{
			return this._firstLay;
		}

		protected override float GetNextDelay()
		{
			if (this._frequencyRandom <= 0)
			{
				return this._frequency;
			}
			int percent = LDRandom.RangeInt(-this._frequencyRandom, this._frequencyRandom + 1);
			return this._frequency * (1f + percent / 100f);
		}

		protected override bool HasNextBeat()
		{
			return this._maxTimes < 0 || this._times < this._maxTimes;
		}

		public float GetFrequency()
		{
			return this._frequency;
		}

		public void SetFrequency(float frequency)
		{
			this._frequency = frequency;
		}
	}
}
