using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event while the operator is dead, for as long as the tracked unit lives.
	/// </summary>
	public class PlayerDieTrigger
	{
		private int _uniqueId;

		private OnTriggerPlayerDie _triggerEvent;

		public PlayerDieTrigger(int uniqueId, OnTriggerPlayerDie triggerEvent)
		{
			this._uniqueId = uniqueId;
			this._triggerEvent = triggerEvent;
		}

		public int GetUniqueId()
		{
			return this._uniqueId;
		}

		public OnTriggerPlayerDie GetTriggerEvent()
		{
			return this._triggerEvent;
		}
	}
}
