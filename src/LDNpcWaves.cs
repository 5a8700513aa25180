/*
 * Builds a fixed list of waves for one level design index, where each wave holds a static row and
 * a dynamic row of NPC creation records, then hands the rows out one at a time. The constructor
 * takes the wave count from a per-design table and builds two per-wave cost budgets. It drops
 * leading waves where both budgets are zero, then fills both rows of every wave by drawing NPC
 * types from a card stack until each budget is spent. Elite quotas and item drops come from
 * further card stacks that the static and dynamic rows draw from in turn, so the order of draws
 * decides which row gets which NPC.
 */
namespace QuavaVan
{
	using System;
	using System.Collections.Generic;

	public class LDNpcWaves
	{
		private int _numWaves;

		private int _designIndex;

		private List<List<NpcCreateInfo>> _staticNpcSeq;

		private List<List<NpcCreateInfo>> _dynamicNpcSeq;

		/// <summary>
		/// Cursor into _staticNpcSeq, advanced by each GetStaticWaveRow call that returns a row.
		/// </summary>
		private int _curStaticNpcSeqIndex;

		private int _curDynamicNpcSeqIndex;

		private List<int> _npcTypeSeq;

		/// <summary>
		/// Per-wave cost budget for the static row, consumed one card per wave in InitNpcSeq.
		/// </summary>
		private IntCardStack _npcCountQueue;

		/// <summary>
		/// Per-wave cost budget for the dynamic row; despite the name its values are spent as costs
		/// in AddOneRowToSeq, like _npcCountQueue.
		/// </summary>
		private IntCardStack _dynamicNpcTypeQueue;

		public LDNpcWaves(int levelDesign)
		{
			_designIndex = levelDesign;
			this._staticNpcSeq = new List<List<NpcCreateInfo>>();
			this._dynamicNpcSeq = new List<List<NpcCreateInfo>>();
			// Field initializers have already run here, so the bonus of 4 is added: design 1 gives
			// 21 + 4 = 25 waves before any leading waves are trimmed.
			this._numWaves = this._waveCountBase[_designIndex] + this._numWavesBonusTotal;
			// Must run before InitNpcSeq, which reads both budget stacks and the possibly reduced
			// _numWaves.
			InitCardSequences();
			InitNpcSeq();
			this._curStaticNpcSeqIndex = 0;
			this._curDynamicNpcSeqIndex = 0;
		}

		public List<NpcCreateInfo> GetStaticWaveRow()
		{
			if (this._curStaticNpcSeqIndex >= this._staticNpcSeq.Count)
			{
				SuperDebug.Log(DebugType.LevelDesign, "Warning, staticNpcList out of range");
				// Past the last wave the caller gets a new empty row rather than an exception, and
				// the cursor stays put.
				return new List<NpcCreateInfo>();
			}
			return this._staticNpcSeq[this._curStaticNpcSeqIndex++];
		}

		public List<NpcCreateInfo> GetNpcWaveRow()
		{
			if (this._curDynamicNpcSeqIndex >= this._dynamicNpcSeq.Count)
			{
				SuperDebug.Log(DebugType.LevelDesign, "Warning, dynamicNpcList out of range");
				return new List<NpcCreateInfo>();
			}
			return this._dynamicNpcSeq[this._curDynamicNpcSeqIndex++];
		}

		public int GetNumWaves()
		{
			return this._numWaves;
		}

		public float GetNpcHpTotal()
		{
			// Sums the two budget table entries: design 1 gives 20 + 18 = 38, so the HP total is
			// 57 times HpFactors[1].
			int num = this._npcCountSequenceBonusBase[_designIndex] + this._npcCountSequenceBonusMax[_designIndex];
			return 1.5f * num * NPCData.HpFactors[_designIndex];
		}

		public float GetNpcAtkTotal()
		{
			int num = this._npcCountSequenceBonusBase[_designIndex] + this._npcCountSequenceBonusMax[_designIndex];
			return 3.5f * num * NPCData.AtkFactors[_designIndex];
		}

		public List<int> GetNpcTypeSeq()
		{
			return this._npcTypeSeq;
		}

