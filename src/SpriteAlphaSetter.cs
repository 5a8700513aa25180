/*
 * Puts a texture into the _AlphaTex shader property of this object's SpriteRenderer through a
 * per-renderer property block, at Start and whenever SetAlphaTex is called; ExecuteInEditMode lets
 * Start run in the editor too.
 */
using UnityEngine;

namespace QuavaVan
{
	[RequireComponent(typeof(SpriteRenderer))]
	[ExecuteInEditMode]
	public class SpriteAlphaSetter : MonoBehaviour
	{
		[SerializeField]
		private Texture2D aopl;

		public void Start()
		{
			UpdateMaterial();
		}
		public void UpdateMaterial()
		{
			if (aopl == null)
				return;
			MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
			// Reading the current block first keeps the other values already set on it, so only
			// _AlphaTex changes.
			GetComponent<SpriteRenderer>().GetPropertyBlock(materialPropertyBlock);
			materialPropertyBlock.SetTexture("_AlphaTex", aopl);
			GetComponent<SpriteRenderer>().SetPropertyBlock(materialPropertyBlock);
		}
		public void SetAlphaTex(Texture2D alphaTex)
		{
			aopl = alphaTex;
			UpdateMaterial();
		}
	}
} // namespace QuavaVan
