/*
 * Builds an outgoing task packet, passing 151 to the base constructor. AddTask (or its alias
 * AddTaskId) appends ids in order, and toSPacket writes the count followed by each stored id;
 * reading this packet type throws.
 */
using QuavaVan;

namespace QuavaVan
{
	public class AcceptTaskPacket : BaseNormalPacket
	{
		private const byte MaxTaskCount = 200;

		private short taskCount;

		private short[] taskIds;

		public AcceptTaskPacket() : base(151)
		{
			this.taskCount = 0;
			this.taskIds = new short[200];
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.agaa(this.taskCount);
			for (int i = 0; i < (int)this.taskCount; i++)
			{
				stream.agaa(this.taskIds[i]);
			}
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public void AddTask(short taskId)
		{
			// Ids after the 200th are dropped without error, so the count never passes the
			// 200-slot array.
			if ((int)this.taskCount >= 200)
			{
				return;
			}
			short[] ids = this.taskIds;
			short index;
			this.taskCount = (short)((index = this.taskCount) + 1);
			ids[(int)index] = taskId;
		}

		public void AddTaskId(short taskId)
		{
			this.AddTask(taskId);
		}
	}
}
