using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event on the first level update after the level time passes its time.
	/// </summary>
	public class TimeTrigger
	{
		private float _time;

		private Action _triggerEvent;

		public TimeTrigger(float time, Action triggerEvent)
		{
			this._time = time;
			this._triggerEvent = triggerEvent;
		}

		public float GetTime()
		{
			return this._time;
		}

		public Action GetTriggerEvent()
		{
			return this._triggerEvent;
		}
	}
}
