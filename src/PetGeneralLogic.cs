/*
 * Loads pet configuration and answers pet queries from static state. Load calls each pet data
 * loader, then reads the PetGeneralData JSON for experience, mood, feed and cooldown rates and for
 * the hint text ids; the getters return 0 or empty values until Load has run. The bag callbacks
 * turn incoming pet and chip items into PetMeta and PetChipMeta entries in EquipmentGeneralLogic,
 * and later lookups read them back from there. The role id set by SetPetRoleId selects the pet in
 * battle, which CurrentPet resolves through EquipmentGeneralLogic. A change of role raises the
 * home passer flag again.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
    public class PetGeneralLogic
    {
        #region static value

        /// <summary>
        /// Rates read from PetGeneralData by Load, each taken as the integer stored under its key.
        /// </summary>
        private static int _expRate;
        private static int _maxFeedTime;
		private static int _petSadSyn;
		private static int _petSadAtkRate;
		private static int _petSadExpRate;
		private static int _petAngrySyn;
		private static int _petAngryAtkRate;
		private static int _petAngryExpRate;
		private static int _petExciteSyn;
		private static int _petExciteAtkRate;
		private static int _petExciteExpRate;
		private static int _petExciteCdRate;
		private static int _petSadCdRate;
		private static int _petAngryCdRate;
			
		private const float _minPercent = 0f;
		private const int _syncRate = 3;
		
		/// <summary>
		/// Role id set by SetPetRoleId. Ids above 7000 are mapped to a pet unique id in
		/// GetPetInstanceId.
		/// </summary>
		private static int _curRoleId;

		/// <summary>
		/// Text ids from PetPowerUpHintText, from which GetPetPowerUpHintTextId draws at random.
		/// </summary>
		private static int[] _randomHintIds;
		private static int _hintReportThreshold;

		/// <summary>
		/// Raised by Load and by a change of role. It is otherwise changed only through
		/// SetPetHomePasserMGFlag or its alias SetPetSynReady.
		/// </summary>
		private static bool _homePasserMGFlag;
		/// <summary>
		/// A value of 0 means inactive, as IsPetHomePasserMGActivated reads it.
		/// </summary>
		private static int _homePasserMaxIdleTime;

		#endregion

		#region static function

		public static void Load()
        {
	        
	        PetGeneralLogicData.Load();
	        PetChipGeneralLogicData.Load();
            PetEvolveGeneralLogicData.Load();
	        PetExpGeneralLogicData.Load();
            PetFeedGeneralLogicData.Load();
	        PetSkillGeneralLogicData.Load();
            PetData.Init();

            // The data tables are loaded before the JSON is read, so GetPetData and the other
            // lookups work as soon as Load returns.
            var generalDataAsset = AssetBundleData.Load("Data/PetGeneralData") as TextAsset;
            var generalData = JSON.Parse(generalDataAsset.text);
			_expRate = generalData["PetExpRate"].AsInt;
			_petSadSyn = generalData["PetSadSyn"].AsInt;
			_petSadAtkRate = generalData["PetSadAtkRate"].AsInt;
			_petSadExpRate = generalData["PetSadExpRate"].AsInt;
			_petAngrySyn = generalData["PetAngrySyn"].AsInt;
			_petAngryAtkRate = generalData["PetAngryAtkRate"].AsInt;
			_petAngryExpRate = generalData["PetAngryExpRate"].AsInt;
			_petExciteSyn = generalData["PetExciteSyn"].AsInt;
			_petExciteAtkRate = generalData["PetExciteAtkRate"].AsInt;
			_petExciteExpRate = generalData["PetExciteExpRate"].AsInt;
			_maxFeedTime = generalData["MaxFeedTime"].AsInt;
			_petExciteCdRate = generalData["PetExciteCdRate"].AsInt;
			_petSadCdRate = generalData["PetSadCdRate"].AsInt;
			_petAngryCdRate = generalData["PetAngryCdRate"].AsInt;

			// Text hints
			_hintReportThreshold = generalData["PetShowHintRatio"].AsInt;
			var textIdsData = generalData["PetPowerUpHintText"];
			_randomHintIds = new int[textIdsData.Count];
			// Copies each array entry in order, so hint ids keep their positions from the data.
			for (int i = 0; i < textIdsData.Count; i++)
			{
				_randomHintIds[i] = textIdsData[i].AsInt;
			}
			
			// The flag starts raised after every Load, whatever it was before.
			_homePasserMGFlag = true;
        }
		
        /// <summary>
        /// PetExpRate is stored scaled by 10000, so 15000 gives 1.5.
        /// </summary>
        public static float GetExpNeedPerSync()
		{
			return _expRate / 10000f;
		}
		
		public static int GetPetSynOfSad()
		{
			return _petSadSyn;
		}
		
		public static int GetPetAtkRateOfSad()
		{
			return _petSadAtkRate;
		}
		
		public static int GetPetExpRateOfSad()
		{
			return _petSadExpRate;
		}
		
		public static int GetPetSynOfAngry()
		{
			return _petAngrySyn;
		}
		
		public static int GetPetAtkRateOfAngry()
		{
			return _petAngryAtkRate;
		}
		
		public static int GetPetExpRateOfAngry()
		{
			return _petAngryExpRate;
		}
		
		/// <summary>
		/// Fixed at 3, the same as _syncRate, and not read from PetGeneralData.
		/// </summary>
		public static int GetPetSynOfNormal()
		{
			return 3;
		}
		
		public static int GetPetSynOfExcite()
		{
			return _petExciteSyn;
		}
		
		public static int GetPetAtkRateOfExcite()
		{
			return _petExciteAtkRate;
		}
		
		public static int GetPetExpRateOfExcite()
		{
			return _petExciteExpRate;
		}
		
		public static int GetMaxFeedTime()
		{
			return _maxFeedTime;
		}
		
		public static int GetPetExciteCdRate()
		{
			return _petExciteCdRate;
		}
		
		
		public static int GetPetSadCdRate()
		{
			return _petSadCdRate;
		}
		
		public static int GetPetAngryCdRate()
		{
			return _petAngryCdRate;
		}

		// The happiness bands of a pet's emotion icon (happiness counts from 0 to 100): below
		// the low ratio it is low, below the middle one middle, above the super one super, else
		// high. The general data holds no bands, so they split the range evenly.
		public static float GetLowEmotionRatio()
		{
			return 25f;
		}

		public static float GetMiddleEmotionRatio()
		{
			return 50f;
		}

		public static float GetSuperEmotionRatio()
		{
			return 75f;
		}

		/// <summary>
		/// Returns PetShowHintRatio as read, without scaling.
		/// </summary>
		public static int GetPetShowHintRatio()
		{
			return _hintReportThreshold;
		}

		public static PetDataItem GetPetData(int petId)
        {
            return PetGeneralLogicData.GetPet(petId);
        }


        public static PetChipDataItem GetPetChip(int petChipId)
        {
            return PetChipGeneralLogicData.GetPetChip(petChipId);
        }

        public static PetExpDataItem GetPetExp(int petExpId)
        {
            return PetExpGeneralLogicData.GetPetExp(petExpId);
        }

        public static PetEvolveDataItem GetPetEvolve(int petEvolveId)
        {
            return PetEvolveGeneralLogicData.GetPetEvolve(petEvolveId);
        }

        public static PetSkillDataItem GetPetSkill(int petSkillId)
        {
            return PetSkillGeneralLogicData.GetPetSkill(petSkillId);
        }

        /// <summary>
        /// Raises the equipment-list update for the pet type first, then rewrites each pet entry.
        /// </summary>
        public static void OnPetBagChanged(List<PetItem> petList)
        {
            EquipmentGeneralLogic.OnEquipListUpdate(new int[] { (int)EquipmentType.Pet });
            RefreshPetBag(petList);
        }

        public static void OnPetChipBagChanged(List<PetChipItem> petList)
        {
            EquipmentGeneralLogic.OnEquipListUpdate(new int[] { (int)EquipmentType.PetChip });
            RefreshPetChipBag(petList);
        }

        /// <summary>
        /// Each PetItem becomes a new PetMeta handed to OnEquipmentChanged. This loop removes
        /// nothing, so pets missing from the list stay as they were.
        /// </summary>
        public static void RefreshPetBag(List<PetItem> petList)
        {
            foreach (var pet in petList)
            {
                PetMeta equipmentMeta = new PetMeta(pet);
                EquipmentGeneralLogic.OnEquipmentChanged(equipmentMeta);
            }
            PrintPetList();
        }

        /// <summary>
        /// Chips held none of are only recorded by their base id. Only held chips are stored as
        /// full equipment entries.
        /// </summary>
        public static void RefreshPetChipBag(List<PetChipItem> chipList)
        {
            foreach (var c in chipList)
            {
                // A chip item holds an id and a count: one the player holds none of is only recorded.
                if(c.GetChipCount() == 0)
                {
                    EquipmentGeneralLogic.OnEquipmentGetInRecord((PetChipMeta.BaseIDSplit(c.GetChipID())));
                    continue;
                }
                EquipmentGeneralLogic.OnEquipmentChanged(new PetChipMeta(c));
            }
            PrintPetChipList();
        }

        /// <summary>
        /// Base id 8005 counts as held without a lookup. Any other id is found by scanning the pet
        /// equipment for a PetMeta with that BaseId.
        /// </summary>
        public static bool IsEqiupsContains(int equipBaseId)
        {
            if (equipBaseId == 8005)
                return true;
            var list = EquipmentGeneralLogic.GetEquipmentList(new int[] { (int)EquipmentType.Pet });
            foreach (var equip in list)
            {
                var pMeta = equip as PetMeta;
                if (pMeta == null)
                    continue;
                if (pMeta.BaseId == equipBaseId)
                    return true;
            }
            return false;
        }

		/// <summary>
		/// A feed row with foodType 0 accepts any food, so one such row makes every type usable. A
		/// pet with no rows gives false.
		/// </summary>
		public static bool IsFeedTypeUsable(int petId, int foodType)
		{
			var dataItems = PetFeedGeneralLogicData.GetMonsterPetFeedDataItem(petId);
			foreach (var item in dataItems)
			{
				if (item.foodType == foodType || item.foodType == 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Unlike IsFeedTypeUsable, a row with foodType 0 does not match other types here. Only an
		/// exact foodType yields exp; anything else gives 0.
		/// </summary>
		public static float GetPetFeedExp(int petId, int foodType)
		{
			var dataItems = PetFeedGeneralLogicData.GetMonsterPetFeedDataItem(petId);
			foreach (var item in dataItems)
			{
				if (item.foodType == foodType)
				{
					return item.exp;
				}
			}

			return 0;
		}
		
		public static void PrintPetList()
		{
			var list = EquipmentGeneralLogic.GetEquipmentList(new int[]{(int)EquipmentType.Pet});
			SuperDebug.Log(17,"_petList Count is : " + list.Count);
			
			foreach (PetMeta pet in list)
			{
				SuperDebug.Log(17, pet.UniqueId + " " + pet.Concentration + " " + pet.Skill0 + " curSyn : " +pet.CurrentSync + " "+ pet.SpSkill + " " + pet.SkillLevels(2) + " " + pet.Exp + " ");
			}
		}
		
		public static void PrintPetChipList()
		{
			var list = EquipmentGeneralLogic.GetEquipmentList(new int[]{(int)EquipmentType.PetChip});
			SuperDebug.Log(17, "_petChipList Count is : " + list.Count);
			foreach (PetChipMeta pet in list)
			{
				SuperDebug.Log(17, pet.EntityId() + " " + pet.Type() + " ");
			}
		}
		#endregion

		#region Text Hint Source
		/// <summary>
		/// Random.Range with int bounds excludes the upper bound, so each index from 0 to Length-1
		/// is equally likely. Load must have filled _randomHintIds first.
		/// </summary>
		public static int GetPetPowerUpHintTextId()
		{
			int index = UnityEngine.Random.Range(0, _randomHintIds.Length);
			return _randomHintIds[index];
		}

		#endregion

		#region Home Passer MG

		public static bool GetPetHomePasserMGFlag()
		{
			return _homePasserMGFlag;
		}

		public static void SetPetHomePasserMGFlag(bool flag)
		{
			_homePasserMGFlag = flag;
		}

		/// <summary>
		/// Active whenever a nonzero idle time is set; ResetPetHomePasserMaxIdleTime turns it off
		/// again.
		/// </summary>
		public static bool IsPetHomePasserMGActivated()
		{
			return _homePasserMaxIdleTime != 0;
		}

		public static int GetPetHomePasserMaxIdleTime()
		{
			return _homePasserMaxIdleTime;
		}

		public static void SetPetHomePasserMaxIdleTime(int time)
		{
			_homePasserMaxIdleTime = time;
		}

		public static void ResetPetHomePasserMaxIdleTime()
		{
			SetPetHomePasserMaxIdleTime(0);
		}

		#endregion

		#region static properties

		/// <summary>
		/// Switching to a different role id raises the home passer flag again. Setting the same id
		/// leaves the flag alone.
		/// </summary>
		public static void SetPetRoleId(int roleId)
		{
			if (_curRoleId != roleId)
			{
				SetPetHomePasserMGFlag(true);
			}
			_curRoleId = roleId;
		}

		/// <summary>
		/// Looked up again on every read. A role id of 7000 or below is looked up as instance id 0,
		/// and the as cast gives null for anything that is not a PetMeta.
		/// </summary>
		public static PetMeta CurrentPet
		{
			get { return EquipmentGeneralLogic.GetEquipment(GetPetInstanceId()) as PetMeta; }
		}

		/// <summary>
		/// True only for role ids from 7001 to 7999.
		/// </summary>
		public static bool IsPetForMatching
		{
			get { return _curRoleId > 7000 && _curRoleId < 8000; }
		}

		/// <summary>
		/// Returns the stack count stored under the role id as the level.
		/// </summary>
		public static int GetPetLevel()
		{
			return EquipmentGeneralLogic.GetCountOfStack(_curRoleId);
		}

		public static int GetPetRoleId()
		{
			return _curRoleId;
		}

		public static int GetPetInstanceId()
		{
			// Only role ids above 7000 are converted; for example, 6000 gives 0.
			if (_curRoleId > 7000)
				return PetMeta.BaseEquipmentIDToUniqueID(_curRoleId);
			return 0;
		}

		/// <summary>
		/// A non-zero role id that is not a pet makes CurrentPet null, and 0 is returned then.
		/// </summary>
		public static int GetPetSkill0()
		{
			// Each check of CurrentPet repeats the equipment lookup, so this line looks the pet up
			// twice.
			if (_curRoleId != 0 && CurrentPet != null)
			{
				return CurrentPet.Skill0;
			}

			return 0;
		}

		public static int GetPetConcentration()
		{
			if (_curRoleId != 0 && CurrentPet != null)
			{
				return CurrentPet.Concentration;
			}

			return 0;
		}
		#endregion

        // The names callers use for the members above.
        public static int GetCurrentPetID() { return GetPetRoleId(); }
        /// <summary>
        /// Same as GetPetInBattleMeta: both return CurrentPet.
        /// </summary>
        public static PetMeta aqol() { return CurrentPet; }
        public static PetMeta GetPetInBattleMeta() { return CurrentPet; }
        /// <summary>A pet's skill slots: one for each kind of pet skill.</summary>
        public static int zzu() { return System.Enum.GetValues(typeof(PetSkillDataItem.PET_SKILL_TYPE)).Length; }
        public static void SetPetSynReady(bool flag) { SetPetHomePasserMGFlag(flag); }
        public static PetDataItem GetPetDataItem(int petId) { return GetPetData(petId); }
        public static PetDataItem GetPetDataByID(int petId) { return GetPetData(petId); }
        // Whether the player has a pet in battle, and how many normal skill slots a pet has: the
        // three whose unlock levels a PetItem keeps.
        public static bool HasPet() { return CurrentPet != null; }
        public static int GetNormalSkillCount() { return 3; }
        // An item suits a pet when it is of the chip suit that the pet's row names.
        public static bool IsSuitMatch(int equipSuitId, int petId) { PetDataItem pet = GetPetData(petId); return (pet != null) && (pet.GetChipSuitID() == equipSuitId); }
        public static PetChipDataItem GetPetChipDataItem(int petChipId) { return GetPetChip(petChipId); }
        // The mileage a sync of a hundred percent costs: the full sync that PriceData prices.
        public static int GetMilePerHundredPercent() { return PriceData.GetPetSynNeededMileage(); }

		#region Pet combine
		// The pet whose combine from chips waits to be shown on the pet box (0 when none); the box
		// plays its animation once and then uses it up.
		private static int _needCombinePetId;

		public static bool IsPetNeedCombine() { return _needCombinePetId != 0; }
		public static int GetNeedCombinePet() { return _needCombinePetId; }
		/// <summary>
		/// Resetting to 0 makes IsPetNeedCombine false until a nonzero id is stored again.
		/// </summary>
		public static void UsePetCombine() { _needCombinePetId = 0; }

		/// <summary>
		/// Whether the player's chips of this id are free, fitted to no pet; the pet box shows the
		/// fitted ones as used.
		/// </summary>
		public static bool IsPetOld(int chipMID)
		{
			// The chip MID is converted by GetPetIDByMID and then looked up. A missing entry
			// counts as free, and so does a zero from yru.
			PetChipMeta chip = EquipmentGeneralLogic.GetEquipmentMeta(PetChipMeta.GetPetIDByMID(chipMID)) as PetChipMeta;
			return chip == null || chip.yru() == 0;
		}
		#endregion
    }
}
