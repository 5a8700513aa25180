using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event once the count of alive thieves drops to the count left or below.
	/// </summary>
	public class ThiefLeftCountTrigger
	{
		private int _countLeft;

		private Action _triggerEvent;

		public ThiefLeftCountTrigger(int countLeft, Action triggerEvent)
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
