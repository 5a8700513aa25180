/*
 * A timed fire strip. The constructor lays one fire effect every 140 depth units across the band
 * between the monster and role search limits, gives each a Flasher on its ground mesh and starts a
 * looping sound. _OnUpdate runs a lit/dark cycle: while lit, it repeats the area search every
 * litPeriod seconds. In the last flashColorTime seconds before going dark, EventLight(percentage)
 * shrinks the fires and fades the sound, and when the dark time runs out EventLight() restores
 * them. With darkTime 0 the area stays lit; after EnableFadeOut the current lit phase is the last
 * and the object reports dead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class WideFireArea : BaseDynamicObject, IAttackerV2, IRemovee
	{
		private const int ArrowFireAreaMagicNumber = 536877568;
		private const string ArrowFireEffectPath = "Effect/PureParticle/ArrowFireParticle";
		protected const int bgFireBaseZOffset = 140;
		private bool isDead;
		private float lastDamageTimeElap;
		private float lastLitTimeElap;
		private float darkTimeRemain;
		private bool enableFadeOut;
		private float damage;
		private float litRange;
		private float lightTime;
		private float darkTime;
		private List<GameObject> bgFireList;
		private List<Flasher> litFlasherList;
		protected float litPeriod = 0.5f;
		protected Color flashColor = new Color(1f, 1f, 1f, 0.05f);
		protected float flashColorTime = 1f;
		protected float hitFlashColorTime = 0.1f;
		protected int hitFlashTimes = 1;
		protected AudioSource loopSound;
		protected float loopSoundVolume;
		protected float preSoundVolume;

		public WideFireArea(GameObject baseOwner, int xStart, int z, float damage, float lightDuration, float darkDuration, float litRange)
		{
			int num = MonoBasicLevel.levelManager.RoleSearchLimitZ();
			int num2 = MonoBasicLevel.levelManager.MonsterSearchLimitZ();
			// The area's x centre is half of litRange past xStart, and its depth is midway between
			// the two search limits.
			Init(baseOwner, ArrowFireAreaMagicNumber, (float)xStart + litRange / 2f, (num + num2) / 2, z, true, false);
			// One fire per full 140 units, plus one. With role limit 700 and monster limit 100,
			// 600 / 140 + 1 = 5 fires, at z 100, 240, 380, 520 and 660.
			int z2 = (num - num2) / 140 + 1;
			this.bgFireList = new List<GameObject>();
			this.litFlasherList = new List<Flasher>();
			GameObject original = (AssetBundleManager.GetInstance().CreateExternalAsset("Effect/PureParticle/ArrowFireParticle") as GameObject);
			int tz = num2;
			for (int i = 0; i < z2; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				gameObject.transform.position = new Vector3((float)xStart, (float)tz * LevelConstants.LOGIC_WORLD_HEIGHT_PER_DISTANCE_UNIT, (float)tz);
				gameObject.transform.Find("FireFireParticle").renderer.materials[0].renderQueue = 3100;
				gameObject.transform.Find("FireGround").GetComponentInChildren<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
				this.bgFireList.Add(gameObject);
				Flasher item = new Flasher(gameObject.transform.Find("FireGround").GetComponentInChildren<MeshRenderer>(), flashColor, flashColorTime, hitFlashColorTime, preSoundVolume, 2, null, 0f, true);
				this.litFlasherList.Add(item);
				tz += 140;
			}
			this.damage = damage;
			this.lightTime = lightDuration;
			this.darkTime = darkDuration;
			this.litRange = litRange;
			this.lastDamageTimeElap = 0f;
			this.isDead = false;
			this.enableFadeOut = false;
			// Setting lastLitTimeElap to lightTime starts the area in its lit phase, and
			// lastDamageTimeElap at 0 makes the first search run on the first update.
			this.lastLitTimeElap = lightTime;
			this.darkTimeRemain = 0f;
			loopSound = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().CreateExternalAsset("Audio/Sound/Player/Weapons/ThrowBLoop")) as GameObject).GetComponent<AudioSource>();
			loopSound.loop = true;
			// The loop starts here only if no ally voice is playing. _OnUpdate resumes it only
			// once loopSound.time is nonzero, so a loop that never started stays silent.
			if (!AudioGeneralLogicV2.IsAllyVoicePlaying())
			{
				loopSound.Play();
			}
			loopSound.volume = 1f;
			loopSoundVolume = loopSound.volume;
		}

		protected override void _OnFirstUpdate()
		{
		}

		protected override void _OnUpdate()
		{
			// While paused the sound is paused. It resumes only if it had already played (time not
			// 0) and no ally voice is playing.
			if (MonoBasicLevel.levelManager.IsPaused())
			{
				if (loopSound.isPlaying)
				{
					loopSound.Pause();
				}
			}
			else if (loopSound.time != 0f && !AudioGeneralLogicV2.IsAllyVoicePlaying() && !loopSound.isPlaying)
			{
				loopSound.Play();
			}
			// flag is true for a permanently lit area: darkTime is 0 and no fade-out has been
			// requested.
			bool flag = darkTime == 0f && !enableFadeOut;
			if (lastLitTimeElap > 0f)
			{
				lastLitTimeElap -= Time.deltaTime;
				if (lastLitTimeElap <= 0f)
				{
					// A continuous area restarts the lit timer; otherwise the lit phase ends at 0
					// and the dark countdown begins. With lightTime 3 and darkTime 2, the area is
					// lit for 3 s, dark for 2 s, then lit again.
					lastLitTimeElap = ((!flag) ? 0f : lightTime);
					darkTimeRemain = ((!flag) ? darkTime : 0f);
				}
				// In the last flashColorTime (1 s) of a lit phase, the fraction left scales the
				// fires: 0.25 s left gives scale 0.25 and a quarter of the loop volume.
				if (lastLitTimeElap <= flashColorTime && !flag)
				{
					EventLight(lastLitTimeElap / flashColorTime);
				}
				lastDamageTimeElap -= Time.deltaTime;
				if (lastDamageTimeElap < 0f)
				{
					lastDamageTimeElap = litPeriod;
					int value = MonoBasicLevel.levelManager.RoleSearchLimitZ();
					int num = MonoBasicLevel.levelManager.MonsterSearchLimitZ();
					List<ICollision> list = InteractiveManager.FindSldOrSphTzListInSldRadius(this, (value - num) / 2, litRange, EntityData.kShowAndDrawObserverReservedArgs, new int[] { 1 });
				}
			}
			// The dark phase ends by restoring the lit timer and calling EventLight() on that same
			// frame; while darkTimeRemain is still positive, nothing is redrawn.
			if (darkTimeRemain > 0f)
			{
				darkTimeRemain -= Time.deltaTime;
				if (darkTimeRemain <= 0f)
				{
					darkTimeRemain = 0f;
					lastLitTimeElap = lightTime;
				}
				if (darkTimeRemain == 0f)
				{
					EventLight();
				}
			}
			int i = 0;
			while (i < litFlasherList.Count)
			{
				litFlasherList[i].update();
				i++;
			}
			// After EnableFadeOut the lit phase ends with lastLitTimeElap exactly 0, which marks
			// the area dead on that frame.
			if (enableFadeOut && lastLitTimeElap == 0f)
			{
				isDead = true;
			}
		}

		public override bool _IsDead()
		{
			return isDead;
		}

		public override void OnDrawGizmos()
		{
			base.OnDrawGizmos();
		}

		/// <summary>
		/// Restores the lit look: emission back on, full scale, flashers reset and the loop back at
		/// its stored volume.
		/// </summary>
		public void EventLight()
		{
			for (int i = 0; i < bgFireList.Count; i++)
			{
				bgFireList[i].transform.Find("FireFireParticle").particleEmitter.emit = true;
				bgFireList[i].transform.localScale = Vector3.one;
			}
			int j = 0;
			while (j < litFlasherList.Count)
			{
				litFlasherList[j].Reset();
				j++;
			}
			if (loopSound.isPlaying)
			{
				loopSound.volume = loopSoundVolume;
			}
		}

		public void EventLight(float percentage)
		{
			for (int i = 0; i < bgFireList.Count; i++)
			{
				bgFireList[i].transform.Find("FireFireParticle").particleEmitter.emit = false;
				bgFireList[i].transform.localScale = Vector3.one * percentage;
			}
			for (int j = 0; j < litFlasherList.Count; j++)
			{
				// Starts each flasher only when it is idle, since this runs on every frame of the
				// fade.
				if (!litFlasherList[j].IsPlaying())
				{
					litFlasherList[j].Play(hitFlashTimes);
				}
			}
			if (loopSound.isPlaying)
			{
				loopSound.volume = percentage * loopSoundVolume;
			}
		}

		/// <summary>
		/// Skips fire entries that are already null, then stops and destroys the sound's object
		/// before the base cleanup.
		/// </summary>
		public override void ForceFinalize()
		{
			for (int i = 0; i < bgFireList.Count; i++)
			{
				if (bgFireList[i] != null)
				{
					UnityEngine.Object.Destroy(bgFireList[i]);
				}
			}
			if (loopSound != null)
			{
				loopSound.Stop();
				UnityEngine.Object.Destroy(loopSound.gameObject);
			}
			base.ForceFinalize();
		}

		/// <summary>
		/// Both time-slice extents are litRange truncated to an int.
		/// </summary>
		public override int _GetDefaultTimeSliceZ()
		{
			return (int)litRange;
		}

		public override int _GetDefaultTimeSliceXCenter()
		{
			return (int)litRange;
		}

		public override float _GetHorizontalSlideSpeed()
		{
			return 3.030303f;
		}

		public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target) { return GenerateAttackData(target); }

		public AttackData GenerateAttackData(ICollision target)
		{
			// _GetAttacker returns null, so the attack data carries no attacker; the third
			// argument is true for any target that is not a player.
			return DataLogicV2.LogicIF(new AttackData(_GetAttacker(), damage, !target.IsPlayer(), false, 0f, 0f, AttackData.AttackFeature.ATKFEA_ATK_NUMB, AttackData.AttackType.ATKTPE_STICK, AttackData.AttackSource.ATKSRC_BULLET, AttackData.AttackRange.ATKRGE_THROW, AttackData.AttackMode.ATKMOD_SPCL, AttackData.AttackLevel.ATKLEL_LITE));
		}

		public override IEntity _GetAttacker()
		{
			return null;
		}

		public void EnableFadeOut()
		{
			enableFadeOut = true;
		}

		public void RemoveMe()
		{
			isDead = true;
		}
	}
}
