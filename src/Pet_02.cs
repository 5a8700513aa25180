/*
 * Pet_01 variant that keeps all its behaviour and replaces the tuning data, face setup, dig-type
 * check and animator state names. Pet_01's constructor calls the virtual data hook, so the
 * override here fills the fields from Pet_02_Data and binds MonoPet02Scripts, with the same dig
 * entries and weights. The face override builds five entries from Pet_02_Data, and the animator
 * poll maps Pet_02 state names to the same ryr codes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class Pet_02 : Pet_01
	{
		/// <summary>
		/// Empty body: the base constructor already ran the Pet_02 data hook, so setup is complete
		/// before this point.
		/// </summary>
		public Pet_02(GameObject petObject, int arg1, int arg2, int arg3, int arg4, BasicPlayer owner) : base(petObject, arg1, arg2, arg3, arg4, owner)
		{
		}

		/// <summary>
		/// Must leave sab filled, since apmj indexes it; the object must carry a MonoPet02Scripts
		/// component for InitState.
		/// </summary>
		protected override void __n312933454ca7c806aef843c2(GameObject petObject, int arg1, int arg2, int arg3, int arg4, BasicPlayer owner)
		{
			ryj = Pet_02_Data.hqi;
			rxl = Pet_02_Data.hqj;
			rxo = Pet_02_Data.hqk;
			rxt = Pet_02_Data.hql;
			rxu = Pet_02_Data.hqm;
			rxv = Pet_02_Data.hqn;
			rxw = Pet_02_Data.hqo;
			rxx = Pet_02_Data.hqp;
			rxy = Pet_02_Data.hqq;
			rxz = Pet_02_Data.hqr;
			rya = Pet_02_Data.hqs;
			ryg = new Vector3(0f, 40f, -10f);
			sab = new List<Pet01DigItemData>();
			// Weights total 265 as in Pet_01, so about 60% of dig rolls return -1.
			sab.Add(new Pet01DigItemData(-1, 160f));
			sab.Add(new Pet01DigItemData(274727168, 20f));
			sab.Add(new Pet01DigItemData(273680640, 20f));
			sab.Add(new Pet01DigItemData(274727424, 20f));
			sab.Add(new Pet01DigItemData(273679360, 10f));
			sab.Add(new Pet01DigItemData(273680128, 10f));
			sab.Add(new Pet01DigItemData(273679616, 10f));
			sab.Add(new Pet01DigItemData(273678592, 10f));
			sab.Add(new Pet01DigItemData(273680896, 5f));
			rxj.GetComponent<MonoPet02Scripts>().InitState(this);
		}

		/// <summary>
		/// Gives this pet its own mesh copy for msg and builds five face entries from Pet_02_Data;
		/// unlike Pet_01's override, no rzm(1) follows.
		/// </summary>
		protected override void __n9b0d9ea2b13953454052944b()
		{
			Mesh sharedMesh = ((rxj.Find("Pet_Skin")).renderer as SkinnedMeshRenderer).sharedMesh;
			Mesh msg = UnityEngine.Object.Instantiate(sharedMesh) as Mesh;
			(rxj.Find("Pet_Skin").renderer as SkinnedMeshRenderer).sharedMesh = msg;
			List<BaseCharacterFace> characterFaceList = new List<BaseCharacterFace>();
			Vector2[] uvListSrc = new Vector2[4];
			Pet_02_Data.hqw.CopyTo(uvListSrc, 0);
			float[] delayTimeSrc = new float[1];
			int[] repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(1, 0, 0.1f, uvListSrc, Pet_02_Data.hqv, delayTimeSrc, repeatTimeSrc));
			// Eight UVs: hqx in slots 0–3 and hqz in 4–7, with one delay and repeat value per set.
			uvListSrc = new Vector2[8];
			Pet_02_Data.hqx.CopyTo(uvListSrc, 0);
			Pet_02_Data.hqz.CopyTo(uvListSrc, 4);
			delayTimeSrc = new float[]{0f, 0.1f};
			repeatTimeSrc = new int[]{0, 1};
			characterFaceList.Add(new BaseCharacterFace(2, 1, 0.125f, uvListSrc, Pet_02_Data.hqv, delayTimeSrc, repeatTimeSrc));
			uvListSrc = new Vector2[4];
			Pet_02_Data.hqx.CopyTo(uvListSrc, 0);
			delayTimeSrc = new float[1];
			repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(3, 3, 1.6f, uvListSrc, Pet_02_Data.hqv, delayTimeSrc, repeatTimeSrc));
			rxd = false;
			uvListSrc = new Vector2[4];
			Pet_02_Data.hqy.CopyTo(uvListSrc, 0);
			delayTimeSrc = new float[1];
			repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(4, 2, 3.5f, uvListSrc, Pet_02_Data.hqv, delayTimeSrc, repeatTimeSrc));
			uvListSrc = new Vector2[4];
			Pet_02_Data.hqz.CopyTo(uvListSrc, 0);
			delayTimeSrc = new float[1];
			repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(Pet_02_Data.hqt, Pet_02_Data.hqu, 1.6f, uvListSrc, Pet_02_Data.hqv, delayTimeSrc, repeatTimeSrc));
			rwz = new CharacterFaceManager(characterFaceList, 1, msg);
		}

		/// <summary>
		/// Only the three dig types pass; any other type at index throws InvalidStateException.
		/// </summary>
		protected override void __n7306c1520838bd3b312946c6(int index)
		{
			PetMeta meta = apmc();
			string type = meta.__ne77b9a9ae9e30b0dbdb6f510(index);
			switch (type)
			{
				case "p_dig":
				case "p_dig_s":
				case "p_dig_ss":
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
		}

		/// <summary>
		/// Same state-to-code map as Pet_01 (1, 21, 101, 102, 201, 11, 12) under Pet_02 names;
		/// unmatched states leave ryr as it was.
		/// </summary>
		protected override void __nca6c6588fa01171b20074034()
		{
			AnimatorStateInfo current = ryp.GetCurrentAnimatorStateInfo(0);
			if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Born"))
			{
				ryr = 1;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Run"))
			{
				ryr = 21;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Run1Dig1") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Dig1"))
			{
				if (ryq == 101)
				{
					rzm(3);
					ryu = 0;
				}
				ryr = 101;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Run1Dig2") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Dig2"))
			{
				if (ryq == 102)
				{
					BaseGood good = rxk as BaseGood;
					// With no valid held good, falls back to rzm(Pet_02_Data.hqt), the first
					// argument of the last face entry.
					if (good != null && good.__ne7cf46a078fed4fafd0b5e3a() && !good.__nab897fbdedfa502b2d839b6a())
					{
						rzm(3);
					}
					else
					{
						rzm(Pet_02_Data.hqt);
					}
					ryu = 0;
				}
				ryr = 102;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Run2Super") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Super"))
			{
				// Runs rzv, then rzm(4) through the override inherited from Pet_01, then stores
				// apmd() in rzf.
				if (ryq == 201)
				{
					rzv();
					__n67399f7b7b578ddfb367d6e7();
					rzf = apmd();
				}
				ryr = 201;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Run2Idle1") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Idle1"))
			{
				ryr = 11;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_02Idle2"))
			{
				ryr = 12;
			}
		}
	}
}
