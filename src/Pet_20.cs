using System;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The night pet: its super lets night fall (StayNightBegin), throws serpents at the enemy it
	/// keeps an eye on while the night lasts (ThrowSerpent), and lifts the night (StayNightEnd). It
	/// has a second set of faces (sse) beside its own, run with them.
	/// </summary>
	public class Pet_20 : BasePet
	{
		// No data table of this pet is known: its own tuning below is placeholder values.
		private const float SERPENT_DAMAGE_RATIO = 1f; // placeholder value
		private const float SERPENT_RADIUS = 150f; // placeholder value
		private const float SERPENT_STAGGER = 1f; // placeholder value
		/// <summary>The faces: the default one, and the one shown while the night lasts.</summary>
		private const int FACE_DEFAULT = 1;
		private const int FACE_NIGHT = 4;

		/// <summary>The serpent's damage (a share of the pet's attack), its radius, its stagger and its critical chance.</summary>
		protected SafeFloat srk = new SafeFloat(SERPENT_DAMAGE_RATIO);
		protected SafeFloat srm = new SafeFloat(SERPENT_RADIUS);
		protected SafeFloat srn = new SafeFloat(SERPENT_STAGGER);
		protected SafeFloat sro = new SafeFloat(0f);
		/// <summary>The rest of the tuning the pets' tables fill (Pet_21_Data), kept as they give it.</summary>
		protected SafeFloat srp = new SafeFloat(0f);
		protected SafeFloat srq = new SafeFloat(0f);
		protected SafeFloat srv = new SafeFloat(0f);
		protected SafeFloat srw = new SafeFloat(0f);
		protected SafeFloat srx = new SafeFloat(0f);
		protected SafeFloat sry = new SafeFloat(0f);
		protected SafeFloat srz = new SafeFloat(0f);
		/// <summary>The second set of faces.</summary>
		protected CharacterFaceManager sse;
		/// <summary>Whether the night lasts.</summary>
		private bool night;

		public Pet_20(GameObject go, int entityId, int posIndex, int isClone, int hp, BasicPlayer player) : base(go, entityId, posIndex, isClone, hp, player)
		{
			__neacf92248fb326c695e12781(go, entityId, posIndex, isClone, hp, player);
			rzc = new Action(rzr);
		}

		/// <summary>The pet's own setup: its tuning and its keyframe relay.</summary>
		protected virtual void __neacf92248fb326c695e12781(GameObject go, int entityId, int posIndex, int isClone, int hp, BasicPlayer player)
		{
			SetDefaultMoveTuning();
			rxj.GetComponent<MonoBasePetScripts>().InitState(this);
		}

		protected override void __nca6c6588fa01171b20074034()
		{
			ReadAnimatorStates(GetType().Name);
		}

		public override void __nc555eab45d08845ae9f10d45()
		{
			base.__nc555eab45d08845ae9f10d45();
			if (sse != null)
			{
				sse.__nbd4fc42a21f1f860a1030e6e();
			}
		}

		/// <summary>Night falls: the pet shows its night face and may throw serpents.</summary>
		public void On_SuperAttack_Start()
		{
			night = true;
			rzm(FACE_NIGHT);
		}

		/// <summary>While the night lasts, a serpent strikes what the pet aims at.</summary>
		public void On_SuperAttack_Throw()
		{
			if (!night)
			{
				return;
			}
			StrikeAt(AimPoint(), ryl.value * srk.value, srm.value, srn.value, sro.value);
		}

		/// <summary>The night lifts: the pet's face comes back.</summary>
		public void On_SuperAttack_End()
		{
			night = false;
			rzm(FACE_DEFAULT);
		}
	}
}
