/*
 * Keeps the state of a bought level from two server packets and turns it into level metadata that
 * the map can show. Init with the stage packet records which level was bought and how many plays
 * are left. Init with the list packet records what can be bought, and the getters return 0 or null
 * until the matching packet arrives. PurchaseNewLevel then builds a LevelMetaDataV2 from the
 * bought level's table entry, sets its type, map position and difficulty, and adds it to
 * MapGeneralLogicDataV2.AllLevelMeta.
 */
using System.Collections.Generic;
using UnityEngine;
#line hidden

namespace QuavaVan
{
	public class LevelPurchaseGeneralLogic
	{
		/// <summary>
		/// Null until RegisterPurchasedLevelMeta builds it, and null again after
		/// ResetForReturnToScene.
		/// </summary>
		public static LevelMetaDataV2 PurchasedLevelMeta { get; set; }

		public static bool NeedContactServerWhenEnteringStage { get; set; }

		public static bool HasActivePurchasedLevel { get; set; }

		/// <summary>
		/// Clears the bought level and its flag and sets the flag to contact the server on entering
		/// a stage. The packets, and any entry already added to AllLevelMeta, stay in place.
		/// </summary>
		public static void ResetForReturnToScene()
		{
			LevelPurchaseGeneralLogic.NeedContactServerWhenEnteringStage = true;
			LevelPurchaseGeneralLogic.HasActivePurchasedLevel = false;
			LevelPurchaseGeneralLogic.PurchasedLevelMeta = null;
		}

		/// <summary>
		/// Stores the stage packet. The active flag turns on only for a non-zero battle id with
		/// plays left, and this method never turns it off.
		/// </summary>
		public static void Init(LevelPurchaseStageReadPacket p_readPacket)
		{
			LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket = p_readPacket;
			if (LevelPurchaseGeneralLogic.GetBattleID() != 0)
			{
				if (LevelPurchaseGeneralLogic.GetRemainTimes() > 0)
				{
					LevelPurchaseGeneralLogic.HasActivePurchasedLevel = true;
				}
			}
		}

		/// <summary>
		/// 0 when no stage packet has arrived, as for the other stage getters.
		/// </summary>
		public static short GetBattleID()
		{
			if (LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket == null)
			{
				return 0;
			}
			return LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket.GetBattleId();
		}

		/// <summary>
		/// 0 means the bought level uses the battle id's own table entry.
		/// </summary>
		public static short GetSpawnPointID()
		{
			if (LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket == null)
			{
				return 0;
			}
			return LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket.GetSpawnPoint();
		}

		public static int GetRemainTimes()
		{
			if (LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket == null)
			{
				return 0;
			}
			return LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket.GetRemainTimes();
		}

		public static int GetCurrentStep()
		{
			if (LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket == null)
			{
				return 0;
			}
			return LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket.GetCurrentStep();
		}

		public static int GetTotalStepAmount()
		{
			if (LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket == null)
			{
				return 0;
			}
			return LevelPurchaseGeneralLogic.m_levelPurchaseStageReadPacket.GetTotalStep();
		}

		public static void Init(LevelPurchaseListReadPacket p_readPacket)
		{
			LevelPurchaseGeneralLogic.m_levelPurchaseListReadPacket = p_readPacket;
		}

		/// <summary>
		/// Null until a list packet has arrived. The lookups below loop over this list, so they
		/// need that packet first.
		/// </summary>
		public static List<CanBePurchasedLevelMeta> GetCanBePurchasedLevels()
		{
			if (LevelPurchaseGeneralLogic.m_levelPurchaseListReadPacket == null)
			{
				return null;
			}
			return LevelPurchaseGeneralLogic.m_levelPurchaseListReadPacket.GetCanBePurchasedLevels();
		}

		/// <summary>
		/// Builds the bought level's meta from the battle id's table entry when the spawn point is
		/// 0, and from the spawn point's entry otherwise. The level table must hold that id.
		/// </summary>
		public static void RegisterPurchasedLevelMeta()
		{
			if (LevelPurchaseGeneralLogic.GetSpawnPointID() == 0)
			{
				LevelPurchaseGeneralLogic.PurchasedLevelMeta = new LevelMetaDataV2(MapGeneralLogicV2.GetLevelMetaData(LevelPurchaseGeneralLogic.GetBattleID()));
				if (LevelPurchaseGeneralLogic.PurchasedLevelMeta == null)
				{
					throw new MoleExceptions.InvalidStateException("A purchased level point to a none-exist level!");
				}
			}
			else
			{
				LevelPurchaseGeneralLogic.PurchasedLevelMeta = new LevelMetaDataV2(MapGeneralLogicV2.GetLevelMetaData(LevelPurchaseGeneralLogic.GetSpawnPointID()));
			}
			// The fill runs before the difficulty is set, and the difficulty is the number of
			// plays left: 3 left gives difficulty 3.
			LevelPurchaseGeneralLogic.FillParametersForPurchasedLevelMeta(LevelPurchaseGeneralLogic.PurchasedLevelMeta);
			LevelPurchaseGeneralLogic.PurchasedLevelMeta.SetLevelDifficulty(LevelPurchaseGeneralLogic.GetRemainTimes());
		}

