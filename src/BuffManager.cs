using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The buffs on one character, at most one of each id. Update runs each buff a frame and ends and
	/// drops the ones whose time is up.
	/// </summary>
	public class BuffManager
	{
		/// <summary>The ids of the player's debuffs: freeze, fire, fragile, imprison, weapon weaken and
		/// abuse, lower healing, chaos and deadly poison.</summary>
		private static readonly int[] DebuffIds = { 3, 8, 11, 32, 39, 40, 62, 67, 81 };
		private const int PURIFY_ID = 37;
		private const int CHAOS_ID = 67;
		private const int IMPRISON_ID = 32;
		private const int HOLY_SHIELD_ID = 75;
		private const int MAGNET_ID = 76;
		private const int ABUSE_WEAPON_ID = 40;

		private readonly List<BaseBuff> buffs = new List<BaseBuff>();
		private bool paused;

		/// <summary>Adds the buff and begins it; true when it is new, false when a buff of its id was
		/// there already (a stackable one takes the new one on, any other keeps the longer time).</summary>
		public bool AddBuff(BaseBuff buff)
		{
			BaseBuff old = GetBuff(buff.GetId());
			if (old != null)
			{
				if (old.IsStackable())
				{
					old.OnStack(buff);
				}
				else if (buff.GetDuration() > old.GetDuration())
				{
					old.SetDuration(buff.GetDuration());
				}
				old.OnRefresh();
				return false;
			}
			buffs.Add(buff);
			buff.Begin();
			buff.OnBegin();
			if (paused)
			{
				buff.OnPause();
			}
			return true;
		}

		public BaseBuff GetBuff(int id)
		{
			for (int i = 0; i < buffs.Count; i++)
			{
				if (buffs[i].GetId() == id && !buffs[i].IsFinished())
				{
					return buffs[i];
				}
			}
			return null;
		}

		public bool HasBuff(int id)
		{
			return GetBuff(id) != null;
		}

		/// <summary>Ends the buff of the given id at once.</summary>
		public void RemoveBuff(int id)
		{
			for (int i = buffs.Count - 1; i >= 0; i--)
			{
				if (buffs[i].GetId() == id)
				{
					End(i);
				}
			}
		}

		/// <summary>Ends every debuff at once.</summary>
		public void RemoveDebuffs()
		{
			for (int i = buffs.Count - 1; i >= 0; i--)
			{
				if (System.Array.IndexOf(DebuffIds, buffs[i].GetId()) >= 0)
				{
					End(i);
				}
			}
		}

		public bool HasDebuff()
		{
			for (int i = 0; i < buffs.Count; i++)
			{
				if (System.Array.IndexOf(DebuffIds, buffs[i].GetId()) >= 0 && !buffs[i].IsFinished())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>One frame: each buff runs, and those whose time is up end and are dropped.</summary>
		public void Update()
		{
			for (int i = 0; i < buffs.Count; i++)
			{
				if (!buffs[i].IsFinished())
				{
					buffs[i].Core();
				}
			}
			for (int i = buffs.Count - 1; i >= 0; i--)
			{
				if (buffs[i].IsFinished())
				{
					End(i);
				}
			}
		}

		public void Pause()
		{
			paused = true;
			for (int i = 0; i < buffs.Count; i++)
			{
				buffs[i].OnPause();
			}
		}

		public bool IsPaused()
		{
			return paused;
		}

		public void Resume()
		{
			paused = false;
			for (int i = 0; i < buffs.Count; i++)
			{
				buffs[i].OnReIn();
			}
		}

		/// <summary>Drops every buff, ending and destroying each.</summary>
		public void Clear()
		{
			for (int i = buffs.Count - 1; i >= 0; i--)
			{
				BaseBuff buff = buffs[i];
				End(i);
				buff.Destroy();
				buff.Clear();
			}
		}

		private void End(int index)
		{
			BaseBuff buff = buffs[index];
			buffs.RemoveAt(index);
			buff.ForceFinish();
			buff.End();
			buff.OnEnd();
		}

		public bool jpd(BaseBuff buff) { return AddBuff(buff); }
		public BaseBuff jpd(int id) { return GetBuff(id); }
		public bool jqb() { return HasBuff(PURIFY_ID); }
		public bool jqc() { return HasBuff(IMPRISON_ID); }
		public bool jpx() { return HasBuff(CHAOS_ID); }
		public bool jpr() { return HasBuff(ABUSE_WEAPON_ID); }
		public bool jqh() { return HasBuff(HOLY_SHIELD_ID); }
		public bool jqi() { return HasBuff(MAGNET_ID); }
	}
}
