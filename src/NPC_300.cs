/*
 * A boss that attacks with claw, fire, laser and spear and turns hits into a shield flash while
 * shielded. The constructor fills shared static attack stats from NPC_300_Data for an id taken
 * from the level manager, loads its sounds into oax, and builds the AI plus one action object per
 * attack. Each starter (okr, oks, okt, oku) sets an animator State, arms its action and plays a
 * sound; the action objects later call back into okr(target), okv, okw/okx and oky/okz to spawn
 * bullets, particles and hit checks. A per-frame animator check moves State along and loops part
 * of the laser animation by recording and replaying it.
 */
using System.Collections.Generic;

using UnityEngine;

namespace QuavaVan
{
	public class NPC_300 : BaseBoss, IChaoser
	{
		/// <summary>
		/// Upper bound in seconds of the idle-sound delay; idleSoundTimer is reset to Random.value
		/// times this, so somewhere from 0 to 5 s.
		/// </summary>
		protected const float IdleSoundInterval = 5f;

		protected const string ShieldEffectAnimationName = "ShieldEffectAni";

		/// <summary>
		/// The literal sound numbers 4 to 10 passed in okr, oks, okv, okt, oku, oky and
		/// ShowShieldEffect follow the same order as the seven clips appended in LoadSounds.
		/// </summary>
		protected const int SoundClaw = 4;

		protected const int SoundFireBegin = 5;

		protected const int SoundFire = 6;

		protected const int SoundLaser = 7;

		protected const int SoundSpearBegin = 8;

		protected const int SoundSpear = 9;

		protected const int SoundShieldHit = 10;

		/// <summary>
		/// Counts down only while the base layer is in the Run state; see the per-frame method.
		/// </summary>
		protected float idleSoundTimer = 0f;

		private BossLaserEffectParticle laserParticle;

		protected NPC_300_ClawAction clawAction;

		protected NPC_300_FireAction fireAction;

		protected NPC_300_LaserAction laserAction;

		protected NPC_300_SpearAction spearAction;

		/// <summary>
		/// These stats are static, so every NPC_300 shares them, and each constructor overwrites
		/// them with the values for its own id.
		/// </summary>
		protected static float clawAttack = 0f;

		protected static float clawPoint = 0f;

		protected static float fireAttack = 0f;

		protected static float fireBulletSpeed = 0f;

		protected static float firePoint = 0f;

		protected static float laserAttack = 0f;

		protected static float laserWidth = 0f;

		protected static float laserLength = 0f;

		protected static float laserPoint = 0f;

		protected static float spearAttack = 0f;

		protected static float spearWidth = 0f;

		protected static float spearLength = 0f;

		protected static float spearExtraLength = 0f;

		protected static float spearPoint = 0f;

		protected static float chaosTime = 0f;

		protected GameObject shieldEffect;

		/// <summary>
		/// okt sets this to 1 and laser playback stops once it reaches 7, so the recorded window
		/// wraps around at most six times per laser.
		/// </summary>
		protected int laserLoopCount = 0;

		/// <summary>
		/// Instantiated once by the first boss to set up; every later GunFirer is given the same
		/// object.
		/// </summary>
		protected static GameObject gunEffectPrefab;

		protected GunFirer gunFirer;

		/// <summary>
		/// True between the moment laser replay starts and the moment it stops, so StartPlayback
		/// runs only once per laser.
		/// </summary>
		protected bool laserPlaybackActive = false;

		/// <summary>
		/// Passed to the camera shake in okw; the laser state passes zeros for both when odp
		/// reaches 2.
		/// </summary>
		protected float laserShakeTime = 4.2f;

		protected float laserShakeRange = 8f;