		public LevelDesignGatheredData GetGatheredData()
		{
			int num = 0;
			List<int> list = new List<int>(this._npcTypeSeq);
			List<NpcCreateInfo> list2 = new List<NpcCreateInfo>();
			// Both sequences get exactly one row per wave in InitNpcSeq, so indexing
			// _dynamicNpcSeq by the static count stays in range.
			for (int i = 0; i < this._staticNpcSeq.Count; ++i)
			{
				List<NpcCreateInfo> list3 = this._staticNpcSeq[i];
				List<NpcCreateInfo> list4 = this._dynamicNpcSeq[i];
				List<NpcCreateInfo> list5 = new List<NpcCreateInfo>(list4);
				// Dynamic-row records come before static-row ones; records whose IsDynamic is
				// false are only counted, while the rest are kept in list2.
				list5.AddRange(list3);
				for (int j = 0; j < list5.Count; ++j)
				{
					NpcCreateInfo npcCreateInfo = list5[j];
					if (npcCreateInfo.IsDynamic())
					{
						list2.Add(npcCreateInfo);
					}
					else
					{
						num++;
					}
				}
			}
			SuperDebug.Log(DebugType.LevelDesign, LDUtils.ListToString(this._npcTypeSeq));
			return new LevelDesignGatheredData(num, list, list2);
		}

		private void InitCardSequences()
		{
			int[] array = this.GetN0s();
			int[] array2 = this.GetC0s();
			SuperDebug.Log(DebugType.LevelDesign, "cards0:" + LDUtils.ArrayToString(array));
			SuperDebug.Log(DebugType.LevelDesign, "cards1:" + LDUtils.ArrayToString(array2));
			// num ends at the first wave where either budget is nonzero, or at the array length if
			// every entry is zero.
			int num;
			for (num = 0; num < array.Length; num++)
			{
				if (array[num] > 0 || array2[num] > 0)
				{
					break;
				}
			}
			int num2 = num;
			if (num2 > 0)
			{
				// The leading all-zero waves are cut, so if both arrays are entirely zero
				// _numWaves becomes 0 and both stacks start empty.
				this._numWaves -= num2;
				int[] array3 = new int[this._numWaves];
				int[] array4 = new int[this._numWaves];
				Array.Copy(array, num2, array3, 0, this._numWaves);
				Array.Copy(array2, num2, array4, 0, this._numWaves);
				array = array3;
				array2 = array4;
				SuperDebug.Log(DebugType.LevelDesign, num2 + "waves cutted.");
				SuperDebug.Log(DebugType.LevelDesign, "cards0:" + LDUtils.ArrayToString(array));
				SuperDebug.Log(DebugType.LevelDesign, "cards1:" + LDUtils.ArrayToString(array2));
			}
			this._npcCountQueue = new IntCardStack(array);
			this._dynamicNpcTypeQueue = new IntCardStack(array2);
		}

		private void InitNpcSeq()
		{
			int[] npcTypePool = LDNpcData.GetNpcTypePool(this._designIndex);
			// NPC types are drawn from this one stack for both static and dynamic rows, in the
			// interleaved order of the loop below.
			this._npcTypePool = new IntCardStack(npcTypePool);
			this.InitNpcTypeSeqJust(npcTypePool);
			int npcElites = LDNpcData.GetNumClansmanEliteToMake(this._designIndex);
			int[] array = new int[this._numWaves];
			// Elite markers start five waves before the end and step back ten at a time; when a
			// step goes below zero it wraps by numWaves - 3. With 25 waves and 4 elites the
			// markers land at 20, 10, 0 and then -10 + 22 = 12.
			int num = this._numWaves - 5;
			for (int i = 0; i < npcElites; i++)
			{
				// A wave landed on twice still holds a single 1, so repeated positions reduce the
				// total elites.
				array[num] = 1;
				num -= 10;
				if (num < 0)
				{
					num += this._numWaves - 3;
				}
			}
			this._npcEliteCardSeq = new IntCardStack(array);
			SuperDebug.Log(DebugType.LevelDesign, "_npcEliteCards:" + this._npcEliteCardSeq.ToDebugString());
			this._fieldItemCardSeq = new IntCardStack(LDNpcData.GetNpcDropSeq(this._designIndex));
			// Only the drop stack is shuffled; the other stacks keep their built order.
			this._fieldItemCardSeq.Shuffle();
			SuperDebug.Log(DebugType.LevelDesign, "_npcDropCards:" + this._fieldItemCardSeq.ToDebugString());
			int num2 = 0;
			int num3 = 0;
			this._numClansmanEliteToMake = 0;
			for (int j = 0; j < this._numWaves; j++)
			{
				int npcTypeCount = this._npcCountQueue.GetNext();
				int npcTypeCount2 = this._dynamicNpcTypeQueue.GetNext();
				// Elite cards add to a running quota, so an elite not placed in this wave carries
				// over until GetOneNpc draws a clansman type.
				this._numClansmanEliteToMake += this._npcEliteCardSeq.GetNext();
				List<NpcCreateInfo> list = new List<NpcCreateInfo>();
				// The returned value is zero or negative overspend, carried into the same row kind
				// of the next wave; static and dynamic debts are kept apart.
				num2 = this.AddOneRowToSeq(npcTypeCount, num2, list);
				this._staticNpcSeq.Add(list);
				list = new List<NpcCreateInfo>();
				num3 = this.AddOneRowToSeq(npcTypeCount2, num3, list);
				this._dynamicNpcSeq.Add(list);
			}
			SuperDebug.Log(DebugType.LevelDesign, string.Concat(new object[]
			{
				"InitNpcSeq: Done. _numElitesToMake=",
				this._numClansmanEliteToMake,
				", _staticNpcCountDebt=",
				num2,
				", _dynamicNpcCountDebt=",
				num3
			}));
			SuperDebug.Log(DebugType.LevelDesign, "staticSeq: " + LDUtils.ArrayToString(this._staticNpcSeq));
			SuperDebug.Log(DebugType.LevelDesign, "dynamicSeq: " + LDUtils.ArrayToString(this._dynamicNpcSeq));
		}

