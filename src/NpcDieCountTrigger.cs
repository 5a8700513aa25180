using System;

namespace QuavaVan
{
	/// <summary>
	/// Counts NPC deaths down from the given count; reached when none are left to count.
	/// </summary>
	public class NpcDieCountTrigger
	{
		private int _countLeft;

		private Action _triggerEvent;

		public NpcDieCountTrigger(int countLeft, Action triggerEvent)
		{
			this._countLeft = countLeft;
			this._triggerEvent = triggerEvent;
		}

		public void DecreaseCount()
		{
			this._countLeft--;
		}

		public bool IsReached()
		{
			return this._countLeft <= 0;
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