		public NPC_300(GameObject npcObject, int valueA, int valueB, bool skipBorn, int valueC, List<int> listA, List<int> listB, List<int> listC, List<int> listD, List<int> listE, bool flagA, bool flagB, int valueD) : base()
		{
			// The id selects the NPC_300_Data values read below and is also passed on to oir.
			int id = MonoBasicLevel.levelManager.aroz();
			this.oba = 60;
			this.obb = NPC_300_Data.apee(id);
			this.obc = 100;
			this.obm = NPC_300_Data.dtw(id);
			this.obf = 120f;
			this.obg = 1f;
			this.obh = 866f;
			this.oiq = 5;
			NPC_300.clawAttack = NPC_300_Data.dtx(id);
			NPC_300.clawPoint = 300f;
			NPC_300.fireAttack = NPC_300_Data.dty(id);
			NPC_300.fireBulletSpeed = 17f;
			NPC_300.firePoint = 50f;
			NPC_300.laserAttack = NPC_300_Data.dtz(id);
			NPC_300.laserWidth = 75f;
			NPC_300.laserLength = 1000f;
			NPC_300.laserPoint = 150f;
			NPC_300.spearAttack = NPC_300_Data.dua(id);
			NPC_300.spearWidth = 150f;
			NPC_300.spearLength = 500f;
			NPC_300.spearExtraLength = 100f;
			NPC_300.spearPoint = 100f;
			NPC_300.chaosTime = 2f;
			// LoadSounds indexes oax[0] and oax[1], so oax needs at least two entries by the time
			// it runs.
			this.oir(npcObject, 806362368, valueA, valueB, valueC, listA, listB, listC, listD, listE, flagA, flagB, valueD, id);
			this.LoadSounds();
			// oii is set before the setup call below because the born path reads oii[0] as the
			// starting odq.
			this.oii = new float[]
			{
				0.9f,
				0f,
				3.4f
			};
			this.__naf6e7a8f6997348343d9e0e7(skipBorn);
			// Parented to oar so it follows the boss, and scaled to zero so it stays hidden until
			// ShowShieldEffect scales it to one.
			this.shieldEffect = (Object.Instantiate(AssetBundleManager.abl().apbh("Effect/Particle/ShieldEffect")) as GameObject);
			this.shieldEffect.transform.position = this.oar.position;
			this.shieldEffect.transform.parent = this.oar;
			this.shieldEffect.transform.localScale = Vector3.zero;
			this.shieldEffect.transform.localPosition += new Vector3(0f, 0f, 1f);
			this.laserParticle = null;
		}

		/// <summary>
		/// Replaces the clips at oax[1] and oax[0] with this boss's born and death sounds,
		/// destroying the old objects, then appends seven more; each is set to play once.
		/// </summary>
		protected void LoadSounds()
		{
			AudioSource component = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300Born"))).GetComponent<AudioSource>();
			component.loop = false;
			Object.Destroy(this.oax[1].gameObject);
			this.oax[1] = component;
			AudioSource component2 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/FlyNPCDie"))).GetComponent<AudioSource>();
			component2.loop = false;
			Object.Destroy(this.oax[0].gameObject);
			this.oax[0] = component2;
			AudioSource component3 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300NearAttack"))).GetComponent<AudioSource>();
			component3.loop = false;
			this.oax.Add(component3);
			AudioSource audioSource = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300FireAttackBegin"))).GetComponent<AudioSource>();
			audioSource.loop = false;
			this.oax.Add(audioSource);
			AudioSource component4 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/RPGFire"))).GetComponent<AudioSource>();
			component4.loop = false;
			this.oax.Add(component4);
			AudioSource component5 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300LaserAttack"))).GetComponent<AudioSource>();
			component5.loop = false;
			this.oax.Add(component5);
			AudioSource component6 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300SpearAttackBegin"))).GetComponent<AudioSource>();
			component6.loop = false;
			this.oax.Add(component6);
			AudioSource component7 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300SpearAttack"))).GetComponent<AudioSource>();
			component7.loop = false;
			this.oax.Add(component7);
			AudioSource component8 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300ShieldBeHit"))).GetComponent<AudioSource>();
			component8.loop = false;
			this.oax.Add(component8);
		}

