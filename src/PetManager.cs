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

		/// <summary>The level starts with no pets.</summary>
		public void ahfp()
		{
			pets.Clear();
			levelPetId = 0;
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

		private static BasePet CreatePet(int kind, GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner)
		{
			switch (kind)
			{
				case 1: return new Pet_01(model, petId, posIndex, isClone, level, owner);
				case 2: return new Pet_02(model, petId, posIndex, isClone, level, owner);
				case 3: return new Pet_03(model, petId, posIndex, isClone, level, owner);
				case 4: return new Pet_04(model, petId, posIndex, isClone, level, owner);
				case 5: return new Pet_05(model, petId, posIndex, isClone, level, owner);
				case 6: return new Pet_06(model, petId, posIndex, isClone, level, owner);
				case 7: return new Pet_07(model, petId, posIndex, isClone, level, owner);
				case 8: return new Pet_08(model, petId, posIndex, isClone, level, owner);
				case 15: return new Pet_15(model, petId, posIndex, isClone, level, owner);
				case 16: return new Pet_16(model, petId, posIndex, isClone, level, owner);
				case 17: return new Pet_17(model, petId, posIndex, isClone, level, owner);
				default: return null;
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
			switch (kind)
			{
				case 1: return new PetAvatar_01(model, cameraIndex, pos, figure, meta);
				case 2: return new PetAvatar_02(model, cameraIndex, pos, figure, meta);
				case 3: return new PetAvatar_03(model, cameraIndex, pos, figure, meta);
				case 4: return new PetAvatar_04(model, cameraIndex, pos, figure, meta);
				case 5: return new PetAvatar_05(model, cameraIndex, pos, figure, meta);
				case 6: return new PetAvatar_06(model, cameraIndex, pos, figure, meta);
				case 7: return new PetAvatar_07(model, cameraIndex, pos, figure, meta);
				case 8: return new PetAvatar_08(model, cameraIndex, pos, figure, meta);
				case 9: return new PetAvatar_09(model, cameraIndex, pos, figure, meta);
				case 10: return new PetAvatar_10(model, cameraIndex, pos, figure, meta);
				case 11: return new PetAvatar_11(model, cameraIndex, pos, figure, meta);
				case 12: return new PetAvatar_12(model, cameraIndex, pos, figure, meta);
				case 13: return new PetAvatar_13(model, cameraIndex, pos, figure, meta);
				case 14: return new PetAvatar_14(model, cameraIndex, pos, figure, meta);
				case 15: return new PetAvatar_15(model, cameraIndex, pos, figure, meta);
				case 16: return new PetAvatar_16(model, cameraIndex, pos, figure, meta);
				case 17: return new PetAvatar_17(model, cameraIndex, pos, figure, meta);
				case 18: return new PetAvatar_18(model, cameraIndex, pos, figure, meta);
				case 19: return new PetAvatar_19(model, cameraIndex, pos, figure, meta);
				case 20: return new PetAvatar_20(model, cameraIndex, pos, figure, meta);
				case 21: return new PetAvatar_21(model, cameraIndex, pos, figure, meta);
				case 22: return new PetAvatar_22(model, cameraIndex, pos, figure, meta);
				case 23: return new PetAvatar_23(model, cameraIndex, pos, figure, meta);
				default: return new BasePetAvatar(model, cameraIndex, pos, figure, meta);
			}
		}
	}
}
