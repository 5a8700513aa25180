/*
 * Loads the emblem table and resolves an emblem type plus an id to a row for name, description,
 * stamina and gold lookups. GetIdx is the shared step. Type 1 uses the id as the row, and types
 * above 5000 are offset into the rows starting at VIPGeneralLogicData.VIPEmblemIdxStart. Anything
 * else resolves to row 0, for which every getter returns an empty string or 0. Init must run
 * first, and GetEmblemIconUV cuts cells out of the emblem icon sheet.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public class EmblemGeneralLogicData
	{
		public const string FilePath_EmblemData = "Data/EmblemData";

		public const int EmblemTypeNone = 0;

		public const int EmblemTypeChapter = 1;

		public const int EmblemTypeShopStartIdx = 5000;

		private const int EmblemUVIconLen = 96;

		/// <summary>
		/// Number of data rows loaded; the rows sit at 1..EmblemTblLen in each table list.
		/// </summary>
		public static int EmblemTblLen;

		private static SafeList<int> EmblemTypeTbl;

		private static SafeList<string> EmblemNameIdTbl;

		private static SafeList<int> EmblemStaminaTbl;

		private static SafeList<int> EmblemGoldTbl;

		private static SafeList<string> EmblemDesIdTbl;

		public static void Init()
		{
			TextAsset textAsset = AssetBundleData.Load("Data/EmblemData") as TextAsset;
			string[] array = textAsset.text.Split(new char[]
			{
				"\n"[0]
			});
			int i;
			for (i = 0; i < array.Length; i++)
			{
				if (array[i].Length < 1)
				{
					break;
				}
			}
			EmblemGeneralLogicData.EmblemTblLen = i - 1;
			EmblemGeneralLogicData.EmblemTypeTbl = new SafeList<int>(EmblemGeneralLogicData.EmblemTblLen + 1);
			EmblemGeneralLogicData.EmblemNameIdTbl = new SafeList<string>(EmblemGeneralLogicData.EmblemTblLen + 1);
			EmblemGeneralLogicData.EmblemStaminaTbl = new SafeList<int>(EmblemGeneralLogicData.EmblemTblLen + 1);
			EmblemGeneralLogicData.EmblemGoldTbl = new SafeList<int>(EmblemGeneralLogicData.EmblemTblLen + 1);
			EmblemGeneralLogicData.EmblemDesIdTbl = new SafeList<string>(EmblemGeneralLogicData.EmblemTblLen + 1);
			for (i = 1; i <= EmblemGeneralLogicData.EmblemTblLen; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					"\t"[0]
				});
				// Columns 0, 2, 3, 4 and 6 are read. The name and description cells are kept as
				// strings and turned into text ids only at lookup time.
				EmblemGeneralLogicData.EmblemTypeTbl[i] = int.Parse(array2[0]);
				EmblemGeneralLogicData.EmblemNameIdTbl[i] = array2[2];
				EmblemGeneralLogicData.EmblemStaminaTbl[i] = int.Parse(array2[3]);
				EmblemGeneralLogicData.EmblemGoldTbl[i] = int.Parse(array2[4]);
				EmblemGeneralLogicData.EmblemDesIdTbl[i] = array2[6];
			}
		}

		/// <summary>
		/// Type 5003 gives VIPEmblemIdxStart + 3. Type 5000 itself, types 2 to 4999 and type 0 all
		/// give 0.
		/// </summary>
		private static int GetIdx(int type, int asId)
		{
			int result;
			if (type == EmblemGeneralLogicData.EmblemTypeNone)
			{
				result = 0;
			}
			else if (type == EmblemGeneralLogicData.EmblemTypeChapter)
			{
				result = asId;
			}
			else if (type > 5000)
			{
				result = VIPGeneralLogicData.VIPEmblemIdxStart + type - 5000;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public static string GetEmblemName(int type, int asId)
		{
			int idx = EmblemGeneralLogicData.GetIdx(type, asId);
			// Row 0 means no emblem: the name is empty and LocalizationGeneralLogicData is not
			// called.
			return (idx != 0) ? LocalizationGeneralLogicData.GetText(LocalizationGeneralLogicData.ParseTextId(EmblemGeneralLogicData.EmblemNameIdTbl[idx])) : string.Empty;
		}

		public static string GetEmblemDescription(int type, int asId)
		{
			int idx = EmblemGeneralLogicData.GetIdx(type, asId);
			return (idx != 0) ? LocalizationGeneralLogicData.GetText(LocalizationGeneralLogicData.ParseTextId(EmblemGeneralLogicData.EmblemDesIdTbl[idx])) : string.Empty;
		}

		public static int GetEmblemNameTextId(int type, int asId)
		{
			int idx = EmblemGeneralLogicData.GetIdx(type, asId);
			return (idx != 0) ? LocalizationGeneralLogicData.ParseTextId(EmblemGeneralLogicData.EmblemNameIdTbl[idx]) : 0;
		}

		public static int GetEmblemStamina(int type, int asId)
		{
			int idx = EmblemGeneralLogicData.GetIdx(type, asId);
			return (idx != 0) ? EmblemGeneralLogicData.EmblemStaminaTbl[idx] : 0;
		}

		public static int GetEmblemGold(int type, int asId)
		{
			int idx = EmblemGeneralLogicData.GetIdx(type, asId);
			return (idx != 0) ? EmblemGeneralLogicData.EmblemGoldTbl[idx] : 0;
		}

		/// <summary>
		/// Uses the same column count as GetGuildIconUV (texureSize / 96), but steps 97 pixels per
		/// cell and insets every edge by one pixel. With texureSize 512, index 2 is column 1, so U
		/// runs from 98/512 to 193/512. An index of 0 or below is treated as 1.
		/// </summary>
		public static Vector2[] GetEmblemIconUV(int index, int texureSize, int iconSize)
		{
			Vector2[] array = new Vector2[4];
			if (index <= 0)
			{
				index = 1;
			}
			int num = texureSize / 96;
			int num2 = (index - 1) % num;
			int num3 = (index - 1) / num;
			float num4 = 97f / texureSize;
			float num5 = 97f / iconSize;
			float num6 = 1f / texureSize;
			float num7 = 1f / iconSize;
			array[0] = new Vector2((float)num2 * num4 + num6, 1f - (float)(num3 + 1) * num5 + num7);
			array[1] = new Vector2((float)(num2 + 1) * num4 - num6, 1f - (float)num3 * num5 - num7);
			array[2] = new Vector2((float)(num2 + 1) * num4 - num6, 1f - (float)(num3 + 1) * num5 + num7);
			array[3] = new Vector2((float)num2 * num4 + num6, 1f - (float)num3 * num5 - num7);
			return array;
		}

        // The names callers use for the members above.
        public static Vector2[] GetMeshUV(int index, int texureSize, int iconSize) { return GetEmblemIconUV(index, texureSize, iconSize); }
        public static Vector2[] GetUVForEmblemIcon(int index, int texureSize, int iconSize) { return GetEmblemIconUV(index, texureSize, iconSize); }
        public static Vector2[] GetVIPLevelEmblemUV(int index, int texureSize, int iconSize) { return GetEmblemIconUV(index, texureSize, iconSize); }
        /// <summary>
        /// This overload returns UVs; the parameterless wpa below runs Init instead.
        /// </summary>
        public static Vector2[] wpa(int index, int texureSize, int iconSize) { return GetEmblemIconUV(index, texureSize, iconSize); }
        public static void wpa() { Init(); }
        // An emblem's name, name text, stamina and gold bonus and description, by emblem id and
        // the level it is read at, as EmblemGeneralLogic asks for them.
        public static int wpc(int type, int asId) { return GetEmblemStamina(type, asId); }
        // An emblem's row in the emblem table, which is also its cell in the emblem icon sheet.
        public static int GetEmblemIconIndex(int type, int asId) { return GetIdx(type, asId); }
        public static Vector2[] GetEmblemUv(int index, int texureSize, int iconSize) { return GetEmblemIconUV(index, texureSize, iconSize); }
	}
}