		/// <summary>
		/// Keeps each pool value once, in order of first appearance, so a pool of 3, 5, 3, 7 yields
		/// 3, 5, 7.
		/// </summary>
		private void InitNpcTypeSeqJust(int[] pool)
		{
			this._npcTypeSeq = new List<int>();
			for (int i = 0; i < pool.Length; i++)
			{
				int item = pool[i];
				if (!this._npcTypeSeq.Contains(item))
				{
					this._npcTypeSeq.Add(item);
				}
			}
		}

		private int[] GetN0s()
		{
			int[] array = new int[this._numWaves];
			// Uses _numWaves before trimming, so the base value is spread over the first numWaves
			// - 4 waves and the last four bonus waves stay zero.
			int index = this._numWaves - this._numWavesBonusTotal;
			int value = this._npcCountSequenceBonusBase[this._designIndex];
			LDUtils.InitArrayPartiallyCentered<int>(array, 0, 0 + index, value);
			return array;
		}

		private int[] GetC0s()
		{
			int[] array = new int[this._numWaves];
			int num = this._numWaves - this._numWavesBonusTotal;
			int begv = this._npcCountSequenceBonusMax[this._designIndex];
			// The same span length as GetN0s, shifted right by _bonusInitOffset: with 25 waves it
			// covers indices 2 to 23 instead of 0 to 21.
			LDUtils.InitArrayPartiallyCentered<int>(array, this._bonusInitOffset, this._bonusInitOffset + num, begv);
			return array;
		}

		private NpcCreateInfo GetOneNpc()
		{
			int npcType = this._npcTypePool.GetNext();
			List<int> buffs;
			// Elite buffs are given only while the quota is positive and only to types
			// IsClansmanType accepts; other draws get an empty buff list.
			if (this._numClansmanEliteToMake > 0 && this.IsClansmanType(npcType))
			{
				this._numClansmanEliteToMake--;
				buffs = this.GenClansmanBuffs(npcType);
			}
			else
			{
				buffs = new List<int>();
			}
			List<int> items = this.GenNpcItems(npcType, buffs);
			return new NpcCreateInfo(npcType, buffs, items);
		}

		private int AddOneRowToSeq(int npcTypeCount, int npcCountDebt, List<NpcCreateInfo> musters)
		{
			// A negative debt from the previous row shrinks this row's budget, while a zero or
			// positive one is dropped. For example, costs 3 and 3 against a budget of 5 leave -1,
			// so a next budget of 4 becomes 3.
			if (npcCountDebt < 0)
			{
				npcTypeCount += npcCountDebt;
				npcCountDebt = 0;
			}
			// NPCs are added until the budget reaches zero or below, so the last NPC may
			// overspend; a budget already at or below zero yields an empty row.
			while (npcTypeCount > 0)
			{
				NpcCreateInfo oneNpc = this.GetOneNpc();
				int num = LDNpcData.GetNPCCost(oneNpc);
				musters.Add(oneNpc);
				npcTypeCount -= num;
			}
			return npcTypeCount;
		}

		private bool IsClansmanType(int npcType)
		{
			return LDNpcData.IsNpcType(npcType, this._designIndex);
		}

		private List<int> GenClansmanBuffs(int npcType)
		{
			int num = LDNpcData.GetRandomBuff(this._designIndex);
			List<int> source = LDNpcData.GenClansmanNpcBuffLevels(npcType, this._designIndex);
			List<int> list = LDUtils.ConcatIntListC(source, num);
			// The value 8 marks the list as elite buffs; GenNpcItems checks for it to grant extra
			// drops.
			list.Add(8);
			// The count is taken before the loop, so the list is padded with as many zeros as it
			// has entries, doubling its length.
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				list.Add(0);
			}
			return list;
		}

