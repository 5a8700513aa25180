/*
 * Drives a chain of alert dialogs, with alertType recording which dialog was shown last.
 * CallBackNotification receives the pressed button and acts for the current type. It then either
 * sets a new type, shows the next dialog and returns, or destroys this object. Types 1 and 2 lead
 * back to each other until button 1 is pressed, and types 4 and 5 lead back to the type 3 dialog
 * on any button other than 1.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
	public class MonoAlertDialogPlugin : MonoBehaviour
	{
		public const int NO_RESPONSE_TYPE = 0;

		public const int OVERWRITE_DATA_TYPE = 1;

		public const int NOT_OVERWRITE_DATA_TYPE = 2;

		public const int OVERWRITE_DATA_2_TYPE = 3;

		public const int OVERWRITE_DATA_HISTORY_TYPE = 4;

		public const int OVERWRITE_DATA_CURRENT_TYPE = 5;

		public const int TAKE_OLD_USER_REWARD_TYPE = 6;

		public const int GAME_VERSION_LOW_TYPE = 7;

		public const int DELETE_FRIEND_TYPE = 8;

		public const int GAME_PREFS_HIGH_TYPE = 9;

		private int alertType;

		public void Awake()
		{
			// Renaming the object gives button presses a fixed name to be sent to; alertType
			// starts at 0, so a press before SetAlertType just destroys the plugin.
			base.name = "AlertDialogPlugin";
			this.alertType = 0;
			UnityEngine.Object.DontDestroyOnLoad(this);
		}

		public void SetAlertType(int alertType)
		{
			this.alertType = alertType;
		}

		public void CallBackNotification(string buttonIDStr)
		{
			// int.Parse throws on text that is not a whole number, which leaves the plugin alive
			// and alertType unchanged.
			int buttonID = int.Parse(buttonIDStr);
			switch (this.alertType)
			{
			case 0:
				break;
			case 1:
				if (buttonID == 1)
				{
					// The reset reads NEED_REWRITE_PREFS before the next line clears it, so these
					// two steps can't swap; the list is saved before GameEntryScene loads.
					GeneralLogicManagerV2.ResetPromotionNoticeIDList(GetDataReadPacket.NEED_REWRITE_PREFS);
					GetDataReadPacket.NEED_REWRITE_PREFS = string.Empty;
					GetDataReadPacket.MIGRATE_UID = string.Empty;
					GeneralLogicManagerV2.SavePromotionNoticeIDList();
					Application.LoadLevel("GameEntryScene");
				}
				else
				{
					// Any other button shows the type 2 dialog, with every "#2" in the text
					// replaced by MIGRATE_UID; the type is set before showing, and the return
					// keeps this object alive for that dialog's press.
					string message = LocalizationGeneralLogicData.GetContentsById(645);
					Regex regex = new Regex("#2");
					if (regex.IsMatch(message))
					{
						message = regex.Replace(message, GetDataReadPacket.MIGRATE_UID);
					}
					this.SetAlertType(2);
					AlertDialogManager.ShowNotificationAlertDialog(LocalizationGeneralLogicData.GetContentsById(649), message, LocalizationGeneralLogicData.GetContentsById(647), LocalizationGeneralLogicData.GetContentsById(646));
					return;
				}
				break;
			case 2:
				// In type 2, button 1 only closes; any other button goes back to the type 1
				// dialog.
				if (buttonID != 1)
				{
					string message = LocalizationGeneralLogicData.GetContentsById(642);
					Regex regex2 = new Regex("#2");
					if (regex2.IsMatch(message))
					{
						message = regex2.Replace(message, GetDataReadPacket.MIGRATE_UID);
					}
					this.SetAlertType(1);
					AlertDialogManager.ShowNotificationAlertDialog(LocalizationGeneralLogicData.GetContentsById(648), message, LocalizationGeneralLogicData.GetContentsById(644), LocalizationGeneralLogicData.GetContentsById(643));
					return;
				}
				break;
			case 3:
				// Type 3 never destroys the plugin: button 1 leads to type 4 with "#1" replaced by
				// the player level, button 2 leads to type 5, and any other button reopens the
				// type 3 dialog.
				if (buttonID == 1)
				{
					string message = LocalizationGeneralLogicData.GetContentsById(654);
					Regex regex3 = new Regex("#1");
					if (regex3.IsMatch(message))
					{
						message = regex3.Replace(message, string.Empty + PlayerGeneralLogicV2.GetLevel());
					}
					this.SetAlertType(4);
					AlertDialogManager.ShowNotificationAlertDialog(LocalizationGeneralLogicData.GetContentsById(649), message, LocalizationGeneralLogicData.GetContentsById(656), LocalizationGeneralLogicData.GetContentsById(655));
				}
				else if (buttonID == 2)
				{
					string message = LocalizationGeneralLogicData.GetContentsById(653);
					this.SetAlertType(5);
					AlertDialogManager.ShowNotificationAlertDialog(LocalizationGeneralLogicData.GetContentsById(649), message, LocalizationGeneralLogicData.GetContentsById(656), LocalizationGeneralLogicData.GetContentsById(655));
				}
				else
				{
					this._ShowNotificationAlertDialog2();
				}
				return;
			case 4:
				// Button 1 applies the same reset and reload as type 1; any other button returns
				// to the type 3 dialog.
				if (buttonID == 1)
				{
					GeneralLogicManagerV2.ResetPromotionNoticeIDList(GetDataReadPacket.NEED_REWRITE_PREFS);
					GetDataReadPacket.NEED_REWRITE_PREFS = string.Empty;
					GetDataReadPacket.MIGRATE_UID = string.Empty;
					GeneralLogicManagerV2.SavePromotionNoticeIDList();
					Application.LoadLevel("GameEntryScene");
				}
				else
				{
					this._ShowNotificationAlertDialog2();
					return;
				}
				break;
			case 5:
				// Button 1 closes without the reset that types 1 and 4 perform; any other button
				// returns to the type 3 dialog.
				if (buttonID != 1)
				{
					this._ShowNotificationAlertDialog2();
					return;
				}
				break;
			case 6:
				break;
			case 7:
				// Type 7 acts on button 1 but type 9 acts on button 0; both open the same store
				// page and then close.
				if (buttonID == 1)
				{
					Application.OpenURL("https://itunes.apple.com/app/beng-huai-xue-yuan/id575094650");
				}
				break;
			case 8:
				break;
			case 9:
				if (buttonID == 0)
				{
					Application.OpenURL("https://itunes.apple.com/app/beng-huai-xue-yuan/id575094650");
				}
				break;
			}
			// Reached by every path that did not return early, including types 0, 6, 8 and any
			// unknown value.
			UnityEngine.Object.Destroy(base.gameObject);
		}

		/// <summary>
		/// Shows the vertical type 3 dialog, filling "#1" in the tip with the player level and "#2"
		/// in the message with MIGRATE_UID; the type is set first so the next press is handled as
		/// type 3.
		/// </summary>
		private void _ShowNotificationAlertDialog2()
		{
			this.SetAlertType(3);
			string tip = LocalizationGeneralLogicData.GetContentsById(652);
			Regex regex = new Regex("#1");
			if (regex.IsMatch(tip))
			{
				tip = regex.Replace(tip, string.Empty + PlayerGeneralLogicV2.GetLevel());
			}
			string message = LocalizationGeneralLogicData.GetContentsById(651);
			regex = new Regex("#2");
			if (regex.IsMatch(message))
			{
				message = regex.Replace(message, GetDataReadPacket.MIGRATE_UID);
			}
			AlertDialogManager.ShowVerticalNotificationAlertDialog(LocalizationGeneralLogicData.GetContentsById(648), LocalizationGeneralLogicData.GetContentsById(650), null, message, tip);
		}
	}
}
