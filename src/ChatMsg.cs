/*
 * Builds one display line for the chat screen. The three-argument constructor turns a type, a
 * sender ID and raw text into a color-tagged string plus a line color, using names from
 * ChatGeneralLogic and PlayerGeneralLogicV2 and templates from LocalizationGeneralLogicData. A
 * leading "[yyyyMMdd HH:mm]" stamp is parsed into the message time and shown as HH:mm. The
 * two-argument constructor makes a plain type-6 line with no time, which ChatGeneralLogic uses for
 * date lines and notices.
 */
using System;
using System.Text.RegularExpressions;

namespace QuavaVan
{
	public class ChatMsg
	{
		public const int CHAT_MSG_RECV = 0;

		public const int CHAT_MSG_SEND = 1;

		public const int CHAT_MSG_SYSTEM = 2;

		public const int CHAT_MSG_ANNOUNCEMENT = 3;

		public const int CHAT_MSG_WORLD = 4;

		public const int CHAT_MSG_FRIEND = 5;

		public const int CHAT_MSG_MAIL = 6;

		private const int MESSAGE_SYSTEM = 10230;

		private const int MESSAGE_MAIL = 10563;

		public const string CHAT_MSG_RECV_COLOR = "[008b8b]";

		public const string CHAT_MSG_SEND_COLOR = "[6e78b5]";

		public const string CHAT_NICKNAME_COLOR = "[7fbbc6]";

		public const string CHAT_MESSAGE_COLOR = "[8a8a8a]";

		public const string CHAT_MSG_ANNOUNCEMENT_COLOR = "[40ba5f]";

		public const string CHAT_MSG_MAIL_COLOR = "[686868]";

		public const string CHAT_MSG_WORLD_COLOR = "[f9a600]";

		public const string CHAT_MSG_FRIEND_COLOR = "[ee4400]";

		public const string CHAT_MSG_SYSTEM_COLOR = "[46aaf3]";

		public const string CHAT_MSG_COLOR_END = "[-]";

		private int m_Type;

		private int m_YID;

		private string m_MessageText;

		private string m_MessageTextColor;

		private DateTime m_Time;

		/// <summary>
		/// m_Time keeps its default, which equals DateTime.MinValue, so GetTimeText returns empty
		/// for these lines.
		/// </summary>
		public ChatMsg(string text, string textColor)
		{
			this.m_Type = ChatMsg.CHAT_MSG_MAIL;
			this.m_MessageText = text;
			this.m_MessageTextColor = textColor;
		}

		/// <summary>
		/// Symbols are stripped with NGUIText.StripSymbols before parsing. The stamp must fill
		/// exactly the first 16 characters: digits 1-4 give the year, 5-6 the month, 7-8 the day,
		/// then hour and minute. On a match the stamp is removed from the text; otherwise the time
		/// stays DateTime.MinValue and the text is kept whole. A stamp whose digits form no valid
		/// date, such as month 13, makes the DateTime constructor throw.
		/// </summary>
		public ChatMsg(int type, int yid, string message)
		{
			this.m_Type = type;
			this.m_YID = yid;
			this.m_Time = DateTime.MinValue;
			message = NGUIText.StripSymbols(message);
			Regex regex = new Regex("^\\[\\d{8} \\d{2}\\:\\d{2}\\]$");
			if (message.Length >= 16)
			{
				if (regex.IsMatch(message.Substring(0, 16)))
				{
					int year;
					if (int.TryParse(message.Substring(1, 4), out year))
					{
						int month;
						if (int.TryParse(message.Substring(5, 2), out month))
						{
							int day;
							if (int.TryParse(message.Substring(7, 2), out day))
							{
								int hour;
								if (int.TryParse(message.Substring(10, 2), out hour))
								{
									int minute;
									if (int.TryParse(message.Substring(13, 2), out minute))
									{
										this.m_Time = new DateTime(year, month, day, hour, minute, 0);
										message = message.Substring(16);
									}
								}
							}
						}
					}
				}
			}
			// Types 0, 1 and 2 share one layout: the time, a name in brackets, then the text. Type
			// 0 shows the local player's own nickname, type 1 the friend name for the sender ID,
			// and type 2 the guild name.
			if (this.m_Type == ChatMsg.CHAT_MSG_RECV)
			{
				this.m_MessageText = " " + this.GetTimeText() + "[ [7fbbc6]" + ChatMsg.GetNickNameEnable(PlayerGeneralLogicV2.GetNickName()) + "[-] ] : [8a8a8a]" + message + "[-]";
				this.m_MessageTextColor = "[686868]";
			}
			else if (this.m_Type == ChatMsg.CHAT_MSG_SEND)
			{
				this.m_MessageText = " " + this.GetTimeText() + "[ [7fbbc6]" + this.GetFriendNickNameEnable() + "[-] ] : [8a8a8a]" + message + "[-]";
				this.m_MessageTextColor = "[686868]";
			}
			else if (this.m_Type == ChatMsg.CHAT_MSG_SYSTEM)
			{
				this.m_MessageText = " " + this.GetTimeText() + "[ [7fbbc6]" + this.GetGuildNickNameEnable() + "[-] ] : [8a8a8a]" + message + "[-]";
				this.m_MessageTextColor = "[686868]";
			}
			else if (this.m_Type == ChatMsg.CHAT_MSG_ANNOUNCEMENT)
			{
				// Types 3 and 4 ignore the text and fill a localized template. #1 becomes the
				// sender's name, with "(ID.n)" appended only when IsNickNameEnable passes, and for
				// type 3 #2 becomes ChatGeneralLogic's friend ID.
				this.m_MessageText = LocalizationGeneralLogicData.GetText(10230);
				regex = new Regex("#1");
				if (regex.IsMatch(this.m_MessageText))
				{
					string replacement = this.GetFriendNickNameEnable();
					if (this.IsNickNameEnable())
					{
						replacement = replacement + "(ID." + this.m_YID + ")";
					}
					this.m_MessageText = regex.Replace(this.m_MessageText, replacement);
				}
				regex = new Regex("#2");
				if (regex.IsMatch(this.m_MessageText))
				{
					this.m_MessageText = regex.Replace(this.m_MessageText, ChatGeneralLogic.GetFriendYID() + string.Empty);
				}
				this.m_MessageTextColor = "[f9a600]";
			}
			else if (this.m_Type == ChatMsg.CHAT_MSG_WORLD)
			{
				this.m_MessageText = LocalizationGeneralLogicData.GetText(10563);
				regex = new Regex("#1");
				if (regex.IsMatch(this.m_MessageText))
				{
					string replacement2 = this.GetGuildNickNameEnable();
					if (this.IsNickNameEnable())
					{
						replacement2 = replacement2 + "(ID." + this.m_YID + ")";
					}
					this.m_MessageText = regex.Replace(this.m_MessageText, replacement2);
				}
				this.m_MessageTextColor = "[f9a600]";
			}
			else if (this.m_Type == ChatMsg.CHAT_MSG_FRIEND)
			{
				// Type-5 text of the form "a#id#b" has its middle part replaced by the localized
				// name of equipment id, giving a, the name and b joined together. Anything after a
				// third # is dropped, and a non-numeric id makes int.Parse throw.
				string[] array = message.Split(new char[]
				{
					'#'
				});
				if (array.Length > 2)
				{
					int equipmentMetaId = int.Parse(array[1]);
					EquipmentMetaBase equipmentMetaById = EquipmentMetaBase.GetEquipmentMetaById(equipmentMetaId, 1, 0, null, null, 0, 0, null, 0, 0, 0);
					string text = LocalizationGeneralLogicData.GetText(equipmentMetaById.GetName());
					message = array[0] + text + array[2];
				}
				this.m_MessageText = message;
				this.m_MessageTextColor = "[ee4400]";
			}
			else
			{
				this.m_MessageText = message;
				this.m_MessageTextColor = "[686868]";
			}
		}

