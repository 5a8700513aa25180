/*
 * Runs the center light and a ghost copy of the nearest NPC drawn under it. The constructor finds
 * the light's transforms and material, builds a Ghost mesh object with a dissolve material under
 * GhostRoot, and sets up two color fades: one on the light's _Color, one on the ghost's
 * _SpecColor. Each Update advances both fades, then UpdateGhost bakes the current NPC's skinned
 * mesh into the ghost. It re-picks the nearest NPC and rebuilds the ghost's materials from it
 * every five seconds, or sooner when the NPC is gone or inactive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class CarnivalCenterLightModel : BaseCarnivalModel
	{
		protected Transform centerLightRootTf;

		protected Transform ghostRootTf;

		protected Material centerLightMaterial;

		protected float destroyTimer;

		protected BaseNPC npc;

		protected GameObject ghostObject;

		protected ColorSliderTo ghostColorSlider;

		protected ColorSliderTo ghostMaterialColorSlider;

		public CarnivalCenterLightModel(Transform rootTf) : base(rootTf)
		{
			this.centerLightRootTf = rootTf.Find("Back2/CenterLightRoot");
			this.ghostRootTf = rootTf.Find("Back2/CenterLightRoot/GhostRoot");
			this.centerLightMaterial = ((SpriteRenderer)rootTf.Find("Back2/CenterLightRoot/CarnivalCenterLight").GetComponent<SpriteRenderer>()).material;
			this.ModelInit();
			GameObject gameObject = new GameObject("Ghost");
			Mesh mesh = new Mesh();
			MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
			meshFilter.mesh = mesh;
			MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer>();
			meshRenderer.material = new Material(Shader.Find("Dissolve/Dissolve_MCoordsFmod"));
			meshRenderer.material.SetColor("_Color", new Color(0.5803922f, 0.5803922f, 0.5803922f, 1f));
			meshRenderer.material.SetColor("_SpecColor", new Color(0f, 0.5764706f, 0.64705884f, 1f));
			meshRenderer.material.renderQueue = 3100;
			// Starts aimed at the single built-in material; UpdateGhost later repoints it at the
			// copied NPC materials.
			this.ghostMaterialColorSlider = new ColorSliderTo(meshRenderer.material, "_SpecColor", new Color(0f, 0.5764706f, 0.64705884f, 1f), 0f);
			this.ghostObject = gameObject;
			this.ghostObject.transform.parent = this.ghostRootTf;
			this.ghostObject.transform.localPosition = new Vector3(0f, 50f, 0f);
			this.ghostColorSlider = new ColorSliderTo(this.centerLightMaterial, "_Color", this.centerLightMaterial.GetColor("_Color"), 0f);
			// The light root starts hidden; the ghost sits under it through GhostRoot, so it stays
			// hidden too until vmo(true).
			this.CenterLightActive(false);
		}

		public override void Update()
		{
			this.UpdateCenterLigth();
		}

		public override void ModelInit()
		{
		}

		public void CenterLightActive(bool active)
		{
			this.centerLightRootTf.gameObject.SetActive(active);
		}

		protected void UpdateCenterLigth()
		{
			this.ghostColorSlider.Update();
			this.ghostMaterialColorSlider.Update();
			this.UpdateGhost();
		}

		protected void UpdateGhost()
		{
			bool flag = false;
			// Re-pick when there is no NPC, it went inactive, or its five-second timer ran out;
			// the pick may return the same NPC.
			if (this.npc == null || !this.npc.IsActive() || (double)this.destroyTimer <= 0.0)
			{
				this.npc = MonoBasicLevel.levelManager.GetCharacterManager().GetNearestNPC();
				flag = true;
			}
			float num = 1f;
			if (this.npc != null && this.npc.IsActive())
			{
				// A fresh pick starts a five-second countdown, about 300 frames at 60 frames per
				// second before the next re-pick.
				if (this.destroyTimer <= 0f)
				{
					this.destroyTimer = 5f;
				}
				this.destroyTimer -= Time.deltaTime;
				SkinnedMeshRenderer component = this.npc.GetModelTransform().Find("NPC_Skin").GetComponent<SkinnedMeshRenderer>();
				// BakeMesh copies the NPC's current pose, so the ghost follows its animation every
				// frame.
				component.BakeMesh(this.ghostObject.GetComponent<MeshFilter>().mesh);
				if (flag)
				{
					// Keep the fade's target so the new materials keep heading to the same color.
					Color value = this.ghostMaterialColorSlider.GetTargetColor();
					MeshRenderer component2 = this.ghostObject.GetComponent<MeshRenderer>();
					List<Material> list = new List<Material>();
					for (int i = 0; i < component2.materials.Length; i++)
					{
						// The old materials are destroyed before the renderer takes the new array.
						UnityEngine.Object.Destroy(component2.materials[i]);
					}
					for (int j = 0; j < component.materials.Length; j++)
					{
						list.Add(UnityEngine.Object.Instantiate(component.materials[j]) as Material);
						list[j].shader = Shader.Find("Dissolve/Dissolve_MCoordsFmod");
						list[j].SetColor("_Color", Color.white);
						list[j].SetTexture("_MainTex", component.materials[j].GetTexture("_MainTex"));
						list[j].SetTexture("_AlphaTex", component.materials[j].GetTexture("_AlphaTex"));
						list[j].renderQueue = 3100;
					}
					component2.materials = list.ToArray();
					// Repoint the fade at the new materials first, then restore its target color
					// on them.
					this.ghostMaterialColorSlider.InitColorSliderTo(list);
					this.ghostMaterialColorSlider.InitColorSliderTo(value);
				}
				num = 0.5f;
			}
			// _Scale eases toward 0.5 while an NPC is shown and back toward 1 otherwise. For
			// example, from 1 with deltaTime 0.02 the factor is 0.04, giving 0.98.
			float num2 = this.ghostObject.GetComponent<MeshRenderer>().material.GetFloat("_Scale");
			num2 = Mathf.Lerp(num2, num, Time.deltaTime * 2f);
			this.ghostObject.GetComponent<MeshRenderer>().material.SetFloat("_Scale", num2);
			this.ghostObject.transform.localScale = Vector3.one;
			this.ghostObject.transform.localPosition = new Vector3(0f, 50f, 0f);
		}

		public void SetCenterLightColor(Color firstColor, Color secondColor, float time)
		{
			this.ghostColorSlider.InitColorSliderTo(firstColor, time);
			this.ghostMaterialColorSlider.InitColorSliderTo(secondColor, time);
		}
	
		// The scene's script calls the model under these names.
		public void vmo(bool active) { CenterLightActive(active); }
		public void vmo(Color firstColor, Color secondColor, float time) { SetCenterLightColor(firstColor, secondColor, time); }
	}
}
