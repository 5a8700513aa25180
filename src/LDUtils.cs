using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Helpers of the level designs: debug text of lists and arrays, filling wave arrays, reading
	/// the ids that the stage data writes as text, and ground-plane geometry.
	/// </summary>
	public class LDUtils
	{
		#region text

		public static string ListToString<T>(List<T> list)
		{
			return LDUtils.EnumerableToString(list);
		}

		public static string ArrayToString(IEnumerable array)
		{
			return LDUtils.EnumerableToString(array);
		}

		public static string IntArrayToString(int[] array)
		{
			return LDUtils.EnumerableToString(array);
		}

		public static string GetIntStrInArray(int[] idxArray)
		{
			return LDUtils.EnumerableToString(idxArray);
		}

		/// <summary>
		/// "[a, b, c]", nested lists in brackets of their own; "null" for none.
		/// </summary>
		private static string EnumerableToString(IEnumerable items)
		{
			if (items == null)
			{
				return "null";
			}
			System.Text.StringBuilder text = new System.Text.StringBuilder("[");
			bool first = true;
			foreach (object item in items)
			{
				if (!first)
				{
					text.Append(", ");
				}
				first = false;
				if (item is IEnumerable && !(item is string))
				{
					text.Append(LDUtils.EnumerableToString((IEnumerable)item));
				}
				else
				{
					text.Append((item == null) ? "null" : item.ToString());
				}
			}
			text.Append("]");
			return text.ToString();
		}

		/// <summary>
		/// An NPC type or skill id as the stage data writes it, in hex.
		/// </summary>
		public static string aqwo(int npcType)
		{
			return "0x" + npcType.ToString("X8");
		}

		public static string aqwp(int skillId)
		{
			return skillId.ToString();
		}

		public static string abbi(int buffId)
		{
			return buffId + ";";
		}

		public static string abbf<T>(List<T> list)
		{
			return LDUtils.ListToString(list);
		}

		public static string abbg<T>(List<T> list)
		{
			return LDUtils.ListToString(list);
		}

		public static string abbg(int[] array)
		{
			return LDUtils.IntArrayToString(array);
		}

		#endregion

		#region arrays

		/// <summary>
		/// Fills the entries from begin up to, not including, end with the value; the rest keep
		/// theirs.
		/// </summary>
		public static void InitArrayPartiallyCentered<T>(T[] array, int begin, int end, T value)
		{
			for (int i = Mathf.Max(0, begin); i < end && i < array.Length; i++)
			{
				array[i] = value;
			}
		}

		public static void abbf<T>(T[] array, int begin, int end, T value)
		{
			LDUtils.InitArrayPartiallyCentered(array, begin, end, value);
		}

		public static void abbg<T>(T[] array, int begin, int end, T value)
		{
			LDUtils.InitArrayPartiallyCentered(array, begin, end, value);
		}

		public static void abbh<T>(T[] array, int begin, int end, T value)
		{
			LDUtils.InitArrayPartiallyCentered(array, begin, end, value);
		}

		/// <summary>
		/// A new list: the source's entries, then the value.
		/// </summary>
		public static List<int> ConcatIntListC(List<int> source, int value)
		{
			List<int> list = (source == null) ? new List<int>() : new List<int>(source);
			list.Add(value);
			return list;
		}

		#endregion

		#region ids

		/// <summary>
		/// Reads an id that the stage data writes in decimal or as "0x" hex; an empty text is 0.
		/// </summary>
		public static int StringToObjectIDUtil(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return 0;
			}
			text = text.Trim();
			if (text.StartsWith("0x") || text.StartsWith("0X"))
			{
				return (int)uint.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}
			return int.Parse(text, CultureInfo.InvariantCulture);
		}

		public static int StringToBuffIDUtil(string text)
		{
			return LDUtils.StringToObjectIDUtil(text);
		}

		public static int StringToIDAttrUtil(string text)
		{
			return LDUtils.StringToObjectIDUtil(text);
		}

		public static int abbg(string text)
		{
			return LDUtils.StringToIDAttrUtil(text);
		}

		public static int abbj(JSONNode node)
		{
			return LDUtils.StringToObjectIDUtil(node.Value);
		}

		public static int abbk(JSONNode node)
		{
			return LDUtils.StringToObjectIDUtil(node.Value);
		}

		/// <summary>
		/// The stage data holds scene, NPC type and good ids as the game uses them.
		/// </summary>
		public static int abbf(int sceneId)
		{
			return sceneId;
		}

		public static int abbh(int npcTypeId)
		{
			return npcTypeId;
		}

		public static int abbg(int goodId)
		{
			return goodId;
		}

		#endregion

		#region geometry

		public static float GetDistance(Vector3 a, Vector3 b)
		{
			return Vector3.Distance(a, b);
		}

		/// <summary>
		/// The distance on the ground plane.
		/// </summary>
		public static float abbh(Vector3 a, Vector3 b)
		{
			return Vector2.Distance(new Vector2(a.x, a.z), new Vector2(b.x, b.z));
		}

		/// <summary>
		/// The angle in degrees of the line from a to b on the ground plane, from the x axis.
		/// </summary>
		public static float CalculateLOSAngle(Vector3 a, Vector3 b)
		{
			return Mathf.Atan2(b.z - a.z, b.x - a.x) * Mathf.Rad2Deg;
		}

		/// <summary>
		/// The angle in degrees between two directions, 0 to 180.
		/// </summary>
		public static float GetAngle(Vector3 a, Vector3 b)
		{
			return Vector3.Angle(a, b);
		}

		public static float abbi(Vector3 a, Vector3 b)
		{
			return LDUtils.GetAngle(a, b);
		}

		/// <summary>
		/// The angle in degrees from a to b on the ground plane, counter-clockwise positive.
		/// </summary>
		public static float GetSignedAngle(Vector3 a, Vector3 b)
		{
			float angle = Vector3.Angle(a, b);
			float cross = a.x * b.z - a.z * b.x;
			return (cross < 0f) ? -angle : angle;
		}

		#endregion
	}
}
