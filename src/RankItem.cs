/*
 * Holds one ranking entry: a player id and a level fixed at construction, plus a rank that stays 0
 * until SetRank assigns it.
 */
using UnityEngine;

namespace QuavaVan
{
	public class RankItem
	{
		private int rank;

		private int playerId;

		private int level;

		public RankItem(int _playerId, int _level)
		{
			playerId = _playerId;
			level = _level;
			rank = 0;
		}

		public int GetRank()
		{
			return rank;
		}

		public void SetRank(int _rank)
		{
			rank = _rank;
		}

		public int GetPlayerId()
		{
			return playerId;
		}

		public int GetLevel()
		{
			return level;
		}
	}
}
