using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The players of a level: the local player, the friend who plays beside it, and in PvP the
	/// opponent. ahgm makes a player on the local side and ahgn an opponent; each gets its index as
	/// its entity id. ahgo runs every player a frame.
	/// </summary>
	public class PlayerManager
	{
		/// <summary>The entity type of a player on the local side (the player's camp in a versus level, its layer mask, and the type the hit table lists beside the enemy player's 1073742336).</summary>
		private const int PLAYER_CAMP = 1073742080;
		private const int SLOT_COUNT = 3;

		private readonly List<BasicPlayer> players = new List<BasicPlayer>();
		private readonly List<BasicPlayer> opponents = new List<BasicPlayer>();
		private readonly List<BasicPlayer> all = new List<BasicPlayer>();

		/// <summary>Makes a player on the local side and gives its index; the first one made is the local player.</summary>
		public int ahgm(int characterId, int armorId, int[] mainWeapons, int[] weaponIds, int[] pendantIds, int supportId, int[] skillIds, int[] skillLevels, int[] skillSlots, int communityBonus, int[] partnerIds, int[] talentIds, int[] talentLevels, int[,] attributeTable, int[,] bonusTable, int[,] extraTable, int x, int y, bool isNear, int firstIndex)
		{
			bool isMain = players.Count == 0;
			BasicPlayer player = new BasicPlayer(characterId, armorId, mainWeapons, Slots(weaponIds), pendantIds, supportId, skillIds, skillLevels, skillSlots, communityBonus, partnerIds, talentIds, talentLevels, attributeTable, bonusTable, extraTable, x, y, isMain, isNear, PLAYER_CAMP);
			// The local side moves by the level's stick and buttons (the opponent has its own controller).
			player.txf = MonoBasicLevel.levelManager.arni();
			players.Add(player);
			return Register(player);
		}

		/// <summary>Makes the PvP opponent and gives its index.</summary>
		public int ahgn(int characterId, int armorId, int[] mainWeapons, int[] weaponIds, int[] pendantIds, int supportId, int[] skillIds, int[] skillLevels, int[] skillSlots, int communityBonus, int[] partnerIds, int[] talentIds, int[] talentLevels, int[,] attributeTable, int[,] bonusTable, int[,] extraTable, int x, int y, bool isNear, int firstIndex)
		{
			BasicPlayer player = new EnemyPlayer(characterId, armorId, mainWeapons, Slots(weaponIds), pendantIds, supportId, skillIds, skillLevels, skillSlots, communityBonus, partnerIds, talentIds, talentLevels, attributeTable, bonusTable, extraTable, x, y, false, isNear, PLAYER_CAMP);
			opponents.Add(player);
			return Register(player);
		}

		private int Register(BasicPlayer player)
		{
			int index = all.Count;
			all.Add(player);
			player.uaq(index);
			return index;
		}

		/// <summary>The player holds three weapon slots; missing ones are empty (0).</summary>
		private static int[] Slots(int[] values)
		{
			int[] slots = new int[Mathf.Max(SLOT_COUNT, values == null ? 0 : values.Length)];
			if (values != null)
			{
				System.Array.Copy(values, slots, values.Length);
			}
			return slots;
		}

		/// <summary>The player of the given index (its entity id), or null.</summary>
		public BasicPlayer ahgm(int index)
		{
			return (index >= 0 && index < all.Count) ? all[index] : null;
		}

		public BasicPlayer ahgn(int index)
		{
			return ahgm(index);
		}

		// The player of an entity id under the names the burn asks its source by, on either side.
		public BasicPlayer GetPlayer1ByID(int index) { return ahgm(index); }
		public BasicPlayer GetTeammateByID(int index) { return ahgm(index); }

		/// <summary>Whether the given player is the one this device plays.</summary>
		public bool ahgm(BasicPlayer player)
		{
			return player != null && player == arrm();
		}

		/// <summary>One frame for every player.</summary>
		public void ahgo()
		{
			for (int i = 0; i < all.Count; i++)
			{
				all[i].Tick();
				all[i].FrameUpdate();
			}
		}

		/// <summary>Leaves the level: every player's model is destroyed and the players dropped.</summary>
		public void ahgm()
		{
			for (int i = 0; i < all.Count; i++)
			{
				if (all[i].go != null)
				{
					Object.Destroy(all[i].go);
				}
			}
			players.Clear();
			opponents.Clear();
			all.Clear();
		}

		/// <summary>The local player.</summary>
		public BasicPlayer arrm()
		{
			return players.Count > 0 ? players[0] : null;
		}

		public BasicPlayer arri() { return arrm(); }
		public BasicPlayer GetLocalPlayer() { return arrm(); }

		/// <summary>The friend beside the local player, or null.</summary>
		public BasicPlayer arrk()
		{
			return players.Count > 1 ? players[1] : null;
		}

		/// <summary>The opponent in PvP, or null.</summary>
		public BasicPlayer arro()
		{
			return opponents.Count > 0 ? opponents[0] : null;
		}

		/// <summary>The second player of the level: the opponent in PvP, else the friend.</summary>
		public BasicPlayer arrn()
		{
			return arro() ?? arrk();
		}

		public List<BasicPlayer> arrf() { return players; }
		public List<BasicPlayer> arrj() { return opponents; }

		/// <summary>The local player's place on the ground (x, z).</summary>
		public Vector2 GetPlayerPosition2D()
		{
			Vector3 position = arrm().__nbd4fc42a21f1f860a1030e6e();
			return new Vector2(position.x, position.z);
		}
	}
}