		private List<int> GenNpcItems(int npcType, List<int> buffs)
		{
			List<int> list = new List<int>();
			// Every NPC takes one drop card; NPCs whose buffs contain 8 take five more plus two
			// fixed values.
			list.Add(this._fieldItemCardSeq.GetNext());
			if (buffs.Contains(8))
			{
				list.Add(this._fieldItemCardSeq.GetNext());
				list.Add(this._fieldItemCardSeq.GetNext());
				list.Add(this._fieldItemCardSeq.GetNext());
				list.Add(this._fieldItemCardSeq.GetNext());
				list.Add(this._fieldItemCardSeq.GetNext());
				list.Add(270795008);
				list.Add(270598400);
			}
			return list;
		}

		/// <summary>
		/// Base wave count per design index; entry 0 is zero in this table and in both budget
		/// tables.
		/// </summary>
		private readonly int[] _waveCountBase = new int[]
		{
			0,
			21,
			23,
			25,
			25,
			26,
			26,
			26,
			27,
			27,
			27,
			28,
			28,
			28,
			29,
			29,
			29,
			30,
			30,
			30,
			31,
			31,
			31,
			32,
			32,
			32,
			32,
			32,
			33,
			34,
			35,
			36,
			37,
			38,
			39,
			40,
			41,
			42,
			43,
			44,
			45,
			46,
			47,
			48,
			49,
			50,
			51,
			52,
			53,
			54,
			55,
			56,
			57,
			58,
			59,
			60,
			61,
			62,
			63,
			64,
			65,
			66,
			67,
			68,
			69,
			70,
			71,
			72,
			73,
			74,
			75,
			76,
			77,
			78,
			79,
			80,
			81,
			82,
			83,
			84,
			85,
			86,
			87,
			88,
			89,
			90,
			91,
			92,
			93,
			94,
			95,
			96,
			97,
			98,
			99,
			100,
			101,
			102,
			103,
			104
		};

		/// <summary>
		/// Budget value spread over the main waves of the static row, per design index; also part
		/// of the HP and attack totals.
		/// </summary>
		private readonly int[] _npcCountSequenceBonusBase = new int[]
		{
			0,
			20,
			22,
			25,
			25,
			27,
			27,
			27,
			29,
			29,
			29,
			30,
			30,
			31,
			32,
			32,
			32,
			33,
			33,
			34,
			35,
			35,
			35,
			36,
			36,
			36,
			37,
			37,
			38,
			39,
			40,
			42,
			43,
			44,
			45,
			47,
			48,
			49,
			50,
			52,
			53,
			54,
			55,
			57,
			58,
			59,
			60,
			62,
			63,
			64,
			65,
			67,
			68,
			69,
			70,
			72,
			73,
			74,
			75,
			77,
			78,
			79,
			81,
			82,
			83,
			84,
			86,
			87,
			88,
			89,
			91,
			92,
			93,
			95,
			96,
			97,
			98,
			100,
			101,
			102,
			104,
			105,
			106,
			107,
			109,
			110,
			111,
			113,
			114,
			115,
			116,
			118,
			119,
			120,
			122,
			123,
			124,
			126,
			127,
			128
		};

		/// <summary>
		/// Budget value spread over the offset span of the dynamic row, per design index; also part
		/// of the HP and attack totals.
		/// </summary>
		private readonly int[] _npcCountSequenceBonusMax = new int[]
		{
			0,
			18,
			21,
			25,
			26,
			28,
			29,
			30,
			32,
			33,
			34,
			35,
			36,
			37,
			39,
			39,
			40,
			42,
			42,
			43,
			45,
			45,
			46,
			47,
			48,
			48,
			49,
			49,
			51,
			53,
			55,
			57,
			59,
			61,
			63,
			65,
			67,
			69,
			71,
			73,
			75,
			77,
			79,
			81,
			83,
			85,
			87,
			89,
			91,
			93,
			96,
			98,
			100,
			102,
			104,
			106,
			108,
			110,
			113,
			115,
			117,
			119,
			121,
			124,
			126,
			128,
			130,
			132,
			135,
			137,
			139,
			141,
			143,
			146,
			148,
			150,
			152,
			155,
			157,
			159,
			162,
			164,
			166,
			168,
			171,
			173,
			175,
			178,
			180,
			182,
			185,
			187,
			189,
			192,
			194,
			196,
			199,
			201,
			203,
			206
		};

		/// <summary>
		/// Waves added to the base count, which the base budget span leaves out.
		/// </summary>
		private readonly int _numWavesBonusTotal = 4;

		/// <summary>
		/// How many waves the dynamic budget span is shifted after the start of the static one.
		/// </summary>
		private readonly int _bonusInitOffset = 2;

		/// <summary>
		/// Elite quota: filled per wave from _npcEliteCardSeq and spent by GetOneNpc.
		/// </summary>
		private int _numClansmanEliteToMake;

		private IntCardStack _npcTypePool;

		private IntCardStack _npcEliteCardSeq;

		private IntCardStack _fieldItemCardSeq;
	}
}