		private string GetFriendNickNameEnable()
		{
			string friendName;
			if (this.m_YID == PlayerGeneralLogicV2.GetTempYID())
			{
				friendName = PlayerGeneralLogicV2.GetNickName();
			}
			else
			{
				friendName = ChatGeneralLogic.GetFriendName(this.m_YID);
			}
			return ChatMsg.GetNickNameEnable(friendName);
		}

		private string GetGuildNickNameEnable()
		{
			string friendName;
			if (this.m_YID == PlayerGeneralLogicV2.GetTempYID())
			{
				friendName = PlayerGeneralLogicV2.GetNickName();
			}
			else
			{
				friendName = ChatGeneralLogic.GetGuildName(this.m_YID);
			}
			return ChatMsg.GetNickNameEnable(friendName);
		}

		/// <summary>
		/// Returns empty when no stamp was parsed; otherwise returns the HH:mm time in brackets
		/// with a color tag.
		/// </summary>
		private string GetTimeText()
		{
			if (!(this.m_Time != DateTime.MinValue))
			{
				return string.Empty;
			}
			return "[ [6e78b5]" + this.m_Time.ToString("HH:mm") + "[-] ]";
		}

		public string GetMessageText()
		{
			return this.m_MessageText;
		}

		public string GetMessageTextColor()
		{
			return this.m_MessageTextColor;
		}

		public DateTime GetTime()
		{
			return this.m_Time;
		}

		/// <summary>
		/// For the local player, checks the original nickname against empty and the ID's digits.
		/// For anyone else, looks the name up by message type; types other than 3 and 4 leave it
		/// empty, so they return false.
		/// </summary>
		private bool IsNickNameEnable()
		{
			if (this.m_YID == PlayerGeneralLogicV2.GetTempYID())
			{
				string nickName = PlayerGeneralLogicV2.GetOriginalNickName();
				if (nickName.Length == 0 || nickName == string.Empty || nickName == string.Empty + PlayerGeneralLogicV2.GetTempYID())
				{
					return false;
				}
			}
			else
			{
				string text = string.Empty;
				switch (this.m_Type)
				{
				case ChatMsg.CHAT_MSG_ANNOUNCEMENT:
					text = ChatGeneralLogic.GetFriendName(this.m_YID);
					break;
				case ChatMsg.CHAT_MSG_WORLD:
					text = ChatGeneralLogic.GetGuildName(this.m_YID);
					break;
				}
				if (text.Length == 0 || text == string.Empty || text == string.Empty + this.m_YID)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Removes every run of six hex digits followed by "]", so "[ff0000]Bob" becomes "[Bob".
		/// </summary>
		public static string GetNickNameEnable(string name)
		{
			Regex regex = new Regex("[0-9a-fA-F]{6}]");
			if (regex.IsMatch(name))
			{
				name = regex.Replace(name, string.Empty);
			}
			return name;
		}
	}
}