		/// <summary>
		/// Clears four timers, then either plays the born sequence (odp 0, odq from oii[0], sound
		/// 1) or, with skipBorn, jumps straight to animator State 1 and odp 1. After that it builds
		/// the AI, the four action objects and the shared gun effect.
		/// </summary>
		protected override void __naf6e7a8f6997348343d9e0e7(bool skipBorn)
		{
			this.odt = 0f;
			this.odu = 0f;
			this.odr = 0f;
			this.ods = 0f;
			if (!skipBorn)
			{
				this.odp = 0;
				this.odq = this.oii[0];
				this.__n1b47e3acf9cd496936430df4();
				this.__n8f6314042f2a1bd8faa382a8(1, false);
			}
			else
			{
				this.oih.SetInteger("State", 1);
				this.odp = 1;
			}
			// A random start offset, so the first idle sound comes somewhere in the first 0 to 5 s
			// of Run.
			this.idleSoundTimer = Random.value * NPC_300.IdleSoundInterval;
			this.oij = new NPC_300_AI(this);
			this.clawAction = new NPC_300_ClawAction(this);
			this.fireAction = new NPC_300_FireAction(this);
			this.laserAction = new NPC_300_LaserAction(this);
			this.spearAction = new NPC_300_SpearAction(this);
			if (NPC_300.gunEffectPrefab == null)
			{
				NPC_300.gunEffectPrefab = (Object.Instantiate(AssetBundleManager.abl().apbh("Effect/GunFire/GunEffect_04")) as GameObject);
			}
			this.gunFirer = new GunFirer(2, NPC_300.gunEffectPrefab, 0, this);
		}

