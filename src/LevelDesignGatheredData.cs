using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// What a level design gathers about the stage for the result and the tasks: the play mode, the
	/// difficulty, the NPC index, the play time and the NPCs that the waves hold.
	/// </summary>
	public class LevelDesignGatheredData
	{
		public int playMode;

		public int levelDif;

		public int NPCIndex;

		public int playTime;

		public int staticNpcCount;

		public List<int> npcTypeSeq;

		public List<NpcCreateInfo> dynamicNpcList;

		public LevelDesignGatheredData()
		{
			this.npcTypeSeq = new List<int>();
			this.dynamicNpcList = new List<NpcCreateInfo>();
		}

		public LevelDesignGatheredData(int staticNpcCount, List<int> npcTypeSeq, List<NpcCreateInfo> dynamicNpcList)
		{
			this.staticNpcCount = staticNpcCount;
			this.npcTypeSeq = npcTypeSeq;
			this.dynamicNpcList = dynamicNpcList;
		}

		// The designs write the same three values under other names.
		public int abbq { get { return this.playMode; } set { this.playMode = value; } }

		public int abbr { get { return this.levelDif; } set { this.levelDif = value; } }

		public int abbs { get { return this.NPCIndex; } set { this.NPCIndex = value; } }

		public int difficultyLevel { get { return this.playMode; } set { this.playMode = value; } }

		public int bossLevel { get { return this.levelDif; } set { this.levelDif = value; } }

		public int specialLevel { get { return this.NPCIndex; } set { this.NPCIndex = value; } }

		/// <summary>
		/// The data of a design that gathers nothing.
		/// </summary>
		public static LevelDesignGatheredData aqwq()
		{
			return new LevelDesignGatheredData();
		}

		public override string ToString()
		{
			return "playMode=" + this.playMode + "; levelDif=" + this.levelDif + "; NPCIndex=" + this.NPCIndex + "; playTime=" + this.playTime + "; staticNpcCount=" + this.staticNpcCount;
		}
	}
}
