/*
 * Wraps one badge at one level. The constructor finds the badge's slot in the
 * CommunityGeneralLogicData tables by its meta ID and caches that slot's max level, buff IDs and
 * text IDs, so the getters after it only read fields. GetBuffDescription loads the localized long
 * description and fills its #1 to #3 placeholders with values that grow linearly with the level,
 * formatted by FloatToString. The short members at the end return the same fields, or further
 * entries of the same table slot, under other names.
 */
using System;
using System.Text.RegularExpressions;

namespace QuavaVan
{
	public class BadgeItem
	{
		private int _index;

		private int _badgeMetaID;

		private int _badgeLevel;

		private int _maxLevel;

		private int _buffID;

		private int _buffPropertyType;

		private int _buffPropertyList;

		private int _buffValueType;

		private int _buffLongDescription;

		private int _badgeNameID;

		public BadgeItem(int badgeMetaID, int badgeLevel)
		{
			this._badgeMetaID = badgeMetaID;
			this._badgeLevel = badgeLevel;
			// The tables are 1-based: slots 1 to BADGE_COUNT are searched and slot 0 is never
			// read. The first match wins, so a repeated meta ID later in the table is never
			// reached.
			for (int i = 1; i <= CommunityGeneralLogicData.BADGE_COUNT; i++)
			{
				if (CommunityGeneralLogicData.BadgeIdList[i] == this._badgeMetaID)
				{
					this._index = i;
					break;
				}
			}
			// _index stays 0 when nothing matched, so this check also rejects an unknown meta ID.
			if (this._index < 1 || this._index > CommunityGeneralLogicData.BADGE_COUNT)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this._maxLevel = CommunityGeneralLogicData.BadgeMaxLevelList[this._index];
			this._buffPropertyList = CommunityGeneralLogicData.BuffValueList[this._index];
			this._buffPropertyType = CommunityGeneralLogicData.BuffTypeList[this._index];
			this._buffID = CommunityGeneralLogicData.BuffIdList[this._index];
			// Only the upper bound is checked, so zero or negative levels pass.
			if (badgeLevel > this._maxLevel)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this._buffValueType = CommunityGeneralLogicData.BadgeBuffValueTypeList[this._index];
			this._buffLongDescription = CommunityGeneralLogicData.BadgeLongDescriptionList[this._index];
			this._badgeNameID = CommunityGeneralLogicData.BadgeNameList[this._index];
		}

		public int GetBadgeMetaID()
		{
			return this._badgeMetaID;
		}

		public int GetBadgeLevel()
		{
			return this._badgeLevel;
		}

		public int GetBuffPropertyType()
		{
			return this._buffPropertyType;
		}

		public int GetBuffPropertyList()
		{
			return this._buffPropertyList;
		}

		public int GetMaxLevel()
		{
			return this._maxLevel;
		}

		public int GetBuffID()
		{
			return this._buffID;
		}

		public int GetBuffValueType()
		{
			return this._buffValueType;
		}

		public int GetLongDescriptionID()
		{
			return this._buffLongDescription;
		}

		public int GetBadgeNameID()
		{
			return this._badgeNameID;
		}

		/// <summary>
		/// Formats with two decimals and then trims trailing zeros. For example, 1.50 becomes
		/// "1.5", 2.00 becomes "2" and 0.25 stays "0.25".
		/// </summary>
		private string FloatToString(float temp)
		{
			string text = string.Format("{0:f2}", temp);
			text = text.Replace(".00", string.Empty);
			if (text.IndexOf(".") != -1 && text.EndsWith("0"))
			{
				text = text.Substring(0, text.Length - 1);
			}
			return text;
		}

		/// <summary>
		/// Only formula type 1 is handled; any other value throws. Row 0 of the slot's buff map
		/// holds three base values at [0..2] and three per-level steps at [3..5], and placeholder
		/// #n gets base[n-1] + step[n-1] * (level - 1). Example: base 0.05, step 0.01 and level 3
		/// give 0.07, so "#1%" becomes "7%" and a bare "#1" becomes "0.07".
		/// </summary>
		public string GetBuffDescription()
		{
			string text = LocalizationGeneralLogicData.GetText(this._buffLongDescription);
			int num = CommunityGeneralLogicData.BadgeBuffFormulaTypeList[this._index];
			if (num != 1)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			SafeList<float> safeList = CommunityGeneralLogicData.BadgeBuffMap[this._index][0];
			for (int i = 0; i < 3; i++)
			{
				float num2 = safeList[i] + safeList[3 + i] * (float)(this._badgeLevel - 1);
				// A placeholder followed by % (spaces allowed between them) is scaled by 100. The
				// bare #n is replaced with the raw value only when that % form is absent.
				Regex regex = new Regex("#" + (i + 1) + "\\s*%");
				if (regex.IsMatch(text))
				{
					text = regex.Replace(text, this.FloatToString(num2 * 100f) + "%");
				}
				else
				{
					regex = new Regex("#" + (i + 1));
					if (regex.IsMatch(text))
					{
						text = regex.Replace(text, this.FloatToString(num2));
					}
				}
			}
			return text;
		}

		// The names the guild logic, badge frame and badge dialog use for the members above.
		public int yid() { return this.GetBadgeMetaID(); }
		public int GetID() { return this.GetBadgeMetaID(); }
		public int GetBadgeId() { return this.GetBadgeMetaID(); }
		public int GetLevel() { return this.GetBadgeLevel(); }
		public int GetCname() { return this.GetBadgeNameID(); }
		public int GetNameTextID() { return this.GetBadgeNameID(); }
		public string GetCntt() { return this.GetBuffDescription(); }
		// The badge's price per level above the first, which a badge box reset refunds.
		public int GetLvup() { return CommunityGeneralLogicData.BadgePriceList[this._index]; }
		// The community level the badge needs, and its icon, from the badge table.
		public int GetReqd() { return CommunityGeneralLogicData.BadgeRequiredLevelList[this._index]; }
		public int GetRequiredPlayerLevel() { return this.GetReqd(); }
		public int GetRalc() { return CommunityGeneralLogicData.BadgeIconList[this._index]; }
		public int GetIconID() { return this.GetRalc(); }
	}
}
