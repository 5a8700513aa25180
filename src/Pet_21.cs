/*
 * Builds one pet on top of Pet_20: it copies tuning values from Pet_21_Data into inherited fields,
 * builds two face managers over a private copy of the body mesh, and maps the animator's current
 * layer-0 state to a code in ryr. The state method uses rwz, through rzm, and sse, so the face
 * setup must run before an Attack2 or Super state is handled; a null sse would throw at sse.kji.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class Pet_21 : Pet_20 
	{
		public Pet_21(GameObject go, int entityId, int posIndex, int isClone, int hp, BasicPlayer player) : base(go, entityId, posIndex, isClone, hp, player)
		{
		}

		/// <summary>
		/// Copies twenty-two values, the last eleven into the value of SafeFloat fields that
		/// already exist. InitState is called after all of them, so anything it reads from the pet
		/// is already filled.
		/// </summary>
		protected override void __neacf92248fb326c695e12781(GameObject go, int entityId, int posIndex, int isClone, int hp, BasicPlayer player)
		{
			this.ryj = Pet_21_Data.igl;
			this.rxl = Pet_21_Data.igm;
			this.rxo = Pet_21_Data.ign;
			this.rxt = Pet_21_Data.igo;
			this.rxu = Pet_21_Data.igp;
			this.rxv = Pet_21_Data.igq;
			this.rxw = Pet_21_Data.igr;
			this.rxx = Pet_21_Data.igs;
			this.rxy = Pet_21_Data.igt;
			this.rxz = Pet_21_Data.igu;
			this.rya = Pet_21_Data.igv;
			this.srk.value = Pet_21_Data.igw;
			this.srm.value = Pet_21_Data.igx;
			this.srn.value = Pet_21_Data.igy;
			this.sro.value = Pet_21_Data.igz;
			this.srp.value = Pet_21_Data.iha;
			this.srx.value = Pet_21_Data.ihe;
			this.sry.value = Pet_21_Data.ihf;
			this.srz.value = Pet_21_Data.ihg;
			this.srq.value = Pet_21_Data.ihb;
			this.srv.value = Pet_21_Data.ihc;
			this.srw.value = Pet_21_Data.ihd;
			this.rxj.GetComponent<MonoPet21Scripts>().InitState(this);
		}

		protected override void __n9b0d9ea2b13953454052944b()
		{
			// The shared mesh is cloned and the clone put back on the renderer. Both face managers
			// get the clone, so their changes stay on this pet and other renderers using the
			// original asset are not touched.
			SkinnedMeshRenderer skinRenderer = rxj.Find("Pet_Skin").renderer as SkinnedMeshRenderer;
			Mesh originalMesh = skinRenderer.sharedMesh;
			Mesh meshCopy = UnityEngine.Object.Instantiate(originalMesh) as Mesh;
			skinRenderer.sharedMesh = meshCopy;
			// Each face gets fresh arrays copied from Pet_21_Data, so no face shares an array with
			// another face or with the data class. The first constructor argument matches the
			// values later passed to rzm and kji: 4 for Attack2 and Pet_21_Data.ihh for Super. A
			// single-frame face gets one frame time of 0 and frame index 0.
			List<BaseCharacterFace> faces = new List<BaseCharacterFace>();
			Vector2[] faceUvs = new Vector2[ 4 ];
			Pet_21_Data.ihj.CopyTo(faceUvs, 0);
			float[] frameTimes = new float[ 1 ];
			int[] frameIndices = new int[ 1 ];
			faces.Add(new BaseCharacterFace(1, 0, 0.1f, faceUvs, Pet_21_Data.ihi, frameTimes, frameIndices));
			faceUvs = new Vector2[ 4 ];
			Pet_21_Data.ihl.CopyTo(faceUvs, 0);
			frameTimes = new float[ 1 ];
			frameIndices = new int[ 1 ];
			faces.Add(new BaseCharacterFace(2, 1, 0.125f, faceUvs, Pet_21_Data.ihi, frameTimes, frameIndices));
			rxa = 0.8f;
			rxb = 5f;
			faceUvs = new Vector2[ 4 ];
			Pet_21_Data.ihj.CopyTo(faceUvs, 0);
			frameTimes = new float[ 1 ];
			frameIndices = new int[ 1 ];
			faces.Add(new BaseCharacterFace(3, 2, 1.1f, faceUvs, Pet_21_Data.ihi, frameTimes, frameIndices));
			faceUvs = new Vector2[ 4 ];
			Pet_21_Data.ihj.CopyTo(faceUvs, 0);
			frameTimes = new float[ 1 ];
			frameIndices = new int[ 1 ];
			faces.Add(new BaseCharacterFace(4, 3, 0.3f, faceUvs, Pet_21_Data.ihi, frameTimes, frameIndices));
			// This face holds two four-UV sets, ihl in slots 0 to 3 and ihk in slots 4 to 7,
			// paired with frames at times 0 and 0.33.
			faceUvs = new Vector2[ 8 ];
			Pet_21_Data.ihl.CopyTo(faceUvs, 0);
			Pet_21_Data.ihk.CopyTo(faceUvs, 4);
			frameTimes = new float[] { 0f, 0.33f };
			frameIndices = new int[] { 0, 1 };
			faces.Add(new BaseCharacterFace(Pet_21_Data.ihh, 4, 1.42f, faceUvs, Pet_21_Data.ihi, frameTimes, frameIndices));
			rwz = new CharacterFaceManager(faces, 1, meshCopy);
			rzm(1);
			// This second list, tied to ihm, has faces only for ids 1, 2 and ihh. It can serve
			// Super's kji(ihh), while Attack2 only switches the first manager.
			List<BaseCharacterFace> secondFaces = new List<BaseCharacterFace>();
			faceUvs = new Vector2[ 4 ];
			Pet_21_Data.ihn.CopyTo(faceUvs, 0);
			frameTimes = new float[ 1 ];
			frameIndices = new int[ 1 ];
			secondFaces.Add(new BaseCharacterFace(1, 0, 0.1f, faceUvs, Pet_21_Data.ihm, frameTimes, frameIndices));
			faceUvs = new Vector2[ 4 ];
			Pet_21_Data.ihp.CopyTo(faceUvs, 0);
			frameTimes = new float[ 1 ];
			frameIndices = new int[ 1 ];
			secondFaces.Add(new BaseCharacterFace(2, 1, 0.125f, faceUvs, Pet_21_Data.ihm, frameTimes, frameIndices));
			faceUvs = new Vector2[ 8 ];
			Pet_21_Data.ihp.CopyTo(faceUvs, 0);
			Pet_21_Data.iho.CopyTo(faceUvs, 4);
			frameTimes = new float[] { 0f, 0.33f };
			frameIndices = new int[] { 0, 1 };
			secondFaces.Add(new BaseCharacterFace(Pet_21_Data.ihh, 4, 1.42f, faceUvs, Pet_21_Data.ihm, frameTimes, frameIndices));
			sse = new CharacterFaceManager(secondFaces, 1, meshCopy);
			sse.kji(1);
		}
		
		/// <summary>
		/// Layer 0's state hash is checked against four names. Born writes 1, Fly 21, Attack2 0x66
		/// and Super 0xc9; any other state leaves ryr unchanged.
		/// </summary>
		protected override void __nca6c6588fa01171b20074034()
		{
			AnimatorStateInfo stateInfo = this.ryp.GetCurrentAnimatorStateInfo(0);
			bool isFlying = false;
			if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_21Born"))
			{
				this.ryr = 1;
			}
			else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_21Fly"))
			{
				this.ryr = 21;
				isFlying = true;
			}
			else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_21Attack2"))
			{
				// The face switch and the ryu reset run only when ryq already holds 0x66, the code
				// this branch writes into ryr. Super follows the same pattern with 0xc9.
				if (this.ryq == 0x66)
				{
					rzm(4);
					this.ryu = 0;
				}
				this.ryr = 0x66;
			}
			else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_21Super"))
			{
				if (this.ryq == 0xc9)
				{
					rzv();
					__n67399f7b7b578ddfb367d6e7();
					rzm(Pet_21_Data.ihh);
					sse.kji(Pet_21_Data.ihh);
					rzf = apmd();
				}
				this.ryr = 0xc9;
			}
			// Layer 1 gets full weight only while Fly is current. Every other state, named or not,
			// sets it back to 0 on each call.
			if (isFlying)
			{
				this.ryp.SetLayerWeight(1, 1f);
			}
			else
			{
				this.ryp.SetLayerWeight(1, 0f);
			}
		}
	}
}
