using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event once the static object with the unique id is no longer alive.
	/// </summary>
	public class StaticObjectDieTrigger
	{
		private int _uniqueId;

		private Action _triggerEvent;

		public StaticObjectDieTrigger(int uniqueId, Action triggerEvent)
		{
			this._uniqueId = uniqueId;
			this._triggerEvent = triggerEvent;
		}

		public int GetUniqueId()
		{
			return this._uniqueId;
		}

		public Action GetTriggerEvent()
		{
			return this._triggerEvent;
		}
	}
}
