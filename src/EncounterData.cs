/*
 * Holds an encounter ID and its rare drops, filled either from a stream or by copying another
 * instance, and rendered as one line of text.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace QuavaVan
{
	public class EncounterData
	{
		public short encounterID;
		public EncounterRareDrop[] rareDrops;

		public EncounterData()
		{
		}

		public void Load(ReadStream rs)
		{
			this.encounterID = rs.ReadShort(this.encounterID);
			byte b = 0;
			// The drop count is one byte, so an encounter has 0 to 255 drops; a count of zero
			// leaves an empty array.
			b = rs.ReadByte(b);
			this.rareDrops = new EncounterRareDrop[(int)b];
			for (int i = 0; i < (int)b; i++)
			{
				this.rareDrops[i] = new EncounterRareDrop();
				this.rareDrops[i].ypl(rs);
			}
		}

		public override string ToString()
		{
			string text = string.Concat(new object[]
			{
				"encounterID: ",
				this.encounterID,
				" drops: "
			});
			for (int i = 0; i < this.rareDrops.Length; i++)
			{
				text += this.rareDrops[i].ToString();
			}
			return text;
		}

		/// <summary>
		/// Builds a new array of new drop objects, so no drop object is shared with otherData,
		/// which with its rareDrops must be non-null.
		/// </summary>
		public void CopyFromProto(EncounterData otherData)
		{
			this.encounterID = otherData.encounterID;
			this.rareDrops = new EncounterRareDrop[otherData.rareDrops.Length];
			for (int i = 0; i < this.rareDrops.Length; i++)
			{
				this.rareDrops[i] = new EncounterRareDrop();
				this.rareDrops[i].ypl(otherData.rareDrops[i]);
			}
		}
	}
}
