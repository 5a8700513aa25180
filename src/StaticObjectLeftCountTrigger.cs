using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event once the count of alive static objects drops to the count left or below.
	/// </summary>
	public class StaticObjectLeftCountTrigger
	{
		private int _countLeft;

		private Action _triggerEvent;

		public StaticObjectLeftCountTrigger(int countLeft, Action triggerEvent)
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
