using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The pets: in a level, the pets the players bring (ahfo makes one, ahfq runs them a frame);
	/// in the menus, the pet figures shown beside a character or alone (the static makers). A pet's
	/// kind is the last two digits of its id.
	/// </summary>
	public class PetManager
	{
		/// <summary>The camera the menu figures are drawn with.</summary>
		private const int MENU_CAMERA_INDEX = 0;
		private const int KIND_RANGE = 100;

		/// <summary>The pet the local player took into the level, 0 for none.</summary>
		private static int levelPetId;

		private readonly List<BasePet> pets = new List<BasePet>();

		/// <summary>A level's pet manager starts with no pets.</summary>
		public PetManager()
		{
			levelPetId = 0;
		}

		/// <summary>The level has made its players and their pets and starts: the pets made for it stay.</summary>
		public void ahfp()
		{
		}

		/// <summary>Brings the pet of the given id into the level beside its owner; null for a kind that has no level pet.</summary>
		public BasePet ahfo(int petId, int posIndex, int isClone, BasicPlayer owner)
		{
			PetMeta meta = PetMeta.GetPetMeta(petId) ?? new PetMeta(petId, 1);
			GameObject model = Object.Instantiate(AssetBundleManager.abl().apbh(meta.GetFigurePath())) as GameObject;
			BasePet pet = CreatePet(petId % KIND_RANGE, model, petId, posIndex, isClone, meta.GetLevel(), owner);
			if (pet == null)
			{
				Object.Destroy(model);
				return null;
			}
			pets.Add(pet);
			if (owner != null && owner.IsMainPlayer())
			{
				levelPetId = petId;
			}
			return pet;
		}

		// Pets and figures are made by type name, kinds 1 to 23 as the figures: a kind with no
		// class gives no pet (or the plain figure).
		private static BasePet CreatePet(int kind, GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner)
		{
			System.Type type = kind < 1 || kind > 23 ? null : System.Type.GetType("QuavaVan.Pet_" + kind.ToString("00"));
			return type == null ? null : (BasePet)System.Activator.CreateInstance(type, model, petId, posIndex, isClone, level, owner);
		}

		/// <summary>
		/// A pet's skill cut-in, as its row sets it: the cut-in picture, the scene tinted to the
		/// row's colour over the change time and the camera shaken, then after the wait the scene's
		/// own colour back over the recover time.
		/// </summary>
		public IEnumerator ahfo(BasePet pet, CutInInfo cutIn)
		{
			string path = CutInData.GetCutInResourcePath(cutIn.CUT_IN_RESOURCE_ID);
			GameObject picture = path.Length == 0 ? null : Object.Instantiate(AssetBundleManager.abl().apbh(path)) as GameObject;
			SceneManager scene = MonoBasicLevel.levelManager.arob();
			scene.GetColorSlider().ResetParameters(cutIn.COLOR, cutIn.CHANGE_TIME, ColorSliderTo.PRIORITY_USESKILL);
			MonoBasicLevel.levelManager.arnh().ajp(cutIn.CAMERA_TIME, cutIn.CAMERA_RANGE);
			yield return MonoBasicLevel.levelManager.arpk(cutIn.WAIT_TIME);
			scene.GetColorSlider().ResetParameters(scene.GetOrgColor(), cutIn.RECOVER_TIME, ColorSliderTo.PRIORITY_USESKILL);
			scene.GetColorSlider().RemovePriority();
			if (picture != null)
			{
				Object.Destroy(picture);
			}
		}

		/// <summary>One frame for every pet in the level.</summary>
		public void ahfq()
		{
			for (int i = 0; i < pets.Count; i++)
			{
				pets[i].__nc555eab45d08845ae9f10d45();
			}
		}

		/// <summary>The pet the local player took into the level, as the level's result reports it.</summary>
		public static int arre()
		{
			return levelPetId;
		}

		/// <summary>The figure of the given pet, beside the character's figure or alone when figure is null.</summary>
		public static BasePetAvatar ahfo(PetMeta meta, Vector3 pos, PlayerFigureV2 figure)
		{
			if (meta == null)
			{
				return null;
			}
			GameObject model = Object.Instantiate(AssetBundleManager.abl().apbh(meta.GetFigurePath())) as GameObject;
			return CreateAvatar(meta.GetId() % KIND_RANGE, model, MENU_CAMERA_INDEX, pos, figure, meta);
		}

		public static BasePetAvatar CreatePetAvatar(PetMeta meta, Vector3 pos, PlayerFigureV2 figure) { return ahfo(meta, pos, figure); }
		public static BasePetAvatar CreatePetAvatarV2(PetMeta meta, Vector3 pos, PlayerFigureV2 figure) { return ahfo(meta, pos, figure); }
		public static BasePetAvatar GetPetAvatarByPetMateInBoxPage(PetMeta meta, Vector3 pos, PlayerFigureV2 figure) { return ahfo(meta, pos, figure); }
		public static BasePetAvatar AddPetAvatar(PetMeta meta, Vector3 pos) { return ahfo(meta, pos, null); }

		private static BasePetAvatar CreateAvatar(int kind, GameObject model, int cameraIndex, Vector3 pos, PlayerFigureV2 figure, PetMeta meta)
		{
			System.Type type = kind < 1 || kind > 23 ? null : System.Type.GetType("QuavaVan.PetAvatar_" + kind.ToString("00"));
			return type == null ? new BasePetAvatar(model, cameraIndex, pos, figure, meta) : (BasePetAvatar)System.Activator.CreateInstance(type, model, cameraIndex, pos, figure, meta);
		}
	}
}
