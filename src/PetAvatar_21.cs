/*
 * Reuses PetAvatar_20's back-and-forth movement unchanged; the constructor only forwards its
 * arguments.
 */
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
	public class PetAvatar_21 : PetAvatar_20
	{
		public PetAvatar_21(GameObject go, int type, Vector3 position, PlayerFigureV2 pfv2, PetMeta meta) : base(go, type, position, pfv2, meta)
		{
		}
	}
}