		/// <summary>
		/// Runs every frame and branches on the current base-layer state, then checks the claw
		/// layer separately and updates the gun firer.
		/// </summary>
		protected override void __n3380453357702bf7b8146128()
		{
			AnimatorStateInfo currentAnimatorStateInfo = this.oih.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_300Run"))
			{
				this.oih.speed = 1f;
				// While oaz is set, OnHit stays true and sound 3 is played each frame in Run.
				if (this.oaz)
				{
					this.oih.SetBool("OnHit", true);
					this.odx.kji(3);
				}
				else
				{
					this.oih.SetBool("OnHit", false);
				}
				if ((double)this.idleSoundTimer >= 0.0)
				{
					this.idleSoundTimer -= Time.deltaTime;
				}
				// Rearms after firing: a timer that reaches -0.01 plays sound 2 and draws a new 0
				// to 5 s delay.
				if ((double)this.idleSoundTimer < 0.0)
				{
					this.idleSoundTimer = Random.value * NPC_300.IdleSoundInterval;
					this.odx.kji(2);
				}
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_300Die"))
			{
				this.oih.speed = 1f;
				// Sound 4 plays unless __n988af319139bfea146ca2abd is true; State -1 is then set
				// on every frame spent in Die.
				if (!this.__n988af319139bfea146ca2abd())
				{
					this.odx.kji(4);
				}
				this.oih.SetInteger("State", -1);
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_300Fire"))
			{
				// With odp 1 the animation runs at speed 999 to rush through the attack; with any
				// odp other than 1 or 2 State goes back to 1. The same rule is used for Spear and
				// for the claw layer below.
				if (this.odp == 1)
				{
					this.oih.speed = 999f;
				}
				else if (this.odp != 2)
				{
					this.oih.SetInteger("State", 1);
				}
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_300Laser"))
			{
				if (this.odp == 1)
				{
					this.oih.speed = 999f;
				}
				else if (this.odp != 2)
				{
					// Recording starts once the laser passes the first normalizedTime threshold; a
					// recorderStartTime of -1 means nothing has been recorded yet.
					if ((double)currentAnimatorStateInfo.normalizedTime > 0.5294740935143843)
					{
						if (this.oih.recorderStartTime == -1f)
						{
							this.oih.StartRecording(0);
						}
					}
					// Once past the second threshold, the frames recorded so far become the loop
					// that playback replays.
					if ((double)currentAnimatorStateInfo.normalizedTime > 0.6413695902876358 && !this.laserPlaybackActive)
					{
						this.oih.StopRecording();
						this.oih.StartPlayback();
						this.laserPlaybackActive = true;
					}
					if (this.laserPlaybackActive)
					{
						if (this.laserLoopCount < 7)
						{
							// Advances playback by the frame time and wraps by the overshoot, e.g.
							// start 1.0, stop 1.2, playbackTime 1.19 and deltaTime 0.03 give 1.22,
							// which wraps to 1.02 and adds one to the loop count.
							float num = this.oih.playbackTime + Time.deltaTime;
							if (num > this.oih.recorderStopTime)
							{
								this.laserLoopCount++;
								num = this.oih.recorderStartTime + (num - this.oih.recorderStopTime);
							}
							this.oih.playbackTime = num;
						}
						else
						{
							this.oih.StopPlayback();
							this.laserPlaybackActive = false;
						}
					}
					this.oih.SetInteger("State", 1);
				}
				else
				{
					// With odp 2 the replay is cut short, State becomes 2, and the camera shake
					// gets zeros in place of okw's time and range.
					this.oih.StopPlayback();
					this.laserPlaybackActive = false;
					this.oih.SetInteger("State", 2);
					MonoBasicLevel.levelManager.arnh().ajp(0f, 0f);
					this.ogc(7);
				}
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_300Spear"))
			{
				if (this.odp == 1)
				{
					this.oih.speed = 999f;
				}
				else if (this.odp != 2)
				{
					this.oih.SetInteger("State", 1);
				}
			}
			// The claw runs on animator layer 2, so it is checked apart from the base layer.
			AnimatorStateInfo currentAnimatorStateInfo2 = this.oih.GetCurrentAnimatorStateInfo(2);
			if (currentAnimatorStateInfo2.nameHash == Animator.StringToHash("ClawLayer.NPC_300Claw"))
			{
				if (this.odp == 1)
				{
					this.oih.speed = 999f;
				}
				else if (this.odp != 2)
				{
					this.oih.SetInteger("State", 1);
				}
			}
			this.gunFirer.Update();
		}

		/// <summary>
		/// Reads localScale.x before the base call so that, in state 13, oar.aoqi gets the value
		/// from before that call.
		/// </summary>
		protected override void __nd888cef627ee1175f77b7e07()
		{
			float x = this.oar.localScale.x;
			base.__nd888cef627ee1175f77b7e07();
			if (this.oik == 13)
			{
				this.oar.aoqi(x);
			}
		}

		/// <summary>
		/// Does nothing when oay.arek() is true. Otherwise a hit becomes only a shield flash when
		/// the boss is not __n4e94a349ac855273f3075374, odp is 1 or __n988af319139bfea146ca2abd
		/// holds, and the type is not Encase. An Encase attack during odp 1 still goes to the base
		/// handler.
		/// </summary>
		protected override void __n0b8cdd05938091807dbc06c0(bool hitFlag, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker)
		{
			if (this.oay.arek())
			{
				return;
			}
			bool isActive = !this.__n4e94a349ac855273f3075374();
			bool isShielded = this.odp == 1 || this.__n988af319139bfea146ca2abd();
			bool canBeBlocked = type != AttackData.AttackType.Encase;
			if (isActive && isShielded && canBeBlocked)
			{
				this.ShowShieldEffect();
			}
			else
			{
				base.__n0b8cdd05938091807dbc06c0(hitFlag, damage, feature, type, level, range, mode, attacker);
			}
		}

		/// <summary>
		/// True while the base layer is in the Born state.
		/// </summary>
		public override bool __nd06f5aa956644f69c80b9236()
		{
			return this.oih.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.NPC_300Born");
		}

		/// <summary>
		/// Each of the four starters asks __n7ee0b50516caede857d357cd to allow its state number for
		/// a given time, and only then sets State, arms its action and plays its sound. The laser's
		/// time is 2.833 plus NPC_300_Data.dtw(), the same sum the AI uses for its global cooldown.
		/// </summary>
		public void okr()
		{
			if (this.__n7ee0b50516caede857d357cd(11, 0.667f))
			{
				this.oih.SetInteger("State", 11);
				this.clawAction.__nbd4fc42a21f1f860a1030e6e();
				this.__n8f6314042f2a1bd8faa382a8(4, false);
			}
		}

		public void oks()
		{
			if (this.__n7ee0b50516caede857d357cd(12, 1.833f))
			{
				this.oih.SetInteger("State", 12);
				this.fireAction.__nbd4fc42a21f1f860a1030e6e();
				this.__n8f6314042f2a1bd8faa382a8(5, false);
			}
		}

		public void okt()
		{
			if (this.__n7ee0b50516caede857d357cd(13, 2.833f + NPC_300_Data.dtw()))
			{
				// Starts at 1 so the laser replay stops after six wraps; see the per-frame method.
				this.laserLoopCount = 1;
				this.oih.SetInteger("State", 13);
				this.laserAction.__nbd4fc42a21f1f860a1030e6e();
				this.__n8f6314042f2a1bd8faa382a8(7, false);
			}
		}

		public void oku()
		{
			if (this.__n7ee0b50516caede857d357cd(14, 2.833f))
			{
				this.oih.SetInteger("State", 14);
				this.spearAction.__nbd4fc42a21f1f860a1030e6e();
				this.__n8f6314042f2a1bd8faa382a8(8, false);
			}
		}

		/// <summary>
		/// Ticks the action for the current oik. Claw and laser also run
		/// __nd888cef627ee1175f77b7e07 each frame, and any oik outside 11 to 14 throws.
		/// </summary>
		protected override void __ne888e99ae9652edf96542ce7()
		{
			switch (this.oik)
			{
			case 11:
				this.clawAction.__nca358758f6d27e6cf4527293();
				this.__nd888cef627ee1175f77b7e07();
				break;
			case 12:
				this.fireAction.__nca358758f6d27e6cf4527293();
				break;
			case 13:
				this.laserAction.__nca358758f6d27e6cf4527293();
				this.__nd888cef627ee1175f77b7e07();
				break;
			case 14:
				this.spearAction.__nca358758f6d27e6cf4527293();
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
		}

		/// <summary>
		/// Runs the overlap check between this boss and the target with the listed int filter; a
		/// target that is not an ICollision reaches nyw as null through the as cast.
		/// </summary>
		public void okr(IAttackeeV2 target)
		{
			ICollision collision = InteractiveManager.nyw(this, target as ICollision, new int[]
			{
				1,
				12,
				29,
				30,
				31,
				33,
				41
			});
		}

		/// <summary>
		/// Moves the spawn point dsz.x to one side of oar's x or the other depending on
		/// __n1f18d650d205d71d934c3646; with dsz.x of 80 and the boss at x 1000 it is 920 or 1080.
		/// Target coordinates are truncated to int for the bullet.
		/// </summary>
		public void okv(float targetX, float targetZ)
		{
			float bulletX;
			float bulletY;
			float bulletZ;
			if (this.__n1f18d650d205d71d934c3646())
			{
				bulletX = this.oar.position.x - NPC_300_Data.dsz.x;
				Vector2 dsz = NPC_300_Data.dsz;
				bulletY = dsz.y;
				bulletZ = this.oar.position.z;
			}
			else
			{
				bulletX = this.oar.position.x + NPC_300_Data.dsz.x;
				bulletY = NPC_300_Data.dsz.y;
				bulletZ = this.oar.position.z;
			}
			NPC300Bullet bullet = MonoBasicLevel.levelManager.arnr().arlq(bulletX, bulletY, bulletZ, NPC_300.fireBulletSpeed, (int)targetX, (int)targetZ, NPC_300.fireAttack, NPC_300.firePoint, this, this.oam);
			// The muzzle effect gets oar's y plus dsz.y, while the bullet gets dsz.y alone.
			this.gunFirer.nl(bulletX, this.oar.position.y + bulletY, bulletZ, this.__n1f18d650d205d71d934c3646());
			this.__n8f6314042f2a1bd8faa382a8(6, false);
		}

		/// <summary>
		/// Spawns the laser particle at the dta offset, mirrored on x the same way, and keeps the
		/// returned object so __n2e8646699a09ccbf73a50181 can hand it back. It then shakes the
		/// camera for laserShakeTime at laserShakeRange.
		/// </summary>
		public void okw()
		{
			if (this.__n1f18d650d205d71d934c3646())
			{
				this.laserParticle = MonoBasicLevel.levelManager.arns().pl(this.oar.position + new Vector3(-NPC_300_Data.dta.x, NPC_300_Data.dta.y, 0.01f), this.__n1f18d650d205d71d934c3646(), this);
			}
			else
			{
				this.laserParticle = MonoBasicLevel.levelManager.arns().pl(this.oar.position + new Vector3(NPC_300_Data.dta.x, NPC_300_Data.dta.y, 0.01f), this.__n1f18d650d205d71d934c3646(), this);
			}
			MonoBasicLevel.levelManager.arnh().ajp(this.laserShakeTime, this.laserShakeRange);
		}

		/// <summary>
		/// A laser hit check of width 75 and length 1000; the filter is nuz when
		/// __n025988bb70dbf30b6dc64ff8 is true and nvh otherwise. NPC_300_LaserAction calls it
		/// repeatedly.
		/// </summary>
		public void okx()
		{
			int[] filter = (!this.__n025988bb70dbf30b6dc64ff8()) ? EntityData.nvh : EntityData.nuz;
			List<ICollision> list = InteractiveManager.nyz(this, NPC_300.laserWidth, NPC_300.laserLength, filter, new int[]
			{
				1
			});
		}

		/// <summary>
		/// Spawns the spear effect at the dtb offset, mirrored on x by facing, and plays sound 9.
		/// </summary>
		public void oky()
		{
			if (this.__n1f18d650d205d71d934c3646())
			{
				MonoBasicLevel.levelManager.arns().px(this.oar.position + new Vector3(-NPC_300_Data.dtb.x, NPC_300_Data.dtb.y, 0f), this.__n1f18d650d205d71d934c3646());
			}
			else
			{
				MonoBasicLevel.levelManager.arns().px(this.oar.position + new Vector3(NPC_300_Data.dtb.x, NPC_300_Data.dtb.y, 0f), this.__n1f18d650d205d71d934c3646());
			}
			this.__n8f6314042f2a1bd8faa382a8(9, false);
		}

		/// <summary>
		/// Runs two spear checks with the same filter: nyz over 500 + 100 = 600 and nza over 500.
		/// </summary>
		public void okz()
		{
			int[] filter = (!this.__n025988bb70dbf30b6dc64ff8()) ? EntityData.nvh : EntityData.nuz;
			List<ICollision> list = InteractiveManager.nyz(this, NPC_300.spearWidth, NPC_300.spearLength + NPC_300.spearExtraLength, filter, new int[]
			{
				1,
				7
			});
			List<ICollision> list2 = InteractiveManager.nza(this, NPC_300.spearWidth, NPC_300.spearLength, filter, new int[]
			{
				1,
				7
			});
		}

		/// <summary>
		/// Restarts the shield animation, scales it back up and places it at random around a fixed
		/// spot. Because insideUnitCircle parts lie in -1 to 1, x falls in 60 to 120 and y in -30
		/// to 120. It then plays sound 10.
		/// </summary>
		protected void ShowShieldEffect()
		{
			this.shieldEffect.animation.Play("ShieldEffectAni");
			this.shieldEffect.transform.localScale = Vector3.one;
			Vector2 vector = Random.insideUnitCircle;
			this.shieldEffect.transform.localPosition = new Vector3(vector.x * 30f + 90f, vector.y * 75f + 45f, 1f);
			this.__n8f6314042f2a1bd8faa382a8(10, false);
		}

		/// <summary>
		/// Cleans up each action and the shield before the base teardown runs.
		/// </summary>
		public override void __n064b59039fc2d97b04d82933()
		{
			this.clawAction.__n452ba1ddef80246c48be7690();
			this.fireAction.__n452ba1ddef80246c48be7690();
			this.laserAction.__n452ba1ddef80246c48be7690();
			this.spearAction.__n452ba1ddef80246c48be7690();
			Object.Destroy(this.shieldEffect);
			base.__n064b59039fc2d97b04d82933();
		}

		public override int __n2b4c342f5433ebe591a1da77()
		{
			// Sqrt(42500) is about 206.16, and the int cast truncates it to 206.
			return (int)Mathf.Sqrt(42500f);
		}

		public override float __n01ba4719c80b6fe911b091a7()
		{
			return 0.8f;
		}

		/// <summary>
		/// Picks attack and point values from oit: 11 for claw, 13 for laser, 14 for spear. Any
		/// other state keeps atk 0 with Short range and clawPoint. Fire bullets are not built here;
		/// they carry fireAttack from okv. The angle is Atan2 of the z and x differences, in
		/// radians.
		/// </summary>
		public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
		{
			float atk = 0f;
			AttackData.AttackRange range = AttackData.AttackRange.Short;
			float point = NPC_300.clawPoint;
			if (this.oit() == 11)
			{
				atk = NPC_300.clawAttack;
				range = AttackData.AttackRange.Short;
				point = NPC_300.clawPoint;
			}
			else if (this.oit() == 13)
			{
				atk = NPC_300.laserAttack;
				range = AttackData.AttackRange.Middle;
				point = NPC_300.laserPoint;
			}
			else if (this.oit() == 14)
			{
				atk = NPC_300.spearAttack;
				range = AttackData.AttackRange.Short;
				point = NPC_300.spearPoint;
			}
			Vector3 targetPosition = target.__nbd4fc42a21f1f860a1030e6e();
			return DataLogicV2.abif(new AttackData(this.__n52b8ce9529783f5de541b487(), atk, this.__n1f18d650d205d71d934c3646(), true, point, Mathf.Atan2(targetPosition.z - this.oar.position.z, targetPosition.x - this.oar.position.x), AttackData.AttackFeature.None, AttackData.AttackType.DOT, AttackData.AttackSource.Boss, range, AttackData.AttackMode.Single, AttackData.AttackLevel.Normal));
		}

		public float __n128989930f03905ed4506023()
		{
			return 99f;
		}

		public float __n170f7f9197ab92fa15a0a1ab()
		{
			// Returns the shared static, which each constructor sets to 2.
			return NPC_300.chaosTime;
		}

		/// <summary>
		/// After the base handling, all four actions have their pending timers cleared, so queued
		/// hits, bullets and dashes are dropped.
		/// </summary>
		public override void __n6aed3d9583fd4a13463ca873(float duration, NPCSheepBuff.SheepType sheepType)
		{
			base.__n6aed3d9583fd4a13463ca873(duration, sheepType);
			this.clawAction.olp();
			this.fireAction.ols();
			this.laserAction.olw();
			this.spearAction.omi();
		}

		public override void __nd8c50d6282a1ba47f0a23430(float duration)
		{
			base.__nd8c50d6282a1ba47f0a23430(duration);
			this.clawAction.olp();
			this.fireAction.ols();
			this.laserAction.olw();
			this.spearAction.omi();
		}

		public override void __n2e8646699a09ccbf73a50181(bool flagA, bool flagB)
		{
			base.__n2e8646699a09ccbf73a50181(flagA, flagB);
			if (this.laserParticle != null)
			{
				// Hands the laser particle back with 38 and clears the reference so the same
				// particle is not returned twice.
				MonoBasicLevel.levelManager.arns().pl(38, (BaseParticle)this.laserParticle);
				this.laserParticle = null;
			}
		}
	}
}
