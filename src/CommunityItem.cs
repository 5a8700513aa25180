/*
 * Extends the editable guild fields with the guild's ID, level, badge value, two counters,
 * contributions and member list. Per-level limits and costs come from CommunityGeneralLogicData
 * tables indexed by the stored level, and member lookups scan the list by ID. SetCommunity
 * refreshes the ID, level and apply value from another instance; for a full update it also adopts
 * that instance's member list, keeping the existing objects of members found in both. The short
 * members at the end return the same values under other names.
 */
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class CommunityItem : CommunityEditItem
	{
		private long _id;

		private int _level;

		private SafeInt _badgeMID;

		private int _currentExp;

		private int _contributionPoint;

		private int _dailyBonusCanGetNum;

		private int _gameMoneyPlayerContribute;

		private int _moraPlayerContribute;

		private int _goldPlayerContribute;

		private List<MemberItem> _memberList;

		/// <summary>
		/// Arguments land in fields with other names: badgeMID goes to the inherited apply value,
		/// currency to _badgeMID, and changeNameTimes to the permission type.
		/// </summary>
		public CommunityItem(string name, long yid, string declaration, int level, int badgeMID, int currency, int changeNameTimes, int currentExp, int contributionPoint, int dailyBonusCanGetNum, int gameMoneyPlayerContribute, int moraPlayerContribute, int goldPlayerContribute)
		{
			this._name = name;
			this._id = yid;
			this._declaration = declaration;
			this._level = level;
			this._applyMID = new SafeInt(badgeMID);
			this._badgeMID = new SafeInt(currency);
			this._permissionType = changeNameTimes;
			this._currentExp = currentExp;
			this._contributionPoint = contributionPoint;
			this._dailyBonusCanGetNum = dailyBonusCanGetNum;
			this._gameMoneyPlayerContribute = gameMoneyPlayerContribute;
			this._moraPlayerContribute = moraPlayerContribute;
			this._goldPlayerContribute = goldPlayerContribute;
			this._memberList = new List<MemberItem>();
		}

		public void AddMember(MemberItem member)
		{
			this._memberList.Add(member);
		}

		public long GetID()
		{
			return this._id;
		}

		public int GetLevel()
		{
			return this._level;
		}

		public int GetBadgeMID()
		{
			return this._badgeMID.value;
		}

		public void SetBadgeMID(int badgeMID)
		{
			this._badgeMID.value = badgeMID;
		}

		/// <summary>
		/// Returns the value passed to the constructor as currentExp.
		/// </summary>
		public int GetMoney()
		{
			return this._currentExp;
		}

		/// <summary>
		/// Returns the value passed to the constructor as contributionPoint.
		/// </summary>
		public int GetCrystalRock()
		{
			return this._contributionPoint;
		}

		/// <summary>
		/// True only when the daily bonus count passed to the constructor is 0.
		/// </summary>
		public bool IsFreePermissionType()
		{
			return this._dailyBonusCanGetNum == 0;
		}

		public List<MemberItem> GetMemberList()
		{
			return this._memberList;
		}

		public int GetMemberNum()
		{
			return this._memberList.Count;
		}

		/// <summary>
		/// Indexes BadgeMaxCountList by the stored level, whereas GetNextLevelMaxMember works from
		/// the apply value.
		/// </summary>
		public int GetMaxMember()
		{
			return CommunityGeneralLogicData.BadgeMaxCountList[this._level];
		}

		public int GetNextLevelMaxMember()
		{
			return CommunityGeneralLogicData.GetNextLevelMaxMember(this._applyMID.value);
		}

		public int GetCostNextLevelGameMoney()
		{
			return CommunityGeneralLogicData.BadgeCostGameMoneyList[this._level];
		}

		public int GetMaxDailyBonusNum()
		{
			return CommunityGeneralLogicData.DailyBonusNumList[this._level];
		}

		public int GetDailyBonusCanGetNum()
		{
			return this._dailyBonusCanGetNum;
		}

		/// <summary>
		/// Counts the members whose player flag is 2.
		/// </summary>
		public int GetMemberCountNotAtTheTime()
		{
			int num = 0;
			for (int i = 0; i < this._memberList.Count; i++)
			{
				if (this._memberList[i].GetPlayerFlag() == 2)
				{
					num++;
				}
			}
			return num;
		}

		public MemberItem GetMemberByYID(int yid)
		{
			for (int i = 0; i < this._memberList.Count; i++)
			{
				if (this._memberList[i].GetYID() == yid)
				{
					return this._memberList[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Returns -1 when no member has that ID; the first match wins.
		/// </summary>
		public int GetPlayerFlagByYID(int yid)
		{
			for (int i = 0; i < this._memberList.Count; i++)
			{
				if (this._memberList[i].GetYID() == yid)
				{
					return this._memberList[i].GetPlayerFlag();
				}
			}
			return -1;
		}

		/// <summary>
		/// The " _badgeMID=" label prints the apply value. Name and declaration are trimmed, so
		/// both must be non-null here.
		/// </summary>
		public override string ToString()
		{
			return string.Concat(new object[]
			{
				"_id=",
				this._id,
				" _level=",
				this._level,
				" _badgeMID=",
				this._applyMID,
				" _permissionType=",
				this._permissionType,
				" _currentExp=",
				this._currentExp,
				" _contributionPoint=",
				this._contributionPoint,
				" _dailyBonusCanGetNum=",
				this._dailyBonusCanGetNum,
				" memberNum=",
				this.GetMemberNum(),
				" _name=",
				this._name.Trim(),
				" _declaration=",
				this._declaration.Trim()
			});
		}

		/// <summary>
		/// Only the ID, level and apply value are copied; name, declaration, badge value and
		/// contributions stay as they were. With isInfo, each entry in the other instance's list
		/// whose ID matches a current member is replaced by that member object, and the list then
		/// becomes this one's, so both instances share it. Members missing from the new list are
		/// dropped.
		/// </summary>
		public void SetCommunity(CommunityItem community, bool isInfo)
		{
			this._id = community.GetID();
			this._level = community.GetLevel();
			this._applyMID.value = community.GetApplyMID();
			if (isInfo)
			{
				List<MemberItem> memberList = community.GetMemberList();
				for (int i = 0; i < memberList.Count; i++)
				{
					using (List<MemberItem>.Enumerator enumerator = this._memberList.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							MemberItem current = enumerator.Current;
							if (memberList[i].GetYID() == current.GetYID())
							{
								memberList[i] = current;
							}
						}
					}
				}
				this._memberList = memberList;
			}
		}

		public int GetGameMoneyContribute()
		{
			return this._gameMoneyPlayerContribute;
		}

		public int GetMoraContribute()
		{
			return this._moraPlayerContribute;
		}

		public int GetGoldContribute()
		{
			return this._goldPlayerContribute;
		}

		// The names the guild logic and screens use for the members above.
		public long GetCid() { return this.GetID(); }
		public long GetCommunityId() { return this.GetID(); }
		public int GetCommunityUid() { return (int)this.GetID(); }
		public int yjd() { return this.GetLevel(); }
		public int GetLv() { return this.GetLevel(); }
		public string GetCommunityName() { return this.GetName(); }
		public string GetSignature() { return this.GetDeclaration(); }
		public int GetPYT() { return this.GetPermissionType(); }
		public int apxn() { return this.GetBadgeMID(); }
		public int GetIALC() { return this.GetBadgeMID(); }
		public int GetBadgeUid() { return this.GetBadgeMID(); }
		public int GetContribution() { return this.GetCrystalRock(); }
		public List<MemberItem> GetMemberMedalItemList() { return this.GetMemberList(); }
		public int GetCurrentMember() { return this.GetMemberNum(); }
		public int GetCommunityMemberCount() { return this.GetMemberNum(); }
		public int GetCommunityMemberCountLimit() { return this.GetMaxMember(); }
	}
}
