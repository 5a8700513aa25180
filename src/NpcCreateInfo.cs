using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// One NPC of a generated wave: its type, its buffs and the items it drops. An NPC with buffs
	/// (an elite) is a dynamic one.
	/// </summary>
	public class NpcCreateInfo
	{
		private int _npcType;

		private List<int> _buffs;

		private List<int> _items;

		public NpcCreateInfo(int npcType, List<int> buffs, List<int> items)
		{
			this._npcType = npcType;
			this._buffs = buffs;
			this._items = items;
		}

		public int GetNpcType()
		{
			return this._npcType;
		}

		public List<int> GetBuffs()
		{
			return this._buffs;
		}

		public List<int> GetItems()
		{
			return this._items;
		}

		public bool IsDynamic()
		{
			return this._buffs != null && this._buffs.Count > 0;
		}

		public override string ToString()
		{
			return this._npcType + "(" + LDUtils.ListToString(this._buffs) + ")";
		}
	}
}
