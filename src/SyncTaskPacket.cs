using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's tasks (command 150): a count, then each task's id, name text, icon and status, in the
	/// order TaskItem takes them.
	/// </summary>
	public class SyncTaskPacket : BaseNormalPacket
	{
		private List<TaskItem> tasks;

		public SyncTaskPacket() : base(150)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.tasks = new List<TaskItem>();
			for (int i = 0; i < count; i++)
				this.tasks.Add(new TaskItem(stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadByte(0)));
		}

		public List<TaskItem> GetTasks()
		{
			return this.tasks;
		}
	}
}
