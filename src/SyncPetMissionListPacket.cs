/*
 * Reads command 233 into a dictionary keyed by mission id: a short count, then for each mission
 * eleven values in a fixed order, five shorts and six ints as listed below.
 */
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The pet missions the server holds, each read in PetMissionInfo's order, by mission id.
	/// </summary>
	public class SyncPetMissionListPacket : BaseNormalPacket
	{
		private Dictionary<int, PetMissionInfo> missions;

		public SyncPetMissionListPacket() : base(233)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			// The dictionary is built fresh on each read, so a second read drops the missions of
			// the first.
			this.missions = new Dictionary<int, PetMissionInfo>();
			for (int i = 0; i < count; i++)
			{
				PetMissionInfo info = new PetMissionInfo();
				info.petId = stream.ReadShort(0);
				info.missionId = stream.ReadShort(0);
				info.slotIndex = stream.ReadShort(0);
				info.startTime = stream.ReadInt(0);
				info.state = stream.ReadShort(0);
				info.rewardId = stream.ReadShort(0);
				info.iIconSkillType = stream.ReadInt(0);
				info.iIconBGType = stream.ReadInt(0);
				info.iIconBGNumber = stream.ReadInt(0);
				info.fGoldRatio = stream.ReadInt(0);
				info.iFixScore = stream.ReadInt(0);
				// A mission id seen twice keeps the later record, so the count read can exceed the
				// dictionary's size.
				this.missions[info.missionId] = info;
			}
		}

		/// <summary>
		/// This is null until toRPacket has run.
		/// </summary>
		public Dictionary<int, PetMissionInfo> GetMissions()
		{
			return this.missions;
		}
	}
}
