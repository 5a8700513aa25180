using System;

namespace QuavaVan
{
	/// <summary>
	/// Fires its event with false once the wave is cleared after the player ran out of ammo.
	/// </summary>
	public class PlayerAmmoOutTrigger
	{
		private OnContinueFunc _triggerEvent;

		public PlayerAmmoOutTrigger(OnContinueFunc triggerEvent)
		{
			this._triggerEvent = triggerEvent;
		}

		public OnContinueFunc GetTriggerEvent()
		{
			return this._triggerEvent;
		}
	}
}
