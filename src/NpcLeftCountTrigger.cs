using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event once the design's count of alive NPCs drops to the count left or below.
	/// </summary>
	public class NpcLeftCountTrigger
	{
		private int _countLeft;

		private Action _triggerEvent;

		public NpcLeftCountTrigger(int countLeft, Action triggerEvent)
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
