/*
 * Static UI helpers. One pair of methods moves the GeneralFG object's local z and later puts it
 * back, and another pair does the same for its scale. Each pair keeps the previous value in a
 * single static slot. The class also opens a one-time dialog about the carrier data network,
 * builds a textured quad mesh on a GameObject, and adds the alpha suffix to texture names. A block
 * of alias methods forwards to these under other names.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public static class GeneralUIHelper
	{
		private const int UI_BACK_USING_CARRIER_NETWORK = 10470;

		private const int UI_OK = 10739;

		/// <summary>
		/// Only one saved z is kept. Example: with z at 0, InitPartVFX(-5f) saves 0 and
		/// InitPartVFX(-10f) then saves -5, so DestroyPartVFX restores -5, not 0.
		/// </summary>
		private static float _lastFG_Pos;

		/// <summary>
		/// This starts as Vector3.zero. Calling DestroyPartVFXScale before any InitPartVFX(Vector3)
		/// that found GeneralFG sets the object's scale to zero.
		/// </summary>
		private static Vector3 _lastFG_Scale;

		public static void InitPartVFX(float maxpos)
		{
			// GameObject.Find searches by name and only finds active objects. If GeneralFG is
			// missing or inactive, nothing is saved or moved.
			GameObject gameObject = GameObject.Find("GeneralFG");
			if (null != gameObject)
			{
				GeneralUIHelper._lastFG_Pos = gameObject.transform.localPosition.z;
				TransformExtension.SetLocalPositionZ(gameObject.transform, maxpos);
			}
		}

		public static void InitPartVFX(Vector3 scale)
		{
			GameObject gameObject = GameObject.Find("GeneralFG");
			if (null != gameObject)
			{
				GeneralUIHelper._lastFG_Scale = gameObject.transform.localScale;
				gameObject.transform.localScale = scale;
			}
		}

		public static void DestroyPartVFX()
		{
			GameObject gameObject = GameObject.Find("GeneralFG");
			if (null != gameObject)
			{
				// This puts back the z saved by the most recent InitPartVFX(float). If none ran,
				// it uses the field's default of 0.
				TransformExtension.SetLocalPositionZ(gameObject.transform, GeneralUIHelper._lastFG_Pos);
			}
		}

		public static void DestroyPartVFXScale()
		{
			GameObject gameObject = GameObject.Find("GeneralFG");
			if (null != gameObject)
			{
				gameObject.transform.localScale = GeneralUIHelper._lastFG_Scale;
			}
		}

		public static void ShowUsingCarrierNetworkDialog(Action ok, Action cancel)
		{
			// The dialog is recognised by the name given below, so a second call while one is open
			// creates nothing.
			if (GameObject.Find("UsingCarrierDataNetworkAlertDialog") == null)
			{
				GameObject gameObject = NGUIToolsEX.CreateAssetFromResources("MenusV2/General/GeneralDoubleButtonDialogV3");
				// The localized title and button text use the same ids as the two constants. Only
				// ok is passed to the dialog.
				gameObject.GetComponent<MonoGeneralDoubleButtonDialogV3>().Init(LocalizationGeneralLogicData.ConfigLocalizationText(10470), LocalizationGeneralLogicData.ConfigLocalizationText(10739), ok);
				gameObject.name = "UsingCarrierDataNetworkAlertDialog";
			}
		}

		public static void CreateRect(GameObject rectObj, Texture tex, int wide, int height)
		{
			if (null == rectObj.GetComponent<MeshFilter>())
			{
				rectObj.AddComponent("MeshFilter");
			}
			if (null == rectObj.GetComponent<MeshRenderer>())
			{
				rectObj.AddComponent("MeshRenderer");
			}
			Material material = new Material(Shader.Find("lanraRa/Both Side UI Vertex Lit"));
			material.mainTexture = tex;
			rectObj.GetComponent<MeshRenderer>().material = material;
			Vector3[] vertices = new Vector3[4];
			Vector3[] normals = new Vector3[4];
			Vector2[] uvs = new Vector2[4];
			int[] triangles = new int[6];
			// Integer division puts odd sizes one unit to the right and top. Example: wide 185 and
			// height 70 give x from -92 to 93 and y from -35 to 35.
			vertices[0] = new Vector3((float)(-wide / 2), (float)(-height / 2), 0f);
			vertices[1] = new Vector3((float)(wide - wide / 2), (float)(-height / 2), 0f);
			vertices[2] = new Vector3((float)(-wide / 2), (float)(height - height / 2), 0f);
			vertices[3] = new Vector3((float)(wide - wide / 2), (float)(height - height / 2), 0f);
			for (int i = 0; i < normals.Length; i++)
			{
				normals[i] = Vector3.forward;
			}
			// The UVs map the texture's corners to the quad's matching corners: bottom-left,
			// bottom-right, top-left and top-right.
			uvs[0] = new Vector2(0f, 0f);
			uvs[1] = new Vector2(1f, 0f);
			uvs[2] = new Vector2(0f, 1f);
			uvs[3] = new Vector2(1f, 1f);
			// The two triangles (0,2,3) and (0,3,1) share the diagonal from vertex 0 to vertex 3
			// and cover the quad.
			triangles[0] = 0;
			triangles[1] = 2;
			triangles[2] = 3;
			triangles[3] = 0;
			triangles[4] = 3;
			triangles[5] = 1;
			// A new Mesh and a new Material are made on every call, even when the object already
			// has them.
			Mesh mesh = new Mesh();
			mesh.vertices = vertices;
			mesh.triangles = triangles;
			mesh.uv = uvs;
			mesh.normals = normals;
			rectObj.GetComponent<MeshFilter>().mesh = mesh;
		}

		public static string TextureAlphaAppend(string textureName)
		{
			// Example: "Frame" becomes "Frame_Alpha".
			return textureName + "_Alpha";
		}

		// The members above under the names the status panels, frames and dialogs use.
		public static void ChangeAllChildrenLayer(float maxpos) { InitPartVFX(maxpos); }
		public static void ShowGeneralFg(float maxpos) { InitPartVFX(maxpos); }
		public static void PauseBGMPlaying(float maxpos) { InitPartVFX(maxpos); }
		public static void TransItemFromLeftToCenter(float maxpos) { InitPartVFX(maxpos); }
		public static void BindFarClippingBorderChange(float maxpos) { InitPartVFX(maxpos); }
		public static void AddFrameBlur(float maxpos) { InitPartVFX(maxpos); }
		public static void ChangePanelDepth(Vector3 scale) { InitPartVFX(scale); }
		public static void ShowGeneralAnimation(Vector3 scale) { InitPartVFX(scale); }
		public static void PauseSEPlaying(Vector3 scale) { InitPartVFX(scale); }
		public static void TransItemFromRightToCenter(Vector3 scale) { InitPartVFX(scale); }
		public static void BindMapDepthChange(Vector3 scale) { InitPartVFX(scale); }
		public static void AddFrameBlur(Vector3 scale) { InitPartVFX(scale); }
		/// <summary>
		/// These restore only the saved z, so each one pairs with a float overload above.
		/// RemoveFrameBlur undoes AddFrameBlur(float), not AddFrameBlur(Vector3).
		/// </summary>
		public static void ChangeAllChildrenLayer() { DestroyPartVFX(); }
		public static void HideGeneralFg() { DestroyPartVFX(); }
		public static void ResumeBGMPlaying() { DestroyPartVFX(); }
		public static void TransItemFromVisibleToLeft() { DestroyPartVFX(); }
		public static void UnbindFarClippingBorderChange() { DestroyPartVFX(); }
		public static void RemoveFrameBlur() { DestroyPartVFX(); }
		/// <summary>
		/// These restore only the saved scale and pair with the Vector3 overloads. RemoveFrameMask
		/// undoes AddFrameBlur(Vector3).
		/// </summary>
		public static void ChangePanelDepth() { DestroyPartVFXScale(); }
		public static void HideGeneralAnimation() { DestroyPartVFXScale(); }
		public static void ResumeSEPlaying() { DestroyPartVFXScale(); }
		public static void TransItemFromVisibleToRight() { DestroyPartVFXScale(); }
		public static void UnBindMapDepthChange() { DestroyPartVFXScale(); }
		public static void RemoveFrameMask() { DestroyPartVFXScale(); }
		public static void YesOrNoAlert(Action ok, Action cancel) { ShowUsingCarrierNetworkDialog(ok, cancel); }
	}
}
