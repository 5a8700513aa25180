using System;

namespace QuavaVan
{
	/// <summary>
	/// Beats first when the player has gone firstLay further than where it stood at the start, then
	/// each time it goes another frequency, until maxTimes beats have run (a negative maxTimes
	/// never ends).
	/// </summary>
	public class RegularDistanceMetronome : BaseMetronome
	{
		private float _firstLay;

		private float _frequency;

		private int _maxTimes;

		public RegularDistanceMetronome(BaseLevelDesignExt levelDesign, Action callback, float firstLay, float frequency, int maxTimes) : base(levelDesign, callback)
		{
			this._firstLay = firstLay;
			this._frequency = frequency;
			this._maxTimes = maxTimes;
		}

		protected override float GetFirstDelay()
		{
			return this._firstLay;
		}

		protected override float GetNextDelay()
		{
			return this._frequency;
		}

		protected override bool HasNextBeat()
		{
			return this._maxTimes < 0 || this._times < this._maxTimes;
		}

		protected override void ScheduleBeat(float delay)
		{
			base.ScheduleBeatAfterDistance(delay);
		}
	}
}
