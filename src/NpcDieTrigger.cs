using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event once the NPC with the unique id is no longer alive.
	/// </summary>
	public class NpcDieTrigger
	{
		private int _uniqueId;

		private OnNpcDie _triggerEvent;

		public NpcDieTrigger(int uniqueId, OnNpcDie triggerEvent)
		{
			this._uniqueId = uniqueId;
			this._triggerEvent = triggerEvent;
		}

		public int GetUniqueId()
		{
			return this._uniqueId;
		}

		public OnNpcDie GetTriggerEvent()
		{
			return this._triggerEvent;
		}
	}
}
