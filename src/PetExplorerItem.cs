/*
 * Models one pet explorer mission: its fixed table values, a reward list built once in the
 * constructor, the state of a run, and server values that arrive later through UpdateData. A run
 * starts with SetBeginMissionInfo, which records the mission type and pet in a two-slot status
 * array and turns the cost in seconds into an end time. HaveStartedLock, IsCompleted and
 * IsNotCompleteStartedLock read those two fields to choose the detail page's branch.
 * GetMissionAward stores the pets' class and value in PetExplorerAward's static slots before
 * sending the award request.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class PetExplorerItem
    {
        private const int MISSION_NUM_EACH_TIME = 2;
        private int m_nID;
        private int m_nType;
        private int m_nNameID;
        private int m_nTotalCost;
        private int m_nTicketTextID;
        private int m_nTimeBonus;
        private int m_nSuccessVTID;
        private int m_nAwardID;
        private int m_nLimitTicket;
        private int m_nTotalCostEquipID;
        private bool m_bFinalEnd;
        private bool m_bHideFinalEnd;
        /// <summary>
        /// Slot 0 holds the mission type and slot 1 the pet id, both from SetBeginMissionInfo; both
        /// at zero means no run has begun.
        /// </summary>
        private int[] m_arrMissionStatus;
        /// <summary>
        /// Holds the moment the run ends, not its start: SetBeginMissionInfo sets it to now plus
        /// the cost in seconds. It is DateTime.MinValue before any run.
        /// </summary>
        private DateTime m_dtExploreBeginTime;
        /// <summary>
        /// Success ratio of the current run, 0 until SetBeginMissionInfo; GetSuccessRatioText
        /// treats 0 as no run.
        /// </summary>
        private float m_fSuccessRatio;
        private int m_nSuccessRemoveTime;
        private float m_fRawSuccessRatio;
        private int[] m_arrSupportPetId;
        private List<RewardItem> m_lstExploreAward;
        /// <summary>
        /// Ratio shown on the progress bar; it starts at the raw success ratio and
        /// ResetProgressRatio returns it there.
        /// </summary>
        private float m_fProgressRatio;

        public PetExplorerItem(int explorerType, int missionID, int reserved0, int totalcost, int nameID, int ticketTextID, int reserved1, int rawSuccessRatio, int[] supportPetId, int timebonus, int ticketRewardID, int limitTicket, int awardID, int successVTID, int totalCostEquipID, int item1, int itemNum1, int item2, int itemNum2, int item3, int itemNum3, int equip1, int num1, int equip2, int num2, int equip3, int num3)
        {
            this.m_nID = missionID;
            this.m_nType = explorerType;
            this.m_nNameID = nameID;
            this.m_nTotalCost = totalcost;
            this.m_nTimeBonus = timebonus;
            this.m_nTicketTextID = ticketTextID;
            // Table ratios are in ten-thousandths, so 7500 becomes 0.75.
            this.m_fRawSuccessRatio = rawSuccessRatio / 10000f;
            this.m_fProgressRatio = this.m_fRawSuccessRatio;
            this.m_nSuccessVTID = successVTID;
            this.m_nAwardID = awardID;
            this.m_nLimitTicket = limitTicket;
            this.m_nTotalCostEquipID = totalCostEquipID;
            // A single 0 stands for no support entries and becomes an empty array; any other array
            // is kept as given.
            if ((supportPetId.Length == 1) && (supportPetId[0] == 0))
            {
                this.m_arrSupportPetId = new int[0];
            }
            else
            {
                this.m_arrSupportPetId = supportPetId;
            }
            this.m_lstExploreAward = new List<RewardItem>();
            // Rewards go in a fixed order: success VT, the three equipment, the award, the three
            // items, the total-cost equipment, the limit ticket, then the ticket reward. Any zero
            // id is left out, so the list can be empty.
            if (successVTID != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, successVTID, 0, 0, 0, 0, 0, 4));
            }
            if (equip1 != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, 0, 0, equip1, num1, 0, 0, 1));
            }
            if (equip2 != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, 0, 0, equip2, num2, 0, 0, 1));
            }
            if (equip3 != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, 0, 0, equip3, num3, 0, 0, 1));
            }
            if (awardID != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, awardID, 0, 0, 0, 0, 0, 3));
            }
            if (item1 != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, 0, 0, item1, itemNum1, 0, 0, 1));
            }
            if (item2 != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, 0, 0, item2, itemNum2, 0, 0, 1));
            }
            if (item3 != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, 0, 0, item3, itemNum3, 0, 0, 1));
            }
            if (totalCostEquipID != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, totalCostEquipID, 0, 0, 0, 0, 0, 5));
            }
            if (limitTicket != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, limitTicket, 0, 0, 0, 0, 0, 2));
            }
            if (ticketRewardID != 0)
            {
                this.m_lstExploreAward.Add(new RewardItem(0, ticketRewardID, 0, 0, 0, 0, 0, 11));
            }
            this.m_bFinalEnd = false;
            this.m_bHideFinalEnd = false;
            this.m_arrMissionStatus = new int[2];
            for (int i = 0; i < this.m_arrMissionStatus.Length; i++)
            {
                this.m_arrMissionStatus[i] = 0;
            }
            // With MinValue here and both status slots at zero, HaveStartedLock is false, so
            // IsCompleted stays false until a run begins.
            this.m_dtExploreBeginTime = DateTime.MinValue;
            this.m_fSuccessRatio = 0f;
            this.m_nSuccessRemoveTime = 0;
        }

        public void SetFinalEnd(bool finalEnd)
        {
            this.m_bFinalEnd = finalEnd;
        }

        public bool GetFinalEnd()
        {
            return this.m_bFinalEnd;
        }

        public void SetHideFinalEnd(bool hideFinalEnd)
        {
            this.m_bHideFinalEnd = hideFinalEnd;
        }

        public bool GetHideFinalEnd()
        {
            return this.m_bHideFinalEnd;
        }

        public List<RewardItem> GetExploreAward()
        {
            return this.m_lstExploreAward;
        }

        public bool HaveStartedLock()
        {
            // Any non-zero slot counts as started, even a mission type paired with pet id 0.
            for (int i = 0; i < this.m_arrMissionStatus.Length; i++)
            {
                if (this.m_arrMissionStatus[i] != 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsCompleted()
        {
            // Complete once started and the end time has passed. For example, a run begun at 12:00
            // with cost 3600 is complete from just after 13:00.
            return ((this.HaveStartedLock() && (this.m_dtExploreBeginTime < DateTime.Now)) == true);
        }

        public bool IsNotCompleteStartedLock()
        {
            // Started and not yet at its end time; this and IsCompleted are never both true.
            return ((this.HaveStartedLock() && (this.IsCompleted() == false)) == true);
        }

        public int GetExplorerType()
        {
            return this.m_nType;
        }

        public int GetExploreMissionNum()
        {
            return 2;
        }

        public void SetBeginMissionInfo(int nMissionType, int nPetID, int nCost, float ratio, int nCritBonus)
        {
            this.m_arrMissionStatus[0] = nMissionType;
            this.m_arrMissionStatus[1] = nPetID;
            // nCost is in seconds, so 5400 sets the end 90 minutes ahead. Calling again restarts
            // the timer from now.
            this.m_dtExploreBeginTime = DateTime.Now.AddSeconds((double) nCost);
            this.m_fSuccessRatio = ratio;
            // A non-zero value here overrides the table's time bonus in GetTimeBonus.
            this.m_nSuccessRemoveTime = nCritBonus;
        }

        public int GetProgressPerceint()
        {
            // Truncates, so 0.756 gives 75.
            return (int) (this.m_fProgressRatio * 100f);
        }

        public void SetProgressRatio(float ratio)
        {
            this.m_fProgressRatio = ratio;
        }

        public void ResetProgressRatio()
        {
            this.m_fProgressRatio = this.m_fRawSuccessRatio;
        }

        public int GetMissionID()
        {
            return this.m_nID;
        }

        public int GetAdventureID()
        {
            // Types 1, 2, 3 and 11 map to 0 to 3; any other type also gives 0, the same as type 1.
            switch (this.m_nType)
            {
                case 1:
                    return 0;

                case 2:
                    return 1;

                case 3:
                    return 2;

                case 11:
                    return 3;
            }
            return 0;
        }

        public int GetSuccessVTID()
        {
            return this.m_nSuccessVTID;
        }

        public int GetSuccessAwardID()
        {
            return this.m_nAwardID;
        }

        public int GetLimitedExploreTicket()
        {
            return this.m_nLimitTicket;
        }

        public int GetTotalCostEquipID()
        {
            return this.m_nTotalCostEquipID;
        }

        public int GetTotalCost()
        {
            return this.m_nTotalCost;
        }

        public string GetNameText()
        {
            return LocalizationGeneralLogicData.GetText(this.m_nNameID);
        }

        public string GetLimitedExploreTicketText()
        {
            return LocalizationGeneralLogicData.GetText(this.m_nTicketTextID);
        }

        public string GetCostTimeText()
        {
            // Whole hours of the total cost, truncated, so 5400 seconds shows 1. The count
            // replaces #1 in text 14271.
            return LocalizationGeneralLogicData.GetTextReplaceInt(14271, "#1", (int) (this.m_nTotalCost / 3600f));
        }

        public DateTime GetMissionEndTimeInDateTime()
        {
            return this.m_dtExploreBeginTime;
        }

        public string GetTypeString()
        {
            return PetExplorerGeneralLogic.GetAdvenureName(this.m_nType);
        }

        public string GetEndTimeInString()
        {
            // Seconds left until the end time, never below 0, split into hours, minutes and
            // seconds, so 3725 gives 01:02:05. The 00 format pads but does not cap, so 100 hours
            // prints as 100.
            int num = Mathf.Max((int) (this.m_dtExploreBeginTime - DateTime.Now).TotalSeconds, 0);
            int num2 = num / 0xe10;
            int num3 = num % 0xe10;
            int num4 = num3 / 60;
            int num5 = num3 % 60;
            return (num2.ToString("00") + ":" + num4.ToString("00") + ":" + num5.ToString("00"));
        }

        public string GetSuccessRatioText()
        {
            if (this.m_fSuccessRatio == 0f)
            {
                return string.Empty;
            }
            // Colours the value only when the current activity type is non-zero and matches
            // FactionBattleGeneralLogic.GetActivityType.
            bool flag = (FactionBattleGeneralLogic.GetCurActivityType() != 0) && (FactionBattleGeneralLogic.GetCurActivityType() == FactionBattleGeneralLogic.GetActivityType());
            string str = !flag ? string.Empty : string.Format("<color=#{0}>", CommonMenuUIData.GetColorCode(CommonMenuUIData.MOMYCOLOR_ENDTIMER));
            string str2 = !flag ? string.Empty : "</color>";
            // The ratio is capped at 1 before becoming a whole percent: 1.2 shows 100, and 0.456
            // shows 45.
            return LocalizationGeneralLogicData.GetTextReplaceString(14282, "#1", str + ((int) (Mathf.Min((float) 1f, (float) this.m_fSuccessRatio) * 100f)) + str2);
        }

        public string GetSuccessRatioTextWithoutPercient()
        {
            // Same cap and truncation, with a plain % sign and no colour; a ratio of 0 gives 0%.
            return (((int) (Mathf.Min((float) 1f, (float) this.m_fSuccessRatio) * 100f)).ToString() + "%");
        }

        public string GetSuccessTimeRemoveText()
        {
            int timeBonus = this.GetTimeBonus();
            bool flag = (FactionBattleGeneralLogic.GetCurActivityType() != 0) && (FactionBattleGeneralLogic.GetCurActivityType() == FactionBattleGeneralLogic.GetActivityType());
            string str = !flag ? string.Empty : string.Format("<color=#{0}>", CommonMenuUIData.GetColorCode(CommonMenuUIData.MOMYCOLOR_ENDTIMER));
            string str2 = !flag ? string.Empty : "</color>";
            return (str + timeBonus + str2 + LocalizationGeneralLogicData.GetText(14272));
        }

        public int GetTimeBonus()
        {
            // For example, a table bonus of 30 with a run bonus of 45 gives 45; a run bonus of 0
            // falls back to 30.
            return ((this.m_nSuccessRemoveTime == 0) ? this.m_nTimeBonus : this.m_nSuccessRemoveTime);
        }

        public int[] GetStatus()
        {
            // Returns a copy, so callers cannot change the run state through it.
            int[] numArray = new int[this.m_arrMissionStatus.Length];
            for (int i = 0; i < this.m_arrMissionStatus.Length; i++)
            {
                numArray[i] = this.m_arrMissionStatus[i];
            }
            return numArray;
        }

        public int[] GetPets()
        {
            int[] numArray = new int[this.m_arrMissionStatus.Length];
            for (int i = 0; i < this.m_arrMissionStatus.Length; i++)
            {
                // Each of the two status slots is mapped through PetMeta.GetEquipmentMetaId into a
                // new array.
                numArray[i] = PetMeta.GetEquipmentMetaId(this.m_arrMissionStatus[i]);
            }
            return numArray;
        }

        public float GetArgvsRatio()
        {
            // Elapsed fraction of the run: 1 − remaining / total, clamped to 0..1. For example, a
            // total of 3600 with 900 seconds left gives 0.75, and a passed end time gives 1.
            return Mathf.Clamp01(1f - (((float) (this.m_dtExploreBeginTime - DateTime.Now).TotalSeconds) / ((float) this.m_nTotalCost)));
        }

        public float GetRawSuccesRatio()
        {
            return this.m_fRawSuccessRatio;
        }

        public int[] GetSupportPetIds()
        {
            return this.m_arrSupportPetId;
        }

        public void GetMissionAward()
        {
            // Fills PetExplorerAward's static slots 0 and 1 before the request is sent, so they
            // are in place before an award is built. A slot whose pet has no PetMeta keeps its
            // earlier value.
            for (int i = 0; i < this.GetExploreMissionNum(); i++)
            {
                PetMeta meta = PetMeta.GetPetMeta(this.GetPets()[i]);
                if (meta != null)
                {
                    PetExplorerAward.SetPetClass(meta.GetPetClass(), i);
                    PetExplorerAward.SetPetValue((float) meta.GetPetValue(), i);
                }
            }
            PetMissionGetAwardWritePacket packet = new PetMissionGetAwardWritePacket(this.GetMissionID());
            // The award request carries only the mission id.
            MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }

        // The names the explorer logic, pages, frame and pop-up use for the members above.
        public int id { get { return this.GetMissionID(); } }
        /// <summary>
        /// GetExploreID and GetPetExplorerItemID both return the mission id, like id.
        /// </summary>
        public int GetExploreID() { return this.GetMissionID(); }
        public int GetPetExplorerItemID() { return this.GetMissionID(); }
        public DateTime recoverTime { get { return this.GetMissionEndTimeInDateTime(); } }
        public string Title { get { return this.GetNameText(); } }
        public string GetExplorerNameText() { return this.GetNameText(); }
        public string GetExplorerTimeText() { return this.GetCostTimeText(); }
        public string GetTimeDiffText() { return this.GetEndTimeInString(); }
        public string GetExplorerRate() { return this.GetSuccessRatioTextWithoutPercient(); }
        public float GetProgressCalPercent() { return this.GetArgvsRatio(); }
        public int GetItemSubType() { return this.GetAdventureID(); }
        // The detail page's three branches: a finished mission (IsCompleted) collects, a running one (IsNotCompleteStartedLock)
        // stops, and one open (IsValid: the server lists it) and not started starts.
        public bool IsAlreadyStarted() { return this.HaveStartedLock(); }
        /// <summary>
        /// Sends the award request, as aqnn does.
        /// </summary>
        public void RecieveAwards() { this.GetMissionAward(); }

        // Kept by PetExplorerGeneralLogic: whether the explorer is running, whether the server
        // holds its reward, and its extra gold ratio.
        public bool isInUse;
        public bool isReward;
        public float extraGoldRatio;

        // The server's mission values, which UpdateData keeps: the monster icon type (0 shows no
        // point), the icon background type and number, and the fixed score (the point shown).
        private int m_nIconSkillType;
        private int m_nIconBGType;
        private int m_nIconBGNumber;
        private int m_nFixScore;

        /// <summary>
        /// Each call overwrites all five values, extraGoldRatio included.
        /// </summary>
        public void UpdateData(int iconSkillType, int iconBGType, int iconBGNumber, float goldRatio, int fixScore)
        {
            this.m_nIconSkillType = iconSkillType;
            this.m_nIconBGType = iconBGType;
            this.m_nIconBGNumber = iconBGNumber;
            this.extraGoldRatio = goldRatio;
            this.m_nFixScore = fixScore;
        }

        /// <summary>An explorer is valid while the server gives it mission values; UpdateData with zeros clears it.</summary>
        public bool IsValid()
        {
            return this.m_nIconBGType != 0;
        }

        public int GetMonsterIconType()
        {
            return this.m_nIconSkillType;
        }

        public int GetExplorerPoint()
        {
            return this.m_nFixScore;
        }

        /// <summary>The equipment ids of the equipment awards, in award order.</summary>
        public int[] GetExplorerAward()
        {
            List<int> ids = new List<int>();
            for (int i = 0; i < this.m_lstExploreAward.Count; i++)
            {
                // Equipment awards are kind 1 and carry their id in the icon slot.
                if (this.m_lstExploreAward[i].GetItemActive() == 1)
                {
                    ids.Add(this.m_lstExploreAward[i].GetIcon());
                }
            }
            return ids.ToArray();
        }

        /// <summary>The equipment awards shown, at most two, because the row has two icon slots.</summary>
        public int GetAwardKindNum()
        {
            // For example, three equipment awards give 2, and none gives 0.
            return Mathf.Min(2, this.GetExplorerAward().Length);
        }

        // The support list names the traits the mission asks for (indices into the trait table);
        // the pets sent on it are its monsters.
        public int[] monsterIds { get { return this.GetPets(); } }
        /// <summary>
        /// monsterTypes, GetSelectId and aqnq all return the array the constructor stored.
        /// </summary>
        public int[] monsterTypes { get { return this.GetSupportPetIds(); } }
        public int[] GetSelectId() { return this.GetSupportPetIds(); }
        public int[] aqnq() { return this.GetSupportPetIds(); }
        public void aqnn() { this.GetMissionAward(); }
        public string GetExplorerCostString() { return this.GetLimitedExploreTicketText(); }
    }
}
