/*
 * Drives a digging pet. The constructor runs a virtual data hook that loads tuning values and a
 * weighted dig table, then builds reusable spark and mound particle objects. The overridden hooks
 * count down timers, move relative to rxh by distance thresholds, and search for a nearby BaseGood
 * to hold in rxk. They also read the animator's current state into ryr, firing one-shot actions
 * when ryq already matches. The public methods sah, sai and saj pick up the held good, roll the
 * dig table to spawn an item or a small drop list, and run the timed dig effects. Coroutines are
 * started on MonoBasicLevel.levelManager.ahaj, and rxk is the state that the search, pickup and
 * animator paths share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class Pet_01 : BasePet
	{
		public const int saa = 11;
		/// <summary>
		/// Weighted dig table read by apmj; filled by the virtual data hook, which subclasses
		/// replace.
		/// </summary>
		protected List<Pet01DigItemData> sab;
		private GameObject digSpark;
		private GameObject digMound;

		/// <summary>
		/// The virtual data hook is called here after the base constructor, so a subclass override
		/// such as Pet_02's runs in place of Pet_01's.
		/// </summary>
		public Pet_01(GameObject petObject, int arg1, int arg2, int arg3, int arg4, BasicPlayer owner) : base(petObject, arg1, arg2, arg3, arg4, owner)
		{
			__n312933454ca7c806aef843c2(petObject, arg1, arg2, arg3, arg4, owner);
			ryd = ryb = false;
			ryc = false;
			// Installs the parameterless saf, which does the good search, as the rzc action.
			rzc = new Action(saf);
			// One spark instance is created here and reused by every EmitDigSpark call instead of
			// one per emission.
			digSpark = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/PetDigSpark")) as GameObject;
			// Includes inactive children and the root; every one needs a renderer with at least
			// one material, whose first material moves to render queue 3100.
			foreach (Transform target in digSpark.transform.GetComponentsInChildren(typeof(Transform), true))
			{
				if (target)
				{
					target.renderer.materials[0].renderQueue = 3100;
				}
			}
			digMound = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/PetDigMound")) as GameObject;
			foreach (Transform target in digMound.transform.GetComponentsInChildren(typeof(Transform), true))
			{
				if (target)
				{
					target.renderer.materials[0].renderQueue = 3100;
				}
			}
		}

		/// <summary>
		/// Copies Pet_01_Data tuning into the shared fields, builds the dig table and passes this
		/// pet to MonoPet01Scripts.InitState; the object must carry that component.
		/// </summary>
		protected virtual void __n312933454ca7c806aef843c2(GameObject petObject, int arg1, int arg2, int arg3, int arg4, BasicPlayer owner)
		{
			ryj = Pet_01_Data.hpq;
			rxl = Pet_01_Data.hpr;
			rxo = Pet_01_Data.hps;
			rxt = Pet_01_Data.hpt;
			rxu = Pet_01_Data.hpu;
			rxv = Pet_01_Data.hpv;
			rxw = Pet_01_Data.hpw;
			rxx = Pet_01_Data.hpx;
			rxy = Pet_01_Data.hpy;
			rxz = Pet_01_Data.hpz;
			rya = Pet_01_Data.hqa;
			ryg = new Vector3(0f, 40f, -10f);
			// Weights total 265: the -1 entry (160) wins about 60% of rolls, leaving about 40% for
			// the eight item ids.
			sab = new List<Pet01DigItemData>();
			sab.Add(new Pet01DigItemData(-1, 160f));
			sab.Add(new Pet01DigItemData(274727168, 20f));
			sab.Add(new Pet01DigItemData(273680640, 20f));
			sab.Add(new Pet01DigItemData(274727424, 20f));
			sab.Add(new Pet01DigItemData(273679360, 10f));
			sab.Add(new Pet01DigItemData(273680128, 10f));
			sab.Add(new Pet01DigItemData(273679616, 10f));
			sab.Add(new Pet01DigItemData(273678592, 10f));
			sab.Add(new Pet01DigItemData(273680896, 5f));
			rxj.GetComponent<MonoPet01Scripts>().InitState(this);
		}

		protected override void __n9b0d9ea2b13953454052944b()
		{
			// Swaps in a private copy of the skin mesh, so changes made through msg stay on this
			// pet instead of every renderer sharing the original mesh.
			Mesh sharedMesh = ((rxj.Find("Pet_Skin")).renderer as SkinnedMeshRenderer).sharedMesh;
			Mesh msg = UnityEngine.Object.Instantiate(sharedMesh) as Mesh;
			(rxj.Find("Pet_Skin").renderer as SkinnedMeshRenderer).sharedMesh = msg;
			// Fresh UV, delay and repeat arrays are allocated before each entry, so no two face
			// entries share an array.
			List<BaseCharacterFace> characterFaceList = new List<BaseCharacterFace>();
			Vector2[] uvListSrc = new Vector2[4];
			Pet_01_Data.hqe.CopyTo(uvListSrc, 0);
			float[] delayTimeSrc = new float[1];
			int[] repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(1, 0, 0.1f, uvListSrc, Pet_01_Data.hqd, delayTimeSrc, repeatTimeSrc));
			// Eight UVs: hqf in slots 0–3 and hqh in 4–7, with one delay and one repeat value per
			// set.
			uvListSrc = new Vector2[8];
			Pet_01_Data.hqf.CopyTo(uvListSrc, 0);
			Pet_01_Data.hqh.CopyTo(uvListSrc, 4);
			delayTimeSrc = new float[]{0f, 0.1f};
			repeatTimeSrc = new int[]{0, 1};
			characterFaceList.Add(new BaseCharacterFace(2, 1, 0.125f, uvListSrc, Pet_01_Data.hqd, delayTimeSrc, repeatTimeSrc));
			uvListSrc = new Vector2[4];
			Pet_01_Data.hqf.CopyTo(uvListSrc, 0);
			delayTimeSrc = new float[1];
			repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(3, 3, 1.6f, uvListSrc, Pet_01_Data.hqd, delayTimeSrc, repeatTimeSrc));
			rxd = false;
			uvListSrc = new Vector2[4];
			Pet_01_Data.hqg.CopyTo(uvListSrc, 0);
			delayTimeSrc = new float[1];
			repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(4, 2, 3.5f, uvListSrc, Pet_01_Data.hqd, delayTimeSrc, repeatTimeSrc));
			uvListSrc = new Vector2[4];
			Pet_01_Data.hqh.CopyTo(uvListSrc, 0);
			delayTimeSrc = new float[1];
			repeatTimeSrc = new int[1];
			characterFaceList.Add(new BaseCharacterFace(Pet_01_Data.hqb, Pet_01_Data.hqc, 1.6f, uvListSrc, Pet_01_Data.hqd, delayTimeSrc, repeatTimeSrc));
			rwz = new CharacterFaceManager(characterFaceList, 1, msg);
			// Passes 1, the first argument of the first face entry; the other rzm calls in this
			// class pass 3, 4 or hqb, also first arguments of face entries.
			rzm(1);
		}

		protected override void __naa41ac85f24472e7b23a6429()
		{
			base.__naa41ac85f24472e7b23a6429();
			// Adds a non-looping dig sound to ryo under key 11, the same key saj later passes to
			// rzl.
			AudioSource component = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Pets/Pet_Dig")) as GameObject).GetComponent<AudioSource>();
			component.loop = false;
			ryo.Add(11, component);
		}

		/// <summary>
		/// Only the three dig types pass; any other type string at index throws
		/// InvalidStateException.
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
		/// Runs the movement step, discarding its result, then calls apmi with the x distance from
		/// rxj to rxp.
		/// </summary>
		public override void __n453c5964ad7110b8e05e51d3()
		{
			__nba2aef4e8af127c8f0356848();
			apmi(rxp.x - rxj.position.x);
		}

		/// <summary>
		/// Returns true whenever rxh is set, whatever branch runs; rxn is still counted down when
		/// rxh is null.
		/// </summary>
		protected override bool __nba2aef4e8af127c8f0356848()
		{
			rxn -= Time.deltaTime;
			bool flag = false;
			if (rxh != null)
			{
				if (rxn <= 0f)
				{
					rxn = rxo;
					rzp();
				}
				else
				{
					// Distance in the x-z plane only; y is ignored.
					float num = rxp.x - rxj.position.x;
					float num2 = rxp.z - rxj.position.z;
					float num3 = Mathf.Sqrt(num * num + num2 * num2);
					// Within 3 units: 60% (value above 0.4) restart the timer and call rzp, 30%
					// (0.1 to 0.4) call rzk(11), 10% call rzk(12); e.g. 0.25 gives rzk(11).
					if (num3 < 3f)
					{
						float num4 = UnityEngine.Random.value;
						if (num4 > 0.4f)
						{
							rxn = rxo;
							rzp();
						}
						else if (num4 > 0.1f)
						{
							rzk(11);
						}
						else
						{
							rzk(12);
						}
					}
				}
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// True only when rxk is a BaseGood with a live object, __ne7cf46a078fed4fafd0b5e3a true
		/// and __nab897fbdedfa502b2d839b6a false; the other validity checks in this class omit the
		/// GetObj test.
		/// </summary>
		public override bool __n0d8956e2d0bb1d75564b4539()
		{
			BaseGood good = rxk as BaseGood;
			bool i;
			if (good != null && good.GetObj() != null && good.__ne7cf46a078fed4fafd0b5e3a())
			{
				i = !good.__nab897fbdedfa502b2d839b6a();
			}
			else
			{
				i = false;
			}
			return i;
		}

		/// <summary>
		/// When the held good fails the checks, rxm is counted down; at zero it resets from rxl and
		/// the search runs around rxh's position with 270860288.
		/// </summary>
		protected void saf()
		{
			BaseGood ingredient = rxk as BaseGood;
			// Until the timer expires, a failing held good stays in ingredient (a non-BaseGood rxk
			// becomes null), so rxk keeps it and rzm(4) still fires.
			if (ingredient == null || !ingredient.__ne7cf46a078fed4fafd0b5e3a() || ingredient.__nab897fbdedfa502b2d839b6a())
			{
				rxm -= Time.deltaTime;
				if (rxm <= 0f)
				{
					rxm = rxl;
					ingredient = MonoBasicLevel.levelManager.arnq().SearchNearestBossGood(rxh.__nbd4fc42a21f1f860a1030e6e(), 270860288);
				}
			}
			// The range test reads rxk, not ingredient, so it runs only when the previously held
			// good is still valid; a good just found by the search is not range checked on this
			// call.
			if (__n0d8956e2d0bb1d75564b4539())
			{
				Vector3 vector = rxh.__nbd4fc42a21f1f860a1030e6e();
				float num = vector.x - ingredient.__nbd4fc42a21f1f860a1030e6e().x;
				float num2 = vector.z - ingredient.__nbd4fc42a21f1f860a1030e6e().z;
				float num3 = Mathf.Sqrt(num * num + num2 * num2);
				if (num3 > __n17564af7f02d007fde572f14())
				{
					ingredient = null;
				}
			}
			rxk = ingredient;
			if (ingredient != null)
			{
				rzm(4);
			}
		}

		/// <summary>
		/// Nonzero ryu with hoa set on its ryv entry takes rxq directly; otherwise the 3D distance
		/// to rxh chooses between the far and near cases below.
		/// </summary>
		protected override void __n44602a999abbebedf7de0ae1()
		{
			if (ryu != 0 && ryv[ryu].hoa)
			{
				rxq = __n3c5f62aba990d251fa6309ec();
				ryd = false;
			}
			else
			{
				ryd = ryb;
				float num = Vector3.Distance(rxh.__nbd4fc42a21f1f860a1030e6e(), __nbd4fc42a21f1f860a1030e6e());
				if (num > __n0b4c14f59eb1ee3364b19cd8())
				{
					// Beyond the first threshold: own position becomes the new rxp and rxq is
					// reset.
					__n3c71c1a61228bd976f7a3e0f();
					rxp = __nbd4fc42a21f1f860a1030e6e();
					rxq = __nfb8da7eb5b1b399e7321179d();
				}
				else
				{
					if (num > __n29fc79494a0048a5dce25209())
					{
						rxr = __n3c5f62aba990d251fa6309ec();
					}
					else
					{
						rxr = __nfb8da7eb5b1b399e7321179d();
					}
					// Eases rxq toward rxr: at 60 fps the factor is about 0.0167 × 0.2 ≈ 0.0033
					// per frame.
					rxq = Mathf.Lerp(rxq, rxr, Time.deltaTime * 0.2f);
				}
			}
		}

		public override int __n2b4c342f5433ebe591a1da77()
		{
			return 3;
		}

		/// <summary>
		/// Spawns a money particle at own position plus PlayerData.ime, parented to rxj so it moves
		/// with the pet; aoqb gets 10 or -10 by __n1f18d650d205d71d934c3646.
		/// </summary>
		public void sag()
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/MoneyPlayerParticle")) as GameObject;
			gameObject.transform.position = __nbd4fc42a21f1f860a1030e6e() + PlayerData.ime;
			gameObject.renderer.materials[0].renderQueue = 3100;
			gameObject.transform.parent = rxj;
			TransformExtension.aoqb(gameObject.transform, (__n1f18d650d205d71d934c3646() ? 10 : -10));
		}

		/// <summary>
		/// Polls animator layer 0 into ryr: Born 1, Run 21, Dig1 101, Dig2 102, Super 201, Idle1
		/// 11, Idle2 12; unmatched states leave ryr unchanged. Actions fire only when ryq already
		/// holds the matched code.
		/// </summary>
		protected override void __nca6c6588fa01171b20074034()
		{
			AnimatorStateInfo current = ryp.GetCurrentAnimatorStateInfo(0);
			if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Born"))
			{
				ryr = 1;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Run"))
			{
				ryr = 21;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Run1Dig1") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Dig1"))
			{
				if (ryq == 101)
				{
					rzm(3);
					ryu = 0;
				}
				ryr = 101;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Run1Dig2") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Dig2"))
			{
				if (ryq == 102)
				{
					BaseGood good = rxk as BaseGood;
					// Same validity test as sah; a good that has gone invalid sends
					// rzm(Pet_01_Data.hqb) instead of rzm(3).
					if (good != null && good.__ne7cf46a078fed4fafd0b5e3a() && !good.__nab897fbdedfa502b2d839b6a())
					{
						rzm(3);
					}
					else
					{
						rzm(Pet_01_Data.hqb);
					}
					ryu = 0;
				}
				ryr = 102;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Run2Super") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Super"))
			{
				if (ryq == 201)
				{
					rzv();
					__n67399f7b7b578ddfb367d6e7();
					rzf = apmd();
				}
				ryr = 201;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Run2Idle1") || current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Idle1"))
			{
				ryr = 11;
			}
			else if (current.nameHash == Animator.StringToHash("BaseLayer.Pet_01Idle2"))
			{
				ryr = 12;
			}
		}

		protected override void __nf700d2c90e33a34b079f7004()
		{
		}

		/// <summary>
		/// Runs __n49958ca2e72a5dc877c0fa9f, then the distance logic, then
		/// __n6273ce2923ece709dc889c21; the next two overrides run only the first.
		/// </summary>
		protected override void __n27e585329a694b76ebd58676()
		{
			__n49958ca2e72a5dc877c0fa9f();
			__n44602a999abbebedf7de0ae1();
			__n6273ce2923ece709dc889c21();
		}

		protected override void __n47f844a39ac23142445523cb()
		{
			__n49958ca2e72a5dc877c0fa9f();
		}

		protected override void __na8e774a529ecac8cd402f402()
		{
			__n49958ca2e72a5dc877c0fa9f();
		}

		protected override void __n83cc0c779806c41457a9e876()
		{
		}

		protected override void __n2e02f7288d8ba05c1d03e7f5()
		{
		}

		protected override void __n9385514d971afeefb74d9e1a()
		{
		}

		protected override void __n67399f7b7b578ddfb367d6e7()
		{
			rzm(4);
		}

		/// <summary>
		/// Roll is Random.value times the weight sum; the index counts cumulative weights strictly
		/// below it. E.g. 0.7 gives 185.5, above 160 and 180 but not 200, so index 2. A value of 1
		/// gives 265, not above the final 265, so the index stays in range; the table needs at
		/// least one entry.
		/// </summary>
		protected int apmj()
		{
			float f = UnityEngine.Random.value;
			float num = 0f;
			float num2 = 0f;
			int num3 = 0;
			foreach (Pet01DigItemData current in sab)
			{
				float rzz = current.rzz;
				num2 += rzz;
			}
			num = f * num2;
			float num4 = 0f;
			foreach (Pet01DigItemData current2 in sab)
			{
				num4 += current2.rzz;
				if (num > num4)
				{
					num3++;
				}
			}
			return sab[num3].rzy;
		}

		/// <summary>
		/// Hands a still-valid held good to rxh, plays the money particle, calls rxh.ubj and clears
		/// rxk so the same good is not handed over twice.
		/// </summary>
		public void sah()
		{
			BaseGood baseGood = rxk as BaseGood;
			if (baseGood != null && (baseGood.__ne7cf46a078fed4fafd0b5e3a() && !baseGood.__nab897fbdedfa502b2d839b6a()))
			{
				baseGood.OnPickedUp(rxh);
				sag();
				rxh.ubj();
				rxk = null;
			}
		}

		/// <summary>
		/// Rolls the dig table for a point 100 units off on x (-100 when
		/// __n1f18d650d205d71d934c3646 is true), spawns the result there, then shows the marker at
		/// that point.
		/// </summary>
		public void sai()
		{
			rzm(3);
			Vector3 vector = __nbd4fc42a21f1f860a1030e6e();
			float x = vector.x;
			int num;
			if (__n1f18d650d205d71d934c3646())
			{
				num = -100;
			}
			else
			{
				num = 100;
			}
			vector.x = x + num;
			int spawnId = apmj();
			// A -1 roll, or rzk() false, drops a list: 50% empty, 25% one or two of 270598400
			// (Range(1, 3) excludes 3), 25% one 270795008; an empty list still goes to ahiq.
			if (spawnId == -1 || !rzk())
			{
				List<int> list = new List<int>();
				if (UnityEngine.Random.value > 0.5f)
				{
					if (UnityEngine.Random.value > 0.5f)
					{
						int num2 = UnityEngine.Random.Range(1, 3);
						for (int i = 0; i < num2; i++)
						{
							list.Add(270598400);
						}
					}
					else
					{
						list.Add(270795008);
					}
				}
				int num3 = MonoBasicLevel.levelManager.arnq().ahiq(vector, list, false);
			}
			else
			{
				// Item id spawns at the x and z truncated to int.
				MonoBasicLevel.levelManager.arnq().ahis(spawnId, (int)vector.x, (int)vector.z, false, true);
			}
			Coroutine coroutine = MonoBasicLevel.levelManager.ahaj.StartCoroutine(saf(vector));
		}

		/// <summary>
		/// Starts the dig effect coroutine and calls rzl with 11, the key the dig sound was stored
		/// under.
		/// </summary>
		public void saj()
		{
			MonoBasicLevel.levelManager.ahaj.StartCoroutine(apmk());
			rzl(11, 0f);
		}

		/// <summary>
		/// Emits the mound once, then a spark on the first frame and every 0.2 s after. The 1.8 s
		/// only counts while arpa() is false, yet sparkDelay counts regardless, so sparks continue
		/// meanwhile; uninterrupted that is about nine sparks.
		/// </summary>
		public IEnumerator apmk()
		{
			EmitDigMound();
			float elapsed = 0f;
			float sparkDelay = 0f;
			while (elapsed < 1.8f)
			{
				if (!MonoBasicLevel.levelManager.arpa())
				{
					elapsed += Time.deltaTime;
				}
				if (sparkDelay > 0f)
				{
					sparkDelay -= Time.deltaTime;
				}
				else
				{
					EmitDigSpark();
					sparkDelay = 0.2f;
				}
				yield return null;
			}
		}

		/// <summary>
		/// Turns the reused spark object by facing, restarts it with one particle, then moves it 40
		/// units along x in the facing direction and 5 lower in z.
		/// </summary>
		private void EmitDigSpark()
		{
			if (digSpark != null)
			{
				TransformExtension.aoqs(digSpark.transform, (!__n1f18d650d205d71d934c3646() ? 90 : -90));
				digSpark.transform.particleSystem.Play();
				digSpark.transform.particleSystem.Emit(1);
				digSpark.transform.position = __nbd4fc42a21f1f860a1030e6e();
				TransformExtension.aopq(digSpark.transform, __nbd4fc42a21f1f860a1030e6e().x + (!__n1f18d650d205d71d934c3646() ? 40f : -40f));
				TransformExtension.aops(digSpark.transform, __nbd4fc42a21f1f860a1030e6e().z - 5f);
			}
		}

		/// <summary>
		/// Same steps as EmitDigSpark, with offsets of 90 on x, +10 on y and +5 on z.
		/// </summary>
		private void EmitDigMound()
		{
			if (digMound != null)
			{
				TransformExtension.aoqs(digMound.transform, (!__n1f18d650d205d71d934c3646() ? 90 : -90));
				digMound.transform.particleSystem.Play();
				digMound.transform.particleSystem.Emit(1);
				digMound.transform.position = __nbd4fc42a21f1f860a1030e6e();
				TransformExtension.aopq(digMound.transform, __nbd4fc42a21f1f860a1030e6e().x + (!__n1f18d650d205d71d934c3646() ? 90f : -90f));
				TransformExtension.aopr(digMound.transform, __nbd4fc42a21f1f860a1030e6e().y + 10f);
				TransformExtension.aops(digMound.transform, __nbd4fc42a21f1f860a1030e6e().z + 5f);
			}
		}

		/// <summary>
		/// Marker sits at +10 x and +40 y from position, stops emitting after 1.2 s and is
		/// destroyed 1 s later so particles already emitted are not cut off.
		/// </summary>
		public IEnumerator saf(Vector3 position)
		{
			GameObject marker = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/TutorialMoveStickParticle")) as GameObject;
			marker.transform.position = position;
			TransformExtension.aopq(marker.transform, marker.transform.position.x + 10f);
			TransformExtension.aopr(marker.transform, marker.transform.position.y + 40f);
			marker.renderer.materials[0].renderQueue = 3100;
			marker.layer = LayerMask.NameToLayer("Default");
			yield return new WaitForSeconds(1.2f);
			marker.particleEmitter.emit = false;
			yield return new WaitForSeconds(1f);
			UnityEngine.Object.Destroy(marker);
		}
	}
}
