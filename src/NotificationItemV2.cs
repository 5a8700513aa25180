/*
 * Describes one notification entry: a key, a type byte, a sender ID, a packed int, a send time, a
 * text and a read flag. The type byte decides how the sender name, preview text and level index
 * are derived; types 1 to 4 are handled and any other type gets fallback values. Time-ago text
 * follows the same rules as FriendItemV2 but uses its own message IDs. Lower-case aliases at the
 * end give the box and its frames their names.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
	public class NotificationItemV2
	{
		public const byte DefaultSenderType = 7;

		public const int TypeOneTextId = 10107;

		public const int TypeFourTextId = 10525;

		public const int MinutesAgoTextId = 10272;

		public const int HoursAgoTextId = 10273;

		public const int DaysAgoTextId = 10274;

		public const int LongAgoTextId = 10111;

		public const string SystemSenderName = "lanraRa";

		private long baseKey;

		private byte baseType;

		private int baseUID;

		private int baseContent_int;

		private int baseSendTime;

		private string baseName;

		private bool bClearBtnInHistory;

		public NotificationItemV2(int key, byte type)
		{
			// A key of 0 is replaced by a random negative one; UnityEngine.Random.Range excludes
			// its int upper bound, so the key lies in -999999999..-1.
			if (key == 0)
			{
				this.baseKey = (long)UnityEngine.Random.Range(-999999999, 0);
			}
			else
			{
				this.baseKey = (long)key;
			}
			this.baseType = type;
			this.baseUID = 0;
			this.baseContent_int = 0;
			this.baseSendTime = 0;
			this.baseName = string.Empty;
			this.bClearBtnInHistory = false;
		}

		public void SetSenderId(int uid)
		{
			this.baseUID = uid;
		}

		public void SetPackedIndex(int cint)
		{
			this.baseContent_int = cint;
		}

		public void SetText(string name)
		{
			this.baseName = name;
		}

		public void SetTimestamp(int second)
		{
			this.baseSendTime = second;
		}

		public void SetIsRead(bool has)
		{
			this.bClearBtnInHistory = has;
		}

		public long GetId()
		{
			return this.baseKey;
		}

		public string GetSenderName()
		{
			string result = "#^&*@";
			// Types 1 and 4 use the stored text as the sender name, or "Player." plus the sender
			// ID when it is empty. Type 2 is always the system sender. Type 3 is the system sender
			// for ID 0 and otherwise the friend's display name. Other types keep the fallback
			// string.
			switch (this.baseType)
			{
			case 1:
				result = ((this.baseName.Length == 0) ? ("Player." + this.baseUID) : this.baseName);
				break;
			case 2:
				result = "lanraRa";
				break;
			case 3:
				if (this.baseUID == 0)
				{
					result = "lanraRa";
				}
				else
				{
					FriendItemV2 friendItemV = FriendGeneralLogicV2.GetFriendItemV2(this.baseUID);
					result = ((friendItemV == null) ? ("Player." + this.baseUID) : friendItemV.GetDisplayName());
				}
				break;
			case 4:
				result = ((this.baseName.Length == 0) ? ("Player." + this.baseUID) : this.baseName);
				break;
			}
			return result;
		}

		public string GetPreviewText()
		{
			string result = "#^&*@";
			switch (this.baseType)
			{
			case 1:
				result = LocalizationGeneralLogicData.GetTextV2(10107);
				break;
			case 2:
			case 3:
				// Texts over 20 characters are cut to 15 plus "...", so 25 characters become 18;
				// exactly 20 stays whole.
				result = ((this.baseName.Length > 20) ? (this.baseName.Substring(0, 15) + "...") : this.baseName);
				break;
			case 4:
				result = LocalizationGeneralLogicData.GetTextV2(10525);
				break;
			}
			return result;
		}

		public string GetTimeAgoText()
		{
			int num = GlobalVars.GetCurrentUnixTimestamp() - this.baseSendTime;
			// Same clamping and buckets as FriendItemV2.GetLastActiveText; e.g. 90,000 s shows 1
			// day.
			int num2 = (num < 60) ? 60 : (GlobalVars.GetCurrentUnixTimestamp() - this.baseSendTime);
			Regex regex = new Regex("#1");
			if (num2 < 3600)
			{
				string growUpSkillInfo = LocalizationGeneralLogicData.GetTextV2(10272);
				if (regex.IsMatch(growUpSkillInfo))
				{
					growUpSkillInfo = regex.Replace(growUpSkillInfo, string.Empty + num2 / 60);
				}
				return growUpSkillInfo;
			}
			if (num2 < 86400)
			{
				string growUpSkillInfo2 = LocalizationGeneralLogicData.GetTextV2(10273);
				if (regex.IsMatch(growUpSkillInfo2))
				{
					growUpSkillInfo2 = regex.Replace(growUpSkillInfo2, string.Empty + num2 / 3600);
				}
				return growUpSkillInfo2;
			}
			if (num2 < 604800)
			{
				string growUpSkillInfo3 = LocalizationGeneralLogicData.GetTextV2(10274);
				if (regex.IsMatch(growUpSkillInfo3))
				{
					growUpSkillInfo3 = regex.Replace(growUpSkillInfo3, string.Empty + num2 / 86400);
				}
				return growUpSkillInfo3;
			}
			return LocalizationGeneralLogicData.GetTextV2(10111);
		}

		public int GetSenderId()
		{
			return this.baseUID;
		}

		public int GetPackedIndex()
		{
			return this.baseContent_int;
		}

		public string GetText()
		{
			return this.baseName;
		}

		public int GetTimestamp()
		{
			return this.baseSendTime;
		}

		/// <summary>
		/// This byte-returning method hides object.GetType() for calls made through a
		/// NotificationItemV2 reference.
		/// </summary>
		public byte GetType()
		{
			return this.baseType;
		}

		public bool GetIsRead()
		{
			return this.bClearBtnInHistory;
		}

		public int GetLevelIndex()
		{
			int result = 1;
			switch (this.baseType)
			{
			case 1:
			case 4:
			{
				// The high 16 bits less 4000 and the low 16 bits less 1000, each at least 1, form
				// the same index as FriendItemV2.GetProgressIndex; e.g. high 4002 and low 1003
				// give IndexStride + 3.
				int num = (int)((uint)(this.baseContent_int & -65536) >> 16);
				int num2 = this.baseContent_int & 65535;
				int num3 = Mathf.Max(num - 4000, 1);
				int num4 = Mathf.Max(num2 - 1000, 1);
				result = (num3 - 1) * CostumeGeneralLogicV2.IndexStride + num4;
				break;
			}
			// Type 2 returns -1 and unknown types return 1; a type-3 sender who is not a friend
			// also gets 1.
			case 2:
				result = -1;
				break;
			case 3:
			{
				FriendItemV2 friendItemV = FriendGeneralLogicV2.GetFriendItemV2(this.baseUID);
				result = ((friendItemV == null) ? 1 : friendItemV.GetProgressIndex());
				break;
			}
			}
			return result;
		}

		// The names the notification box and its frames use for the members above.
		public int getContentId() { return (int)this.GetId(); }
		public byte getType() { return this.GetType(); }
		public int getCharId() { return this.GetSenderId(); }
		public string getOpponentName() { return this.GetSenderName(); }
		public string getContentIdInString() { return this.GetPreviewText(); }
		public string getMessageTemplateId() { return this.GetText(); }
		public string getExpiredTimeInString() { return this.GetTimeAgoText(); }
		public int getResultType() { return this.GetPackedIndex(); }
		public int aqed() { return this.GetLevelIndex(); }
		/// <summary>
		/// Inverts the read flag.
		/// </summary>
		public bool iscontainUnReadMessage() { return !this.GetIsRead(); }
	}
}