		/// <summary>
		/// Adds the meta under its level id, or replaces the entry when the id is already there, so
		/// buying the same id twice leaves one entry.
		/// </summary>
		public static void RegisterPurchasedLevelMetaToAllLevelMeta(LevelMetaDataV2 p_levelMeta)
		{
			if (!MapGeneralLogicDataV2.AllLevelMeta.ContainsKey(p_levelMeta.GetLevelID()))
			{
				MapGeneralLogicDataV2.AllLevelMeta.Add(p_levelMeta.GetLevelID(), p_levelMeta);
			}
			else
			{
				MapGeneralLogicDataV2.AllLevelMeta[p_levelMeta.GetLevelID()] = p_levelMeta;
			}
		}

		/// <summary>
		/// Zeroes the best summon counts at indices 0 to 2 and sets the next level series. It gives
		/// the level type 700, so IsCurrentLevelFightPVE is true once it is played, and puts its
		/// button at (-190, 30) on the map.
		/// </summary>
		public static void FillParametersForPurchasedLevelMeta(LevelMetaDataV2 p_purchasedLevel)
		{
			for (int i = 0; i < 3; i++)
			{
				p_purchasedLevel.SetBestSummonCount(i, 0);
			}
			p_purchasedLevel.SetNextLevelSeries(0, 2);
			p_purchasedLevel.SetLevelType(700);
			p_purchasedLevel.SetPositionOnMap(new Vector2(-190f, 30f));
		}

		/// <summary>
		/// Returns the first entry with that id, or null when none matches.
		/// </summary>
		public static CanBePurchasedLevelMeta GetCanBePurchasedLevelByEntityID(short p_entityId)
		{
			foreach (CanBePurchasedLevelMeta canBePurchasedLevelMeta in LevelPurchaseGeneralLogic.GetCanBePurchasedLevels())
			{
				if (canBePurchasedLevelMeta.entityId == p_entityId)
				{
					return canBePurchasedLevelMeta;
				}
			}
			return null;
		}

		/// <summary>
		/// Gives the first entry at that enter point, or 0 when none matches.
		/// </summary>
		public static short GetEntityIDByEnterPointId(int p_pointId)
		{
			foreach (CanBePurchasedLevelMeta canBePurchasedLevelMeta in LevelPurchaseGeneralLogic.GetCanBePurchasedLevels())
			{
				if (canBePurchasedLevelMeta.enterPoint == p_pointId)
				{
					return (short)canBePurchasedLevelMeta.entityId;
				}
			}
			return 0;
		}

		public static short GetEnterPointIDByEntityID(int p_entityId)
		{
			foreach (CanBePurchasedLevelMeta canBePurchasedLevelMeta in LevelPurchaseGeneralLogic.GetCanBePurchasedLevels())
			{
				if (canBePurchasedLevelMeta.entityId == p_entityId)
				{
					return (short)canBePurchasedLevelMeta.enterPoint;
				}
			}
			return 0;
		}

		public static bool HasPurchasableLevel(int p_pointId)
		{
			foreach (CanBePurchasedLevelMeta canBePurchasedLevelMeta in LevelPurchaseGeneralLogic.GetCanBePurchasedLevels())
			{
				if (canBePurchasedLevelMeta.enterPoint == p_pointId)
				{
					return true;
				}
			}
			return false;
		}

		public const int purchaseCost = 111;

		private static LevelPurchaseStageReadPacket m_levelPurchaseStageReadPacket;

		private static LevelPurchaseListReadPacket m_levelPurchaseListReadPacket;

        // The names callers use for the members above.
        public static CanBePurchasedLevelMeta zpp(short p_entityId) { return GetCanBePurchasedLevelByEntityID(p_entityId); }
        public static short zpq(short p_entityId) { return GetEnterPointIDByEntityID(p_entityId); }
        public static int GetNumber() { return GetCurrentStep(); }
        public static int GetN() { return GetTotalStepAmount(); }
        public static short GetLevelPurId() { return GetBattleID(); }
        public static short GetLevelPurCurLevel() { return GetSpawnPointID(); }

        /// <summary>The bought level joins the map's levels, so the map can show its button.</summary>
        public static void PurchaseNewLevel()
        {
            // Registration comes first, because the second call adds the meta it stores; the stage
            // packet must already be set.
            RegisterPurchasedLevelMeta();
            RegisterPurchasedLevelMetaToAllLevelMeta(PurchasedLevelMeta);
        }
	}
}
