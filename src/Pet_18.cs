using System;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The fighter pet: its keyframes strike the enemy it keeps an eye on and follow up with a combo,
	/// jump back beside its owner, and in its super strike harder and send a wave around itself. An
	/// action's end frees the pet for the next; its face shows whether its super is ready.
	/// </summary>
	public class Pet_18 : BasePet
	{
		// No data table of this pet is known: the tuning below is placeholder values.
		private const float STRIKE_RADIUS = 100f; // placeholder value
		private const float COMBO_DAMAGE_RATIO = 0.5f; // placeholder value
		private const float SUPER_DAMAGE_RATIO = 3f; // placeholder value
		private const float SUPER_RADIUS = 150f; // placeholder value
		private const float WAVE_RADIUS = 400f; // placeholder value
		private const float STAGGER = 1f; // placeholder value
		/// <summary>The faces: the default one, and the one shown while the super is ready.</summary>
		private const int FACE_DEFAULT = 1;
		private const int FACE_READY = 4;
		/// <summary>The sound keys of the wave and of the super's end.</summary>
		private const int SOUND_WAVE = 11;
		private const int SOUND_SUPER_END = 12;

		public Pet_18(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner) : base(model, petId, posIndex, isClone, level, owner)
		{
			SetDefaultMoveTuning();
			rzc = new Action(rzr);
			rxj.GetComponent<MonoBasePetScripts>().InitState(this);
		}

		protected override void __nca6c6588fa01171b20074034()
		{
			ReadAnimatorStates(GetType().Name);
		}

		protected override void __naa41ac85f24472e7b23a6429()
		{
			base.__naa41ac85f24472e7b23a6429();
			ryo.Add(SOUND_WAVE, LoadSound("Audio/Sound/Pets/" + GetType().Name + "Wave"));
			ryo.Add(SOUND_SUPER_END, LoadSound("Audio/Sound/Pets/" + GetType().Name + "SuperEnd"));
		}

		private static AudioSource LoadSound(string path)
		{
			AudioSource sound = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(path)) as GameObject).GetComponent<AudioSource>();
			sound.loop = false;
			return sound;
		}

		/// <summary>Strikes what the pet aims at.</summary>
		public void OnAtk_Normal_Strike()
		{
			StrikeAt(AimPoint(), ryl.value, STRIKE_RADIUS, STAGGER, 0f);
		}

		/// <summary>Jumps back beside the owner.</summary>
		public void OnAtk_Normal_BackJump()
		{
			__n3c71c1a61228bd976f7a3e0f();
			rxp = rxj.position;
		}

		/// <summary>The super's strike at what the pet aims at.</summary>
		public void OnAtk_Super_Strike()
		{
			StrikeAt(AimPoint(), ryl.value * SUPER_DAMAGE_RATIO, SUPER_RADIUS, STAGGER, 0f);
		}

		/// <summary>The super's wave around the pet.</summary>
		public void OnAtk_Super_Effect()
		{
			StrikeAt(__nbd4fc42a21f1f860a1030e6e(), ryl.value, WAVE_RADIUS, STAGGER, 0f);
		}

		/// <summary>The action ends: the pet is free for the next one.</summary>
		public void EndActionBase()
		{
			rzv();
		}

		/// <summary>The face shows whether the super is ready.</summary>
		public void OnAtk_CheckSkill()
		{
			rzm(canUsePetSkill() ? FACE_READY : FACE_DEFAULT);
		}

		/// <summary>The follow-up strike at what the pet aims at.</summary>
		public void OnAtk_Combo()
		{
			StrikeAt(AimPoint(), ryl.value * COMBO_DAMAGE_RATIO, STRIKE_RADIUS, STAGGER, 0f);
		}

		public void Sound_Wave()
		{
			rzl(SOUND_WAVE, 0f);
		}

		public void Sound_Super_End()
		{
			rzl(SOUND_SUPER_END, 0f);
		}
	}
}
