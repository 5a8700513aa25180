using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The winged pet: six blade wings on its back. Its keyframes strike with a claw and a cut at the
	/// enemy it keeps an eye on, send single wings out and back, light and put out the wings' blade
	/// trails and flashes, shoot the wings during its volley (Attack2), and in its super ride with its
	/// owner's chest and dance the wings' arcs around it. The skills' values come from its meta
	/// (Pet_10 reads them by skill kind) and start from the pet's attack.
	/// </summary>
	public class Pet_09 : BasePet
	{
		// No data table of this pet is known: the tuning below is placeholder values.
		private const float STRIKE_RADIUS = 120f; // placeholder value
		private const float STRIKE_STAGGER = 1f; // placeholder value
		private const int WING_COUNT = 6;

		/// <summary>The owner's chest, which the pet rides with in its super.</summary>
		public Transform sgp;
		/// <summary>The wing cut's damage.</summary>
		protected SafeFloat sgq = new SafeFloat(0f);
		/// <summary>The rest of the tuning the pets' tables fill (Pet_10_Data), kept as they give it.</summary>
		protected float sgr;
		protected float sgs;
		protected float sgt;
		protected float sgu;
		/// <summary>The wing shot's damage and its radius.</summary>
		protected SafeFloat sgv = new SafeFloat(0f);
		protected SafeFloat sgw = new SafeFloat(0f);
		protected float sgx;
		protected float sgy;
		/// <summary>The claw's damage, radius and stagger.</summary>
		protected SafeFloat sgz = new SafeFloat(0f);
		protected SafeFloat sha = new SafeFloat(0f);
		protected SafeFloat shb = new SafeFloat(0f);
		protected float shc;
		protected float shd;
		/// <summary>The arc dance's damage and radius, and the wider radius of its second form.</summary>
		protected SafeFloat she = new SafeFloat(0f);
		protected SafeFloat shf = new SafeFloat(0f);
		protected SafeFloat shg = new SafeFloat(0f);
		protected float shh;
		protected SafeFloat shi = new SafeFloat(0f);
		protected float shj;
		protected float shk;
		/// <summary>The side the pet faced as its volley began.</summary>
		protected bool shl;
		/// <summary>The wings by index, 1 to 6.</summary>
		protected Dictionary<int, Pet09WingState> shm;
		/// <summary>Where the pet was as its super began; it comes back there as the super ends.</summary>
		protected Vector3 shn;
		/// <summary>Whether the wings may shoot: only while the volley runs.</summary>
		private bool shootEnabled;
		/// <summary>Whether the pet rides with its owner's chest.</summary>
		private bool ridingOwner;

		public Pet_09(GameObject obj, int curCharId, int petId, int level, int exp, BasicPlayer player) : base(obj, curCharId, petId, level, exp, player)
		{
			__n1f596b857da60f41eaa9e152(obj, curCharId, petId, level, exp, player);
			rzc = new Action(rzr);
		}

		/// <summary>The pet's own setup: its tuning, its skills' starting values and its wings.</summary>
		protected virtual void __n1f596b857da60f41eaa9e152(GameObject obj, int curCharId, int petId, int level, int exp, BasicPlayer player)
		{
			SetDefaultMoveTuning();
			sgq.value = ryl.value;
			sgv.value = ryl.value;
			sgw.value = STRIKE_RADIUS;
			sgz.value = ryl.value;
			sha.value = STRIKE_RADIUS;
			shb.value = STRIKE_STAGGER;
			she.value = ryl.value;
			shf.value = STRIKE_RADIUS;
			shg.value = STRIKE_RADIUS;
			ryg = new Vector3(0, 130, -10);
			shn = __nbd4fc42a21f1f860a1030e6e();
			if (rxh != null)
			{
				sgp = rxh.GetPLHips().Find("Player_01 1/UpBody/Chest");
			}
			rxj.GetComponent<MonoBasePetScripts>().InitState(this);
			shm = new Dictionary<int, Pet09WingState>();
			for (int index = 1; index <= WING_COUNT; index++)
			{
				Pet09WingState wing = new Pet09WingState(index, rxj.Find("PetRoot/Wing0" + index + "_Root/ChiBang"), rxj.Find("PetRoot/Wing0" + index + "_Root"));
				MonoBasePetScripts relay = wing.sfw.GetComponent<MonoBasePetScripts>();
				relay.InitState(this);
				if (relay is MonoPet09Scripts)
				{
					(relay as MonoPet09Scripts).SetWId(index);
				}
				wing.sfy = wing.sfw.GetComponent<Animator>();
				wing.sgd = wing.sfw.Find("BladeTrail").GetComponent<PigeonCoopToolkit.Effects.Trails.Trail>();
				wing.sgd.Emit = false;
				wing.sge = wing.sfw.Find("Root/C/WingBlade");
				wing.sgf = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Pet/Skills/Wings/WingJumpFlash")) as GameObject;
				shm[index] = wing;
			}
		}

		protected override void __nca6c6588fa01171b20074034()
		{
			ReadAnimatorStates(GetType().Name);
			shv(ryr == STATE_ATTACK_2);
		}

		/// <summary>Lets the wings shoot, or stops them.</summary>
		protected void shv(bool enabled)
		{
			shootEnabled = enabled;
		}

		public override void __nc555eab45d08845ae9f10d45()
		{
			base.__nc555eab45d08845ae9f10d45();
			if (ridingOwner && sgp != null)
			{
				rxj.position = sgp.position;
			}
		}

		private Pet09WingState Wing(int fid)
		{
			Pet09WingState wing;
			return shm != null && shm.TryGetValue(fid, out wing) ? wing : null;
		}

		/// <summary>The claw strikes what the pet aims at.</summary>
		public void OnAtk_Claw()
		{
			StrikeAt(AimPoint(), sgz.value, sha.value, shb.value, 0f);
		}

		/// <summary>The wing cut strikes what the pet aims at.</summary>
		public void OnAtk_Hit()
		{
			StrikeAt(AimPoint(), sgq.value, STRIKE_RADIUS, STRIKE_STAGGER, 0f);
		}

		/// <summary>The wing of the given index shoots at what the pet aims at, while the volley runs.</summary>
		public void OnAtk_Fire(int wId)
		{
			if (!shootEnabled || Wing(wId) == null)
			{
				return;
			}
			StrikeAt(AimPoint(), sgv.value, sgw.value, STRIKE_STAGGER, 0f);
		}

		/// <summary>The wing of the given index flies out on its own.</summary>
		public void OnAtk_Hit(int fid)
		{
			Pet09WingState wing = Wing(fid);
			if (wing != null)
			{
				wing.SetActive(true);
			}
		}

		/// <summary>The wing of the given index comes back.</summary>
		public void OnAtk_Claw(int fid)
		{
			Pet09WingState wing = Wing(fid);
			if (wing != null)
			{
				wing.SetActive(false);
			}
		}

		/// <summary>The super begins: the pet rides with its owner's chest.</summary>
		public void OnAtk_SuperActionIn()
		{
			shn = __nbd4fc42a21f1f860a1030e6e();
			ridingOwner = true;
		}

		/// <summary>The super ends: the pet comes back where it began.</summary>
		public void OnAtk_SuperActionOut()
		{
			ridingOwner = false;
			rxj.position = shn;
			rxp = shn;
		}

		/// <summary>Lights or puts out the blade trail of the wing of the given index.</summary>
		public void OnAtk_Fire(int fid, bool on)
		{
			Pet09WingState wing = Wing(fid);
			if (wing != null && wing.sgd != null)
			{
				wing.sgd.Emit = on;
			}
		}

		/// <summary>The arc dance's hit: at the pet, or with all the wings out at each wing's blade with the wider radius.</summary>
		public void OnAtk_Hit(bool allWings)
		{
			if (!allWings)
			{
				StrikeAt(__nbd4fc42a21f1f860a1030e6e(), she.value, shf.value, STRIKE_STAGGER, 0f);
				return;
			}
			foreach (Pet09WingState wing in shm.Values)
			{
				StrikeAt(wing.sge != null ? wing.sge.position : __nbd4fc42a21f1f860a1030e6e(), she.value, shg.value, STRIKE_STAGGER, 0f);
			}
		}

		/// <summary>The flash at the blade of the wing of the given index.</summary>
		public void OnAtk_Bomb(int fid)
		{
			Pet09WingState wing = Wing(fid);
			if (wing != null && wing.sgf != null && wing.sge != null)
			{
				wing.sgf.transform.position = wing.sge.position;
				wing.sgf.particleSystem.Play();
			}
		}

		/// <summary>The super's blast: the arc dance strikes around the owner.</summary>
		public void OnAtk_Bomb()
		{
			Vector3 center = rxh != null ? rxh.__nbd4fc42a21f1f860a1030e6e() : __nbd4fc42a21f1f860a1030e6e();
			StrikeAt(center, she.value, shg.value, STRIKE_STAGGER, 0f);
		}
	}
}
