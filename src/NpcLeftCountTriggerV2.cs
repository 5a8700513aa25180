using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event once the NPC manager's count of alive NPCs drops to the count left or below.
	/// </summary>
	public class NpcLeftCountTriggerV2
	{
		private int _countLeft;

		private Action _triggerEvent;

		public NpcLeftCountTriggerV2(int countLeft, Action triggerEvent)
		{
			this._countLeft = countLeft;
			this._triggerEvent = triggerEvent;
		}

		public int GetCountLeft()
		{
			return this._countLeft;
		}

		public Action GetTriggerEvent()
		{
			return this._triggerEvent;
		}
	}
}
