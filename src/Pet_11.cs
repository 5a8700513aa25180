using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The feather pet: its keyframes shoot a feather at the enemy it keeps an eye on (Feather), a
	/// dark feather whose hit sends a share of its damage back to the owner as an orb of blood that
	/// heals it (DarkFeather), gather the feathers in a blast around the pet (FeatherGather), and
	/// raise a tornado of feathers at the enemy (FeatherTornado). The blood orbs run each frame with it.
	/// </summary>
	public class Pet_11 : BasePet
	{
		/// <summary>How fast a blood orb flies to the owner, in units a second.</summary>
		public static float skh = 600f; // placeholder value

		// No data table of this pet is known: the tuning below is placeholder values.
		private const float FEATHER_RADIUS = 80f; // placeholder value
		private const float GATHER_RADIUS = 200f; // placeholder value
		private const float STORM_RADIUS = 300f; // placeholder value
		private const float STORM_DAMAGE_RATIO = 2f; // placeholder value
		private const float BLOOD_RATIO = 0.2f; // placeholder value
		private const float STAGGER = 1f; // placeholder value

		protected readonly List<PetBloodTransfer> bloodOrbs = new List<PetBloodTransfer>();

		public Pet_11(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner) : base(model, petId, posIndex, isClone, level, owner)
		{
			SetDefaultMoveTuning();
			rzc = new Action(rzr);
			rxj.GetComponent<MonoBasePetScripts>().InitState(this);
		}

		protected override void __nca6c6588fa01171b20074034()
		{
			ReadAnimatorStates(GetType().Name);
		}

		public override void __nc555eab45d08845ae9f10d45()
		{
			base.__nc555eab45d08845ae9f10d45();
			for (int i = 0; i < bloodOrbs.Count; i++)
			{
				bloodOrbs[i].siv();
			}
			bloodOrbs.RemoveAll(delegate(PetBloodTransfer orb) { if (orb.apmp()) { orb.siu(); return true; } return false; });
		}

		public override void __n7a4f21b2c6b9c69afb76b227()
		{
			base.__n7a4f21b2c6b9c69afb76b227();
			foreach (PetBloodTransfer orb in bloodOrbs)
			{
				orb.siu();
			}
			bloodOrbs.Clear();
		}

		/// <summary>A feather at what the pet aims at.</summary>
		public void OnAtk_Fetch()
		{
			StrikeAt(AimPoint(), ryl.value, FEATHER_RADIUS, STAGGER, 0f);
		}

		/// <summary>A dark feather at the enemy the pet keeps an eye on; a share of its damage flies back to the owner as health.</summary>
		public void OnAtk_FetchEx()
		{
			Vector3 target = AimPoint();
			StrikeAt(target, ryl.value, FEATHER_RADIUS, STAGGER, 0f);
			if (__n0d8956e2d0bb1d75564b4539() && rxh != null)
			{
				bloodOrbs.Add(new PetBloodTransfer(ryl.value * BLOOD_RATIO, target, this));
			}
		}

		/// <summary>The feathers gather in a blast around the pet.</summary>
		public void OnAtk_FetchGather()
		{
			StrikeAt(__nbd4fc42a21f1f860a1030e6e(), ryl.value, GATHER_RADIUS, STAGGER, 0f);
		}

		/// <summary>A tornado of feathers at what the pet aims at.</summary>
		public void OnAtk_FetchStorm()
		{
			StrikeAt(AimPoint(), ryl.value * STORM_DAMAGE_RATIO, STORM_RADIUS, STAGGER, 0f);
		}
	}
}
