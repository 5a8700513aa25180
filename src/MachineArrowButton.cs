/*
 * Wraps an arrow object as a tappable rect button with a 150 by 200 hit area. A tap runs the
 * callback given to the constructor, a press plays the general UI click when a main menu tab
 * exists, and OnGo and OnLeave set the arrow's scale.
 */
using System;
using QuavaVan;
using UnityEngine;

namespace QuavaVan
{
	public class MachineArrowButton : SimpleRectButtonBase
	{
		private const int HIT_WIDTH = 150;

		private const int HIT_HEIGHT = 200;

		private Transform mButtonObj;

		private System.Action mClickAction;

		public MachineArrowButton(System.Action clickAction, Transform buttonObj)
		{
			base.Init(buttonObj.Find("ButtonUp"), buttonObj.Find("ButtonDown"), 150, 200);
			this.mButtonObj = buttonObj;
			this.mClickAction = clickAction;
		}

		public override void OnTap()
		{
			this.mClickAction();
		}

		public override void OnPress()
		{
			if (GameObject.FindWithTag("MainMenuTab"))
			{
				GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(AudioData.SOUND_UI__GENERAL_CLICK);
			}
		}

		public override void OnGo()
		{
			base.OnGo();
			if (this.mButtonObj.name == "RightArrow")
			{
				// The x scale is taken from z and negated for the object named RightArrow, so one
				// arrow art faces either way.
				this.mButtonObj.SetScaleX(-this.mButtonObj.localScale.z);
			}
			else
			{
				this.mButtonObj.SetScaleX(this.mButtonObj.localScale.z);
			}
		}

		public override void OnLeave()
		{
			base.OnLeave();
			this.mButtonObj.localScale = Vector3.zero;
		}
	}
}
