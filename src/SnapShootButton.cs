/*
 * A button that saves a screenshot, then resets the level's game speed and detail pause after a
 * short coroutine.
 */
using System.Collections;
using UnityEngine;

namespace QuavaVan
{
	public class SnapShootButton : SimpleRectButtonBase
	{
		public SnapShootButton(Transform a, Transform b) : base(a, b, (int)InLevelUIData.SNAP_SHOOT_BUTTON_SIZE.x, (int)InLevelUIData.SNAP_SHOOT_BUTTON_SIZE.y)
		{
		}

		override public void Update()
		{
			base.Update();
		}

		/// <summary>
		/// Ignored while the detail pause is on. The coroutine runs on the BasicLevel object's
		/// MonoBasicLevel, which must exist.
		/// </summary>
		override public void OnTap()
		{
			if (MonoBasicLevel.levelManager.GetLevelMainUI().GetDetailPause())
			{
				return;
			}

			FriendGeneralLogicDataV2.PictureReady = true;

			Application.CaptureScreenshot("lanraraPic.png");
			UnityEngine.Coroutine coroutineNew = GameObject.Find("BasicLevel").GetComponent<MonoBasicLevel>().StartCoroutine(this.DeleyResumePause());
		}

		override public void OnTouchEnded()
		{
			MonoBasicLevel.levelManager.GetJumpDirector().OnSaveMeButtonClick(5);
		}

		/// <summary>
		/// delay goes 2, 1, 0, so the coroutine waits 0.01 seconds twice before the resets.
		/// </summary>
		public IEnumerator DeleyResumePause()
		{
			float delay = 2f;

			while (delay > 0f)
			{
				delay--;
				yield return new WaitForSeconds(0.01f);
			}

			MonoBasicLevel.levelManager.GetLevelMainUI().ResetGameSpeed();
			MonoBasicLevel.levelManager.GetLevelMainUI().ResetDetailPause();
		}
	}
}
