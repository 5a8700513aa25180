using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event once the NPC with the unique id has been born (or is gone).
	/// </summary>
	public class NpcBornTrigger
	{
		private int _uniqueId;

		private OnNpcBorn _triggerEvent;

		public NpcBornTrigger(int uniqueId, OnNpcBorn triggerEvent)
		{
			this._uniqueId = uniqueId;
			this._triggerEvent = triggerEvent;
		}

		public int GetUniqueId()
		{
			return this._uniqueId;
		}

		public OnNpcBorn GetTriggerEvent()
		{
			return this._triggerEvent;
		}
	}
}
