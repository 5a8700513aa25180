/*
 * Reads command 205 as a short count, then one int id per EmblemItem, into a list built fresh on
 * each read; writing this packet throws InvalidStateException.
 */
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's emblems (command 205): a count, then each emblem's id.
	/// </summary>
	public class GetEmblemListReadPacket : BaseNormalPacket
	{
		private List<EmblemItem> emblems;

		public GetEmblemListReadPacket() : base(205)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			// A count of zero or below leaves the list empty rather than null, though GetEmblems
			// returns null if toRPacket has not run.
			short count = stream.ReadShort(0);
			this.emblems = new List<EmblemItem>();
			for (int i = 0; i < count; i++)
				this.emblems.Add(new EmblemItem(stream.ReadInt(0)));
		}

		public List<EmblemItem> GetEmblems()
		{
			return this.emblems;
		}
	}
}
