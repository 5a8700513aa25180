/*
 * Loads the NPC HP bar prefab and parents it at a local position. It shows a fill level by moving
 * one edge of the inner bar's mesh: SetProgress rewrites two vertex x positions and the matching
 * UV x values. Destroy removes the instance.
 */
using UnityEngine;

namespace QuavaVan
{
	public class HPBar
	{
		private const string HPBarPath = "DynamicObject/NPCHPBar";
		private const float HPBarLength = 210f;
		private GameObject barAnchor;
		private Mesh barMesh;
		private float maxUVX;
		private float minUVX;

		public HPBar(Transform parent, Vector3 localPos)
		{
			barAnchor = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().CreateExternalAsset("DynamicObject/NPCHPBar")) as GameObject);
			barMesh = barAnchor.transform.Find("EliteHPBarInner").GetComponent<MeshFilter>().mesh;
			// The UV x range is read from the untouched mesh here, before SetProgress writes
			// uv[1].
			minUVX = barMesh.uv[0].x;
			maxUVX = barMesh.uv[1].x;
			Transform transform = barAnchor.transform;
			transform.parent = parent;
			transform.localPosition = localPos;
			SetProgress(1f);
		}

		public void SetProgress(float progress)
		{
			Vector3[] vertices = barMesh.vertices;
			// 210 and 105 are the bar length and half of it: progress 1 puts the edge at -105, 0.5
			// at 0 and 0 at 105. PropertiesVersion 1 moves vertex 3 along with vertex 1; any other
			// value moves vertex 2.
			vertices[1].x = (0f - progress) * 210f + 105f;
			if (GlobalVars.PropertiesVersion == 1)
			{
				vertices[3].x = (0f - progress) * 210f + 105f;
			}
			else
			{
				vertices[2].x = (0f - progress) * 210f + 105f;
			}
			barMesh.vertices = vertices;
			Vector2[] uv = barMesh.uv;
			// The UVs follow the same progress, so the texture is cropped rather than squeezed: at
			// 0.5, uv x sits halfway between minUVX and maxUVX.
			uv[1].x = minUVX + (maxUVX - minUVX) * progress;
			if (GlobalVars.PropertiesVersion == 1)
			{
				uv[3].x = minUVX + (maxUVX - minUVX) * progress;
			}
			else
			{
				uv[2].x = minUVX + (maxUVX - minUVX) * progress;
			}
			barMesh.uv = uv;
		}

		public Transform GetTransform()
		{
			return barAnchor.transform;
		}

		public void Destroy()
		{
			UnityEngine.Object.Destroy(barAnchor);
		}

		// The members above under the names the enemies and faction bases call.
		public Transform GetUI() { return GetTransform(); }
		public void SetPercent(float progress) { SetProgress(progress); }
		public void SetHPPercent(float progress) { SetProgress(progress); }

		/// <summary>Hides the bar by a zero scale, as the enemies that own one do.</summary>
		public void Hide() { GetTransform().localScale = Vector3.zero; }
	}
}
