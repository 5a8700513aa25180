/*
 * Reuses PetAvatar_22's back-and-forth movement unchanged; the constructor only forwards its
 * arguments.
 */
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
	public class PetAvatar_23 : PetAvatar_22
	{
		public PetAvatar_23(GameObject go, int type, Vector3 position, PlayerFigureV2 pfv2, PetMeta meta) : base(go, type, position, pfv2, meta)
		{
		}
	}
}
