/*
 * Reuses PetAvatar_18's looping flight unchanged; the constructor only forwards its arguments.
 */
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
	public class PetAvatar_19 : PetAvatar_18
	{
		public PetAvatar_19(GameObject go, int type, Vector3 position, PlayerFigureV2 pfv2, PetMeta meta) : base(go, type, position, pfv2, meta)
		{
		}
	}
}
