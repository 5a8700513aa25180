/*
 * Describes one guild member as the guild screens read it: ID, nickname, player flag, two grade
 * values, contribution, emblem and optional pet data. The grade values are worked out once in the
 * constructor through EquipmentGeneralLogic. The show rule is kept only when the current player is
 * VIP. Pet count and level start at 0 and are filled in later through their setters. The short
 * members at the end return the same values under other names, plus a new-member flag, a
 * waiting-list time and state, activity and fetch times.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MemberItem
	{
		private int _yid2;

		private string _nickName;

		private int _nickCardID;

		private int _showRule;

		private int _playerFlag;

		private int _equipmentGradeID;

		private int _fightingPoint;

		private int _tags;

		private int _bookmark;

		private int _starNum;

		private int _petNum;

		private int _lv;

		private int _contribute;

		private int _emblemID;

		private PetMeta _petMeta;

		private bool _targetDisplayRank;

		public const int NICK_NAME_LEN_MAX = 4;

		public const int MEMBER_NAME = 10112;

		public MemberItem(int yid, string nickName, int nickCardPacketID, int playerFlag, int equipmentGrade, int famePoint, int tags, int bookmark, int starNum, int showRule, int contribute, int emblemID)
		{
			this._yid2 = yid;
			this._nickName = nickName;
			this._nickCardID = nickCardPacketID;
			this._playerFlag = playerFlag;
			// Both fields store grade values rather than the raw arguments. equipmentGrade is
			// turned into an average equipment grade, and famePoint into a grade through
			// GetEquipMetaGradeFromFamePoint, so _fightingPoint does not hold the fame points
			// themselves.
			this._equipmentGradeID = EquipmentGeneralLogic.GetGradeValueFromEquipMetaGrade(EquipmentGeneralLogic.GetAVGEquipMetaGradeFromOwnerPlayerGrade(equipmentGrade));
			this._fightingPoint = EquipmentGeneralLogic.GetGradeValueFromEquipMetaGrade(EquipmentGeneralLogic.GetEquipMetaGradeFromFamePoint(famePoint));
			this._tags = tags;
			this._bookmark = bookmark;
			this._starNum = starNum;
			this._petNum = 0;
			this._lv = 0;
			// This depends on the current player's VIP status, not the member's; with a non-VIP
			// viewer every member's show rule is 0.
			this._showRule = (!VIPGeneralLogic.IsCurrentPlayerVIP()) ? 0 : showRule;
			this._contribute = contribute;
			this._emblemID = emblemID;
			this._targetDisplayRank = true;
		}

		/// <summary>
		/// Falls back to the localized member label plus the ID when the nickname is null, empty or
		/// starts with a NUL character.
		/// </summary>
		public string GetMemberName()
		{
			if (!string.IsNullOrEmpty(this._nickName))
			{
				if (this._nickName[0] != '\0')
				{
					if (this._nickName.Length > 0)
					{
						return this._nickName;
					}
				}
			}
			return LocalizationGeneralLogicData.GetText(10112) + this._yid2;
		}

		public int GetYID()
		{
			return this._yid2;
		}

		public string GetNickName()
		{
			return this._nickName;
		}

		public int GetNickCardID()
		{
			return this._nickCardID;
		}

		public int GetPlayerFlag()
		{
			return this._playerFlag;
		}

		public int GetEquipmentGradeID()
		{
			return this._equipmentGradeID;
		}

		public int GetFightingPoint()
		{
			return this._fightingPoint;
		}

		public int GetTags()
		{
			return this._tags;
		}

		public int GetBookmark()
		{
			return this._bookmark;
		}

		public int GetStarNum()
		{
			return this._starNum;
		}

		/// <summary>
		/// Combines both grade values as (equipment grade - 1) * LEVEL_PER_GRADE + fighting grade,
		/// with the second term raised to at least 1. If LEVEL_PER_GRADE were 10, grades 3 and 0
		/// would give 2 * 10 + 1 = 21.
		/// </summary>
		public int GetFightPetFriendship()
		{
			return (this._equipmentGradeID - 1) * CostumeGeneralLogicV2.LEVEL_PER_GRADE + Mathf.Max(this._fightingPoint, 1);
		}

		public void SetTargetDisplayRank(bool display)
		{
			this._targetDisplayRank = display;
		}

		public bool GetTargetDisplayRank()
		{
			return this._targetDisplayRank;
		}

		public void SetPetNum(int num)
		{
			this._petNum = num;
		}

		public int GetPetNum()
		{
			return this._petNum;
		}

		public int GetShowRule()
		{
			return this._showRule;
		}

		/// <summary>
		/// Image and level both take the show rule, which is 0 whenever the viewer is not VIP.
		/// </summary>
		public string GetEmblemImageName()
		{
			return EmblemGeneralLogic.GetEmblemImage(this._emblemID, this._showRule);
		}

		public int GetEmblemLevel()
		{
			return EmblemGeneralLogic.GetEmblemLevel(this._emblemID, this._showRule);
		}

		public void SetLv(int lv)
		{
			this._lv = lv;
		}

		public int GetLv()
		{
			return this._lv;
		}

		public int GetContribute()
		{
			return this._contribute;
		}

		/// <summary>
		/// Divides by 10 and shows one decimal, so 125 gives "12.5%".
		/// </summary>
		public string GetCptributeToText()
		{
			return (this._contribute / 10f).ToString("0.0") + "%";
		}

		/// <summary>
		/// Pet data is copied only when the hash value is non-zero; otherwise any earlier pet data
		/// is kept.
		/// </summary>
		public void SetMemberPetInfo(PetItem meta)
		{
			if (meta.GetHashValue() != 0)
			{
				this._petMeta = new PetMeta(meta);
			}
		}

		public PetMeta GetPetInfo()
		{
			return this._petMeta;
		}

		/// <summary>
		/// Returns 0 when no pet data has been set.
		/// </summary>
		public int GetPetStoryProgress()
		{
			if (this._petMeta != null)
			{
				return this._petMeta.GetSessionNumber();
			}
			return 0;
		}

		// The names the guild logic, frames and screens use for the members above.
		private bool _isNew;

		private int _lastAddToWaitingListTime;

		public int apxt() { return this.GetYID(); }
		public int GetUserId() { return this.GetYID(); }
		public int GetMemberUid() { return this.GetYID(); }
		public int GetFriendID() { return this.GetYID(); }
		public int GetPublicMemberID() { return this.GetYID(); }
		public string yki() { return this.GetMemberName(); }
		public string GetName() { return this.GetMemberName(); }
		public string GetPlayerNickname() { return this.GetMemberName(); }
		public int GetLevel() { return this.GetLv(); }
		public int GetPlayerLevel() { return this.GetLv(); }
		public int GetMemberLevel() { return this.GetLv(); }
		public void yki(int num) { this.SetPetNum(num); }
		// The member's position in the guild: 1 leader, 2 elder, 3 member.
		public int ykk() { return this.GetPlayerFlag(); }
		public int GetTitle() { return this.GetPlayerFlag(); }
		public int GetWeekContribution() { return this.GetContribute(); }
		public int GetTotalContribution() { return this.GetContribute(); }
		public int GetMemberFP() { return this.GetFightingPoint(); }
		public int GetProgress() { return this.GetPetStoryProgress(); }
		public int GetAllianceOwnerBadge() { return this.GetEmblemLevel(); }
		public void yki(bool isNew) { this._isNew = isNew; }
		public bool apxu() { return this._isNew; }
		public bool IsNew() { return this._isNew; }
		public void SetLastAddToWatingListTime(int time) { this._lastAddToWaitingListTime = time; }
		public int GetLastAddToWatingListTime() { return this._lastAddToWaitingListTime; }
		// The member's emblem title, and its VIP level, which is the rule its emblem is shown at.
		public int GetVIP() { return this.GetShowRule(); }
		// Kept per member: its state in a list (1 pending, 2 member, 3 applying), its last activity
		// (server seconds) and when its friend points were last fetched (ms).
		private int _state;
		private int _lastActiveTime;
		private long _lastFetchPointAt;
		public int GetState() { return this._state; }
		public int GetLastActiveTime() { return this._lastActiveTime; }
		public long GetLastFetchPointAt() { return this._lastFetchPointAt; }
	}
}
