/*
 * Holds one hp-ratio trigger's settings: the NPC's unique id, the drop percent, the ids of the
 * NPCs to add and the event. It also counts how often the trigger has fired; that count starts at
 * 0 and only IncreaseTriggeredTimes raises it.
 */
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event each time the NPC's hp ratio drops past another step of the drop percent.
	/// </summary>
	public class NpcHpRatioTrigger
	{
		private int _uniqueId;

		private float _dropPercent;

		private List<int> _newNpcIds;

		private OnTriggerNPCHpRatioDrop _triggerEvent;

		private int _triggeredTimes;

		public NpcHpRatioTrigger(int uniqueId, float dropPercent, List<int> newNpcIds, OnTriggerNPCHpRatioDrop triggerEvent)
		{
			this._uniqueId = uniqueId;
			this._dropPercent = dropPercent;
			this._newNpcIds = newNpcIds;
			this._triggerEvent = triggerEvent;
		}

		public int GetUniqueId()
		{
			return this._uniqueId;
		}

		public float GetDropPercent()
		{
			return this._dropPercent;
		}

		public List<int> GetNewNpcIds()
		{
			return this._newNpcIds;
		}

		public int GetTriggeredTimes()
		{
			return this._triggeredTimes;
		}

		/// <summary>
		/// Each call adds exactly one, with no upper bound.
		/// </summary>
		public void IncreaseTriggeredTimes()
		{
			this._triggeredTimes++;
		}

		public OnTriggerNPCHpRatioDrop GetTriggerEvent()
		{
			return this._triggerEvent;
		}

	}
}
