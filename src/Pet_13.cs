using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The clock pet: its keyframes bite the enemy it keeps an eye on (Bite), sweep the minute hand
	/// around itself (Min), and stop time for the enemies around its owner, who halt for a while
	/// (TimeStop).
	/// </summary>
	public class Pet_13 : BasePet, IHalter
	{
		// No data table of this pet is known: the tuning below is placeholder values.
		private const float BITE_RADIUS = 80f; // placeholder value
		private const float SWEEP_RADIUS = 200f; // placeholder value
		private const float TIME_STOP_RADIUS = 600f; // placeholder value
		private const float TIME_STOP_CHANCE = 1f; // placeholder value
		private const float TIME_STOP_DURATION = 3f; // placeholder value
		private const float STAGGER = 1f; // placeholder value
		/// <summary>The interaction kind of a halt.</summary>
		private const int HALT = 8;

		public Pet_13(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner) : base(model, petId, posIndex, isClone, level, owner)
		{
			SetDefaultMoveTuning();
			rzc = new Action(rzr);
			rxj.GetComponent<MonoBasePetScripts>().InitState(this);
		}

		protected override void __nca6c6588fa01171b20074034()
		{
			ReadAnimatorStates(GetType().Name);
		}

		/// <summary>Bites what the pet aims at.</summary>
		public void OnAtk_attack_01()
		{
			StrikeAt(AimPoint(), ryl.value, BITE_RADIUS, STAGGER, 0f);
		}

		/// <summary>The minute hand sweeps around the pet.</summary>
		public void OnAtk_attack_02()
		{
			StrikeAt(__nbd4fc42a21f1f860a1030e6e(), ryl.value, SWEEP_RADIUS, STAGGER, 0f);
		}

		/// <summary>Time stops for the enemies around the owner: each that the halt takes on stands still for a while.</summary>
		public void OnAtk_attack_03()
		{
			Vector3 center = rxh != null ? rxh.__nbd4fc42a21f1f860a1030e6e() : __nbd4fc42a21f1f860a1030e6e();
			foreach (ICollision enemy in EnemiesAround(center, TIME_STOP_RADIUS))
			{
				InteractiveManager.apis(this, enemy, new int[] { HALT });
			}
		}

		/// <summary>The chance that a halt takes on.</summary>
		public float __ned84881810218c8698a054fd()
		{
			return TIME_STOP_CHANCE;
		}

		/// <summary>How long a halt lasts.</summary>
		public float __nbe6554d953b60391e44550af()
		{
			return TIME_STOP_DURATION;
		}

		/// <summary>Rolls the halt: it takes on when a roll falls within the chance less the target's resistance.</summary>
		public bool __nd388221116240aed3ee378a5(float offset)
		{
			return UnityEngine.Random.value <= __ned84881810218c8698a054fd() - offset;
		}
	}
}
