using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Holds the level's dynamic objects (areas, shots, traps): it steps them each frame, tears
	/// down the ones that are finished, answers which ones stand, and makes the ones that the level
	/// design places.
	/// </summary>
	public class DynamicObjectManager
	{
		private List<BaseDynamicObject> dynamicObjects;

		private List<int> preloadedWeaponIds;

		private List<int> wideFireIds;

		private int nextObjectId;

		public DynamicObjectManager()
		{
			this.dynamicObjects = new List<BaseDynamicObject>();
			this.preloadedWeaponIds = new List<int>();
			this.wideFireIds = new List<int>();
			this.nextObjectId = 1;
		}

		#region objects

		public T Add<T>(T dynamicObject) where T : BaseDynamicObject
		{
			if (dynamicObject != null)
			{
				this.dynamicObjects.Add(dynamicObject);
			}
			return dynamicObject;
		}

		private int NextId()
		{
			return this.nextObjectId++;
		}

		/// <summary>
		/// The weapons of the stage's players, whose objects the stage will make.
		/// </summary>
		public void agvv(List<int> weaponIds)
		{
			foreach (int weaponId in weaponIds)
			{
				if (!this.preloadedWeaponIds.Contains(weaponId))
				{
					this.preloadedWeaponIds.Add(weaponId);
				}
			}
		}

		/// <summary>
		/// The frame step: every object steps and syncs its sounds with the pause; finished ones
		/// are torn down and dropped.
		/// </summary>
		public void agvv()
		{
			for (int i = 0; i < this.dynamicObjects.Count; i++)
			{
				BaseDynamicObject dynamicObject = this.dynamicObjects[i];
				if (dynamicObject.__nab897fbdedfa502b2d839b6a())
				{
					dynamicObject.__n064b59039fc2d97b04d82933();
					this.dynamicObjects.RemoveAt(i);
					i--;
					continue;
				}
				dynamicObject.__nc555eab45d08845ae9f10d45();
				dynamicObject.__nace2f803026668b66bf08686();
			}
		}

		public List<BaseDynamicObject> arlg()
		{
			return this.dynamicObjects;
		}

		/// <summary>
		/// A copy of the objects, which the in-level arrows filter in place.
		/// </summary>
		public List<BaseDynamicObject> arms()
		{
			return new List<BaseDynamicObject>(this.dynamicObjects);
		}

		public List<ICollision> arlh()
		{
			List<ICollision> collisions = new List<ICollision>(this.dynamicObjects.Count);
			for (int i = 0; i < this.dynamicObjects.Count; i++)
			{
				collisions.Add(this.dynamicObjects[i]);
			}
			return collisions;
		}

		/// <summary>
		/// The standing objects of the given types; an owner id of -1 takes every owner.
		/// </summary>
		public List<BaseDynamicObject> agvv(int[] objectTypes, int ownerId)
		{
			List<BaseDynamicObject> found = new List<BaseDynamicObject>();
			for (int i = 0; i < this.dynamicObjects.Count; i++)
			{
				BaseDynamicObject dynamicObject = this.dynamicObjects[i];
				if (System.Array.IndexOf(objectTypes, dynamicObject.__ndbc1b4c900ffe48d575b5da5()) < 0)
				{
					continue;
				}
				if (ownerId != -1 && dynamicObject.__na768f894220cdae2ac798d95() != ownerId)
				{
					continue;
				}
				found.Add(dynamicObject);
			}
			return found;
		}

		/// <summary>
		/// Tears down and drops the object of the given id.
		/// </summary>
		public void Remove(int objectId)
		{
			for (int i = 0; i < this.dynamicObjects.Count; i++)
			{
				if (this.dynamicObjects[i].__nce43ee4403938454977cd110() == objectId)
				{
					this.dynamicObjects[i].__n064b59039fc2d97b04d82933();
					this.dynamicObjects.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// The prefab of a dynamic object id.
		/// </summary>
		public Object agvz(int objectId)
		{
			return AssetBundleManager.abl().apbh(DynamicObjectData.GetObjPathByID(objectId));
		}

		// Placeholder value: no table holds the attack-up scale of placed throwers.
		private const float PLACED_ATTACK_UP_SCALE = 1f;

		/// <summary>
		/// The scale by which the owner's attack-up value (tpo) raises a placed thrower's damage
		/// and bullet time: 1 + tpo * scale.
		/// </summary>
		public float agvw()
		{
			return PLACED_ATTACK_UP_SCALE;
		}

		private static GameObject LoadPrefab(string path)
		{
			return AssetBundleManager.abl().apbh(path) as GameObject;
		}

		#endregion

		#region what the level design places

		/// <summary>
		/// A gas cloud at x, z that lasts the given seconds.
		/// </summary>
		public EnvGas agvv(int x, int z, float duration)
		{
			return this.Add(new EnvGas(LoadPrefab("DynamicObject/Gas"), x, z, 1, 0f, duration));
		}

		/// <summary>
		/// A gas cloud that comes after a delay.
		/// </summary>
		public EnvGas agvv(int x, int z, float duration, float delay)
		{
			return this.Add(new EnvGas(LoadPrefab("DynamicObject/Gas"), x, z, 1, 0f, delay + duration));
		}

		/// <summary>
		/// A fire ring at x, z that burns for the given seconds.
		/// </summary>
		public NPCFireArea armb(int x, int z, float duration)
		{
			return this.Add(new NPCFireArea(LoadPrefab("DynamicObject/FireArea"), x, z, this.NextId(), 0f, duration, 100f, null));
		}

		public NPCFireArea armc(int x, int z, float duration, float delay)
		{
			return this.Add(new NPCFireArea(LoadPrefab("DynamicObject/FireArea"), x, z, this.NextId(), 0f, delay + duration, 100f, null));
		}

		/// <summary>
		/// An enemy's fire ring at x, z with its damage, seconds and range, burning for its owner.
		/// </summary>
		public NPCFireArea CreateNPCFireArea(int x, int z, float damage, float duration, float areaRange, BaseNPC owner)
		{
			return this.Add(new NPCFireArea(LoadPrefab("DynamicObject/FireArea"), x, z, this.NextId(), damage, duration, areaRange, owner));
		}

		public FrozenArea agvv(int x, int z, float startBurstTime, float freezeDuration, float range)
		{
			return this.Add(new FrozenArea(LoadPrefab("Effect/PureParticle/FrozenParticle"), x, z, this.NextId(), startBurstTime, freezeDuration, range));
		}

		/// <summary>
		/// A boss's thunder at x, z with the given power, radius and stiff time.
		/// </summary>
		public BossElectThunder CreateBossElectThunder(int x, int z, float power, float radius, float stiffTime)
		{
			return this.Add(new BossElectThunder(LoadPrefab("DynamicObject/BossThunder"), x, z, 0, power, radius, stiffTime));
		}

		/// <summary>
		/// A boss's electric bullet, thunder and swirl at x, z, owned by the boss whose id is
		/// given; the sign of the bullet's speed is its direction.
		/// </summary>
		public BossElectBullet GetBossElectBullet(int x, int z, float speed, float damageRatio, float stiffTime, int ownerId)
		{
			return this.Add(new BossElectBullet(LoadPrefab("DynamicObject/BossElectBullet"), x, z, ownerId, speed, damageRatio, stiffTime));
		}

		public BossElectThunder GetBossElectThunder(int x, int z, float power, float radius, float stiffTime, int ownerId)
		{
			return this.Add(new BossElectThunder(LoadPrefab("DynamicObject/BossThunder"), x, z, ownerId, power, radius, stiffTime));
		}

		public BossElectSwirl GetBossElectSwirl(int x, int z, int ownerId, float power, float velocity, float stiffTime)
		{
			return this.Add(new BossElectSwirl(LoadPrefab("DynamicObject/BossElectSwirl"), x, z, ownerId, power, velocity, stiffTime));
		}

		/// <summary>
		/// The flyers NPC_320 and NPC_330 call in at x, z, owned by the NPC whose id is given and
		/// running toward direction (1 or -1).
		/// </summary>
		public NPC320Flight registerNPC320OnfiledLightArrowWave(int x, int z, int ownerId, int direction)
		{
			return this.Add(new NPC320Flight(LoadPrefab("DynamicObject/NPC320Flight"), this.NextId(), x, z, direction, true));
		}

		public NPC330Flight func_ace(int x, int z, int ownerId, int direction)
		{
			return this.Add(new NPC330Flight(LoadPrefab("DynamicObject/NPC330Flight"), this.NextId(), x, z, direction, true));
		}

		/// <summary>
		/// NPC_380's springs at position, owned by owner; the short spring may hit at range.
		/// </summary>
		public NPCSpoutingSpring spawnSpring(Vector3 position, float damage, float hitRange, float hitForce, BaseNPC owner, float duration)
		{
			return this.Add(new NPCSpoutingSpring(LoadPrefab("DynamicObject/SpoutingSpring"), position, damage, hitRange, false, hitForce, duration, owner, this.NextId()));
		}

		public NPCSpoutingSpring getCreatureAt(Vector3 position, float damage, float hitRange, bool ranged, float hitForce, BaseNPC owner, float duration)
		{
			return this.Add(new NPCSpoutingSpring(LoadPrefab("DynamicObject/ShortSpoutingSpring"), position, damage, hitRange, ranged, hitForce, duration, owner, this.NextId()));
		}

		/// <summary>
		/// The black hole a player's explosion leaves at x, z, with its damage, life time and radius.
		/// </summary>
		public BlackHoleArea armh(int x, int z, float damage, float lifeTime, float radius, BasicPlayer owner)
		{
			return this.Add(new BlackHoleArea(LoadPrefab("DynamicObject/EmptyParticleObject"), x, z, this.NextId(), damage, lifeTime, radius, owner));
		}

		/// <summary>
		/// The thunder a player's weapon calls down at x, z.
		/// </summary>
		public PlayerElectThunder agvv(int x, int z, float damage, float radius, float height, int ownerId, BasicPlayer owner)
		{
			return this.Add(new PlayerElectThunder(LoadPrefab("DynamicObject/WeaponThunder"), x, z, damage, radius, height, ownerId, owner));
		}

		/// <summary>
		/// The thunder field a pet leaves at x, z: for the given seconds it strikes the enemies within
		/// range for its damage.
		/// </summary>
		public ThunderArea appearThunderArea(int x, int z, float damage, float duration, float range, IEntity owner)
		{
			return this.Add(new ThunderArea(LoadPrefab("DynamicObject/EmptyParticleObject"), x, z, this.NextId(), damage, duration, range, owner));
		}

		/// <summary>
		/// The bolt a pet's strike shows where it lands at x, z; the strike's attack deals the hit, so
		/// the bolt deals none.
		/// </summary>
		public PetElectThunder appearElecThunder(int x, int z, BasePet pet)
		{
			return this.Add(new PetElectThunder(LoadPrefab("DynamicObject/PetThunder"), x, z, 0f, 0f, pet));
		}

		/// <summary>
		/// The electric bullet a player's pistol shoots from x, z; it flies at speed (negative to the
		/// left) until it hits or has flown its range. It has no art of its own: it takes the
		/// electric bullet's.
		/// </summary>
		public PlayerElectBullet agvv(int x, int z, float speed, float damage, float height, float range, int ownerId, float immobilizeTime, float immobilizePower, BasicPlayer owner, int weaponId, BasePlayerState weapon)
		{
			return this.Add(new PlayerElectBullet(LoadPrefab("DynamicObject/BossElectBullet"), x, z, speed, damage, height, range, ownerId, immobilizeTime, immobilizePower, owner, weaponId, weapon));
		}

		/// <summary>
		/// Wingman slot index (0 to 2) of a player's wingman passive, made at the player's side.
		/// </summary>
		public BaseWingman GetNewWingman(int index, BasicPlayer owner)
		{
			return this.Add(new BaseWingman(LoadPrefab("DynamicObject/Wingman"), this.NextId(), index, owner));
		}

		/// <summary>
		/// Thunders at random points of the screen.
		/// </summary>
		public void arlk(int count)
		{
			for (int i = 0; i < count; i++)
			{
				int x = Random.Range(MonoBasicLevel.levelManager.aron(), MonoBasicLevel.levelManager.arop());
				int z = Random.Range(MonoBasicLevel.levelManager.arof(), MonoBasicLevel.levelManager.aroh());
				this.CreateBossElectThunder(x, z, 2500f, 100f, 120f);
			}
		}

		/// <summary>
		/// A batch of thunders: one more for each batch number.
		/// </summary>
		public void arln(int batchNumber)
		{
			this.arlk(batchNumber + 1);
		}

		/// <summary>
		/// A wide fire from x across the lane: lit for the duration after the start burst time,
		/// and the player is safe for the character safe time.
		/// </summary>
		public WideFireArea agvv(int x, float duration, float startBurstTime, float characterSafeTime)
		{
			WideFireArea wideFire = this.Add(new WideFireArea(LoadPrefab("DynamicObject/ArrowFireArea"), x, MonoBasicLevel.levelManager.arof(), 0f, duration, startBurstTime, characterSafeTime));
			this.wideFireIds.Add(wideFire.__nce43ee4403938454977cd110());
			return wideFire;
		}

		/// <summary>
		/// Ends the wide fire of the given index.
		/// </summary>
		public void arlo(int index)
		{
			if (index < 0 || index >= this.wideFireIds.Count)
			{
				return;
			}
			int id = this.wideFireIds[index];
			this.wideFireIds.RemoveAt(index);
			for (int i = 0; i < this.dynamicObjects.Count; i++)
			{
				if (this.dynamicObjects[i] is WideFireArea && this.dynamicObjects[i].__nce43ee4403938454977cd110() == id)
				{
					this.dynamicObjects[i].__n064b59039fc2d97b04d82933();
					this.dynamicObjects.RemoveAt(i);
					break;
				}
			}
		}

		public WorldBossFireArea agvv(int forceLevel, float targetProgress)
		{
			int x = (int)(MonoBasicLevel.levelManager.aroj() + (MonoBasicLevel.levelManager.arol() - MonoBasicLevel.levelManager.aroj()) * targetProgress);
			return this.Add(new WorldBossFireArea(LoadPrefab("DynamicObject/ArrowFireArea"), x, MonoBasicLevel.levelManager.arof(), forceLevel));
		}

		public FactionBase agvv(int x, int z, FactionID factionID)
		{
			return this.Add(new FactionBase(LoadPrefab("DynamicObject/FactionBase"), factionID, x, z, 1));
		}

		/// <summary>
		/// A missile from behind the player, from the left faction's side or the right's.
		/// </summary>
		public BackMissle agvv(bool leftFaction, float damageRate)
		{
			Vector3 playerPosition = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e();
			float x = leftFaction ? MonoBasicLevel.levelManager.aron() : MonoBasicLevel.levelManager.arop();
			return this.Add(new BackMissle(LoadPrefab("DynamicObject/BackMissle"), (int)playerPosition.z, x, playerPosition.y, !leftFaction, damageRate));
		}

		public SanPosionWayArea armk(int x, int z, float lifeTime, float sanHitAmount, float range, BaseNPC owner)
		{
			return this.Add(new SanPosionWayArea(LoadPrefab("DynamicObject/EmptyParticleObject"), x, z, this.NextId(), lifeTime, sanHitAmount, range, owner));
		}

		#endregion

		#region what the enemies and the player's shots send out

		/// <summary>A firefly at the player, which the sniper's shots send on.</summary>
		public FireFly agvv(BasicPlayer player)
		{
			Vector3 position = player.__nbd4fc42a21f1f860a1030e6e();
			return this.Add(new FireFly(LoadPrefab("DynamicObject/FireFly"), (int)position.x, (int)position.z, this.NextId(), player));
		}

		public FireFly SpawnFireFly(BasicPlayer player) => this.agvv(player);

		/// <summary>The black arrow a sniper's black shot sends from a point, the way the shot faces.</summary>
		public BlackArrow SpawnBlackArrow(Vector3 position, bool facingLeft)
		{
			return this.Add(new BlackArrow(LoadPrefab("DynamicObject/BlackArrow"), position, this.NextId(), facingLeft));
		}

		/// <summary>
		/// A player's rocket from a point: its speed (its sign is its way), damage, radius, blast
		/// reach and forces, the share of damage left at the blast's edge, whether it blows at once,
		/// its weapon and state, and the damage ratio of the smash wave it may raise.
		/// </summary>
		public BaseRPGArrow GetRPGBullet(Vector3 position, float speed, float damage, float radius, float force, float minForce, float maxForce, float expRadiusRatio, bool onlyAttackEnemy, BasicPlayer player, int weapon, BasePlayerState playerState, bool defineBodySE, float updateInterval)
		{
			return this.Add(new BaseRPGArrow(LoadPrefab("DynamicObject/RPGArrow"), position, this.NextId(), speed, damage, radius, force, minForce, maxForce, expRadiusRatio, onlyAttackEnemy, player, weapon, playerState, defineBodySE, updateInterval));
		}

		/// <summary>
		/// The things a player's throw weapon throws from a point, as the throw state hands them
		/// on in its throwers' order: which way it flies (true to the left), its flight's speed,
		/// lift and side ranges, its spin and bounces, the thrower and the id of its owner, the
		/// thrower's own values, its weapon and its state. Each gets an id of its own; the owner
		/// id is the thrower's.
		/// </summary>
		public Thrower_Induce BirthInductionObject(Vector3 position, bool isLeft, Vector2 speedRange, Vector2 liftRange, Vector2 sideRange, int spin, int bounces, BasicPlayer player, int ownerId, int breakChargeMax, float decayStopDelay, float breakChargingDecayDelay, int throwerId, float attractRange, int weaponId, BasePlayerState state)
		{
			return this.Owned(new Thrower_Induce(LoadPrefab("DynamicObject/ThrowInduce"), this.NextId(), position, isLeft, speedRange, liftRange, sideRange, spin, bounces, player, breakChargeMax, decayStopDelay, breakChargingDecayDelay, throwerId, attractRange, weaponId, state), ownerId);
		}

		public Thrower_Grenade BirthGrenadeBomb(Vector3 position, bool isLeft, Vector2 speedRange, Vector2 liftRange, Vector2 sideRange, int spin, int bounces, BasicPlayer player, int ownerId, float damage, float critRate, float explodeRange, float maxStiff, float minStiff, float minDamageRatio, int weaponId, BasePlayerState state)
		{
			return this.Owned(new Thrower_Grenade(LoadPrefab("DynamicObject/ThrowGrenade"), this.NextId(), position, isLeft, speedRange, liftRange, sideRange, spin, bounces, player, damage, critRate, explodeRange, maxStiff, minStiff, minDamageRatio, weaponId, state), ownerId);
		}

		/// <summary>A mine (a stalker mine walks toward its target, the player's steers along x); its fuse of 0 or less waits for a touch.</summary>
		public Thrower_Mine BirthMine(Vector3 position, bool isLeft, Vector2 speedRange, Vector2 liftRange, Vector2 sideRange, int spin, int bounces, BasicPlayer player, int ownerId, float damage, float critRate, float damageRadius, float maxStunTime, float minStunTime, float minDamageRatio, int damageType, int weaponId, float fuseTime, BasePlayerState state)
		{
			return this.Owned(new Thrower_Mine(LoadPrefab("DynamicObject/ThrowMine"), this.NextId(), position, isLeft, speedRange, liftRange, sideRange, spin, bounces, player, damage, critRate, damageRadius, maxStunTime, minStunTime, minDamageRatio, damageType, weaponId, fuseTime, state), ownerId);
		}

		public Thrower_Mine_Player_Control BirthMinePlayer(Vector3 position, bool isLeft, Vector2 speedRange, Vector2 liftRange, Vector2 sideRange, int spin, int bounces, BasicPlayer player, int ownerId, float damage, float critRate, float damageRadius, float maxStunTime, float minStunTime, float minDamageRatio, int damageType, int weaponId, float fuseTime, BasePlayerState state)
		{
			return this.Owned(new Thrower_Mine_Player_Control(LoadPrefab("DynamicObject/ThrowMinePlayerControl"), this.NextId(), position, isLeft, speedRange, liftRange, sideRange, spin, bounces, player, damage, critRate, damageRadius, maxStunTime, minStunTime, minDamageRatio, damageType, weaponId, fuseTime, state), ownerId);
		}

		/// <summary>The placed batteries: the rocket battery (A), the auto gun battery (B) and the field battery (C), each with its own values in its constructor's order.</summary>
		public Thrower_Battery_A BirthBatteryAutoGun_2015(Vector3 position, bool isLeft, Vector2 speedRange, Vector2 liftRange, Vector2 sideRange, int spin, int bounces, BasicPlayer player, int ownerId, float firingSpeed, int waveId, float bulletSpeed, float bulletDuration, float waveLength, float bulletLength, float attack, float attackUp, float duration, float attackUpTime, int weaponId, BasePlayerState state)
		{
			return this.Owned(new Thrower_Battery_A(LoadPrefab("DynamicObject/ThrowBatteryA"), this.NextId(), position, isLeft, speedRange, liftRange, sideRange, spin, bounces, player, firingSpeed, waveId, bulletSpeed, bulletDuration, waveLength, bulletLength, attack, attackUp, duration, attackUpTime, weaponId, state), ownerId);
		}

		public Thrower_Battery_B BirthBatteryAdjustAutoGun_2015(Vector3 position, bool isLeft, Vector2 speedRange, Vector2 liftRange, Vector2 sideRange, int spin, int bounces, BasicPlayer player, int ownerId, float interval, int bulletHurt, float finalHurt, float hurtIncrement, float startAngle, float endAngle, float hurtBonus, int weaponId, BasePlayerState state)
		{
			return this.Owned(new Thrower_Battery_B(LoadPrefab("DynamicObject/ThrowBatteryB"), this.NextId(), position, isLeft, speedRange, liftRange, sideRange, spin, bounces, player, interval, bulletHurt, finalHurt, hurtIncrement, startAngle, endAngle, hurtBonus, weaponId, state), ownerId);
		}

		/// <summary>The field battery: its constructor has no slot for the count the throw state hands on with it (with the player's turret bonus), so that count goes unused.</summary>
		public Thrower_Battery_C BirthBatteryHighSpeedMageGun_2015(Vector3 position, bool isLeft, Vector2 speedRange, Vector2 liftRange, Vector2 sideRange, int spin, int bounces, BasicPlayer player, int ownerId, float persistingTime, float damage, float minDamage, float effectiveRadius, float edgeImpact, float centerImpact, float critRate, int count, int weaponId, BasePlayerState state)
		{
			return this.Owned(new Thrower_Battery_C(LoadPrefab("DynamicObject/ThrowBatteryC"), this.NextId(), position, isLeft, speedRange, liftRange, sideRange, spin, bounces, player, persistingTime, damage, minDamage, effectiveRadius, edgeImpact, centerImpact, critRate, weaponId, state), ownerId);
		}

		private T Owned<T>(T thrower, int ownerId) where T : BaseThrower
		{
			this.Add(thrower).__nc3aefc14ee1131201d705d4d(ownerId);
			return thrower;
		}

		/// <summary>A wingman's homing missile from x, z toward the target; a wingman index above 0 picks its colour, else chainColor.</summary>
		public BaseAutomissle agvv(float x, float z, ICollision target, bool isTurnLeft, float damageRate, IEntity master, int wingmanIndex, Color chainColor)
		{
			return this.Add(new BaseAutomissle(LoadPrefab("DynamicObject/Automissle"), target, this.NextId(), x, z, isTurnLeft, damageRate, master, wingmanIndex, chainColor));
		}

		/// <summary>The player's blast wave from x, z (its id is the pet skill effect's, 0x20002D00).</summary>
		public BlastWave agvv(BasicPlayer attackerPlayer, BasePlayerState attackerState, int x, int z, float magicRatio, float damageRatio, bool faceRight)
		{
			return this.Add(new BlastWave(LoadPrefab(DynamicObjectData.GetObjPathByID(DynamicObjectData.ID_PETZ_SKILL_A_EFFECT)), attackerPlayer, attackerState, x, z, magicRatio, damageRatio, faceRight, this.NextId()));
		}

		/// <summary>The player's burning area at x, z (an arrow's wide fire).</summary>
		public FireArea agvv(int x, int z, float attackDamage, float aliveTime, float height, BasicPlayer creator)
		{
			return this.Add(new FireArea(LoadPrefab("DynamicObject/FireArea"), x, z, this.NextId(), attackDamage, aliveTime, height, creator));
		}

		/// <summary>The player's healing area at x, z (an arrow's area regeneration).</summary>
		public HPArea armf(int x, int z, float attackFrequency, float totalLifeTime, float attackPower, BasicPlayer parent)
		{
			return this.Add(new HPArea(LoadPrefab("DynamicObject/HPArea"), x, z, this.NextId(), attackFrequency, totalLifeTime, attackPower, parent));
		}

		/// <summary>The player's stimulating area at x, z (an arrow's area stimulate; id 0x20001100, the ViolentArea prefab).</summary>
		public StimulateArea armg(int x, int z, float attack, float needDepth, float lifeDepth, BasicPlayer player)
		{
			return this.Add(new StimulateArea(LoadPrefab(DynamicObjectData.GetObjPathByID(0x20001100)), x, z, this.NextId(), attack, needDepth, lifeDepth, player));
		}

		/// <summary>The ring of cherry blossoms a player's thrower leaves at x, z; its values are the thrower state's.</summary>
		public CherryCircularWave spawnArea(int x, int z, BasicPlayer caster, BasePlayerState state)
		{
			return this.Add(new CherryCircularWave(LoadPrefab("DynamicObject/CherryCircularWave"), x, z, this.NextId(), caster, state));
		}

		/// <summary>
		/// A weapon's cluster bomb at x, z: the given number of bombs, one at a time around the
		/// point, each hitting with the damage and the crit the weapon rolled.
		/// </summary>
		public void agvv(int x, int z, float count, float damage, bool isCritical, BasicPlayer owner)
		{
			int bombs = (int)count;
			float spread = (bombs > 1) ? ClusterBomb.SPREAD : 0f;
			for (int i = 0; i < bombs; i++)
			{
				float angle = 2f * Mathf.PI * i / bombs;
				Vector3 position = new Vector3(x + spread * Mathf.Cos(angle), 0f, z + spread * Mathf.Sin(angle));
				this.Add(new ClusterBomb(LoadPrefab("DynamicObject/ClusterBomb"), this.NextId(), position, owner, damage, isCritical, i * ClusterBomb.INTERVAL, MonoBasicLevel.levelManager.arnt().apay));
			}
		}

		/// <summary>
		/// A weapon's disaster outbreak at x, z: one blast of the player's of the given damage and
		/// radius, hitting what the given interaction kind hits.
		/// </summary>
		public BaseExplosion agvv(int x, int z, float damage, float radius, BasicPlayer owner, int hitType)
		{
			return this.agvv(new Vector3(x, 0f, z), owner, null, new List<int> { hitType }, damage, 0f, radius, 0f, 0f, damage, 0f, 0f, ClusterBomb.DURATION, 0f, AttackData.AttackType.Explosion, MonoBasicLevel.levelManager.arnt().apay);
		}

		/// <summary>A bomb of the player's air raid, falling at x, z; the second value is the bomb's added damage to bosses.</summary>
		public AweBomb agvv(BasicPlayer player, int x, int z, float damage, float bossDamage)
		{
			return this.Add(new AweBomb(LoadPrefab("DynamicObject/AweBomb"), player, x, z, damage, bossDamage, this.NextId()));
		}

		/// <summary>Lightning from one point to a target that then jumps on the given number of times within range.</summary>
		public ChainLightning agvv(Vector3 from, Vector3 to, ICollision target, float damage, int range, int jumps, List<int> excluded, BasicPlayer owner)
		{
			return this.Add(new ChainLightning(LoadPrefab("DynamicObject/ChainLightning"), from, to, target, damage, range, jumps, excluded, owner, this.NextId()));
		}

		/// <summary>An archer's fire arrow from (x, height, z) at the given angle toward a target point.</summary>
		public FireArrow agvv(float x, float height, float z, float angle, int targetX, int targetZ, float damage, float knockBack, BaseNPC npc, bool armorHostility)
		{
			return this.Add(new FireArrow(LoadPrefab("DynamicObject/FireArrow"), x, height, z, angle, this.NextId(), targetX, targetZ, damage, knockBack, npc));
		}

		/// <summary>An archer's straight arrow from x, z at the given speed (negative flies left).</summary>
		public Arrow agvv(int x, int z, float speed, float damage, float range, BaseNPC npc, bool armorHostility)
		{
			return this.Add(new Arrow(LoadPrefab("DynamicObject/Arrow"), x, z, this.NextId(), speed, damage, range, npc));
		}

		/// <summary>NPC_390's lava breath at position, hitting within radius.</summary>
		public LavaBreath agvv(BaseNPC caster, Vector3 position, float attackPower, float radius)
		{
			return this.Add(new LavaBreath(LoadPrefab("DynamicObject/LavaBreath"), caster, position, this.NextId(), attackPower, radius));
		}

		/// <summary>A lava patch NPC_390 leaves at position; it burns for fadeTimer seconds within damageRadius.</summary>
		public EnvLavaBreath agvv(BaseNPC owner, Vector3 position, float attackDamage, float fadeTimer, float damageRadius)
		{
			return this.Add(new EnvLavaBreath(LoadPrefab("DynamicObject/EnvLavaBreath"), owner, position, this.NextId(), attackDamage, fadeTimer, damageRadius));
		}

		/// <summary>NPC_400's ground fissure at position; damage falls off by distance through attackConfiguration.</summary>
		public GroundFissure agvv(BaseNPC caster, Vector3 position, float attackPower, float lifeTime, KeyValuePair<float, float>[] attackConfiguration)
		{
			return this.Add(new GroundFissure(LoadPrefab("DynamicObject/GroundFissure"), caster, position, this.NextId(), attackPower, lifeTime, attackConfiguration));
		}

		/// <summary>NPC_300's fire bullet from (x, height, z) toward a target point.</summary>
		public NPC300Bullet arlq(float x, float height, float z, float speed, int targetX, int targetZ, float attack, float force, BaseNPC npc, bool armorHostility)
		{
			return this.Add(new NPC300Bullet(LoadPrefab("DynamicObject/NPC300Bullet"), x, height, z, speed, this.NextId(), targetX, targetZ, attack, force, npc));
		}

		public FireArrow fireArrow(float x, float height, float z, float angle, int targetX, int targetZ, float damage, float knockBack, BaseNPC npc, bool armorHostility) => this.agvv(x, height, z, angle, targetX, targetZ, damage, knockBack, npc, armorHostility);

		/// <summary>A ship's missile from (x, height, z) that falls on a target point.</summary>
		public NPC270Bullet agvv(float x, float height, float z, int targetX, int targetZ, float attack, float halfRadius, BaseNPC npc, bool armorHostility)
		{
			return this.Add(new NPC270Bullet(LoadPrefab("DynamicObject/NPC270Bullet"), x, height, z, this.NextId(), targetX, targetZ, attack, halfRadius, npc));
		}

		/// <summary>NPC_160's bomb, thrown from (x, height, z) toward a target point.</summary>
		public NPC160Throw CreateNPC160Throw(int x, int height, int z, int targetX, int targetZ, float atk, float halfRadius, float force, BaseNPC npc)
		{
			return this.Add(new NPC160Throw(LoadPrefab("DynamicObject/NPC160Throw"), x, height, z, targetX, targetZ, this.NextId(), atk, halfRadius, force, npc));
		}

		/// <summary>
		/// A monster of the given NPC type that an object turns into at x, z, facing the player; made
		/// by the NPC manager, which hands back its instance id.
		/// </summary>
		public int DC_Create_Monster(int npcType, int x, int z)
		{
			bool isFacingLeft = x > MonoBasicLevel.levelManager.GetPlayer().GetPosition().x;
			return MonoBasicLevel.levelManager.arnm().CreateNPC(npcType, x, z, isFacingLeft, null, null, 0);
		}

		/// <summary>An explosion that an enemy's object sets off at a point.</summary>
		public BaseExplosionForNPC DC_Create_ExplosionForNPC(Vector3 position, BaseNPC attacker, List<int> hitTypes, float damagePhy, float damageCrit, float radius, float staggerRatioMin, float staggerRatioMax, float findRemoveDelay, float duration, float splash, AttackData.AttackType attackType, System.Action<Vector3> onSplash)
		{
			return this.Add(new BaseExplosionForNPC(LoadPrefab("DynamicObject/BaseExplosion"), this.NextId(), position, attacker, hitTypes, damagePhy, damageCrit, radius, staggerRatioMin, staggerRatioMax, findRemoveDelay, duration, splash, attackType, onSplash));
		}

		/// <summary>An explosion that a player's weapon or pet sets off at a point.</summary>
		public BaseExplosion agvv(Vector3 position, BasicPlayer player, BasePlayerState playerState, List<int> layers, float damageMax, float critParam, float explosionRadius, float forceMax, float forceMin, float damageMin, float damageDelay, float areaEffectDelay, float duration, float explodeCallbackDelay, AttackData.AttackType type, System.Action<Vector3> explodeCallback)
		{
			return this.Add(new BaseExplosion(LoadPrefab("DynamicObject/BaseExplosion"), this.NextId(), position, player, playerState, layers, damageMax, critParam, explosionRadius, forceMax, forceMin, damageMin, damageDelay, areaEffectDelay, duration, explodeCallbackDelay, type, explodeCallback));
		}

		/// <summary>A pet's attack at a point: the targets of the given types that its shape covers take the attack data.</summary>
		public BasePetAttack agvv(Vector3 position, BasePet pet, AttackShapeData shape, List<int> hitTypes, AttackData attackData, float energyRecovery, float remainTime, float splash, float duration, System.Action<Vector3> onSplash, System.Action<BaseExplosion> onRelease)
		{
			return this.Add(new BasePetAttack(LoadPrefab("DynamicObject/BaseExplosion"), this.NextId(), position, pet, shape, hitTypes, attackData, energyRecovery, remainTime, splash, duration, onSplash, onRelease));
		}

		/// <summary>One blade of a pet's blade shower at x, z: its attack, how far it sees, whether it drops a magic item, and the summon attack it adds.</summary>
		public PetInfiniteBlade CreateInfiniteBladeData(BasePet pet, int x, int z, float attack, float sightRange, bool isMagicItem, float summonAttack)
		{
			return this.Add(new PetInfiniteBlade(LoadPrefab("Pet/Skills/InfiniteBlade/InfiniteBlade"), pet, x, z, attack, sightRange, isMagicItem, summonAttack));
		}

		/// <summary>The sword wave a player's blade sends from a point at speed (negative to the left), gliding for the given length.</summary>
		public SwordWave agvv(Vector3 position, float speed, float attack, float glide, float gradeParam, BasicPlayer player, int ownerId, int skillId, BasePlayerState weapon)
		{
			return this.Add(new SwordWave(LoadPrefab("DynamicObject/SwordWave"), position, ownerId, speed, attack, glide, gradeParam, player, skillId, weapon));
		}

		/// <summary>The ice ball a player's placed battery fires from x, z at speed (negative to the left): its attack, range and the two effect values, its owner's id and weapon.</summary>
		public IceBallBullet agvv(int x, int z, float speed, float attackPower, float range, float dslt, float dobt, BasicPlayer player, int ownerId, int skillId, BasePlayerState state)
		{
			return this.Add(new IceBallBullet(LoadPrefab("DynamicObject/IceBallBullet"), x, z, this.NextId(), speed, attackPower, range, dslt, dobt, player, ownerId, skillId, state));
		}

		/// <summary>The gene ball a player's blade throws from a point at speed (negative to the left).</summary>
		public GeneBall agvv(Vector3 position, float speed, float attack, float dslt, float dobt, BasicPlayer player, BasePlayerState weapon)
		{
			return this.Add(new GeneBall(LoadPrefab(DynamicObjectData.GetObjPathByID(DynamicObjectData.ID_NPC400_RUBBER_HIT)), position, this.NextId(), player, speed, attack, dslt, dobt, weapon));
		}

		/// <summary>A golden dite a player's blade scatters from a point.</summary>
		public GoldenDite agvv(Vector3 position, BasicPlayer player)
		{
			return this.Add(new GoldenDite(LoadPrefab("DynamicObject/GoldenDite"), this.NextId(), position, player));
		}

		/// <summary>The soul cut a player's blade casts at the player: its damage, its reach and the swing's crit.</summary>
		public SeeleCut agvv(BasicPlayer player, float damage, float reach, bool isCritical)
		{
			return this.Add(new SeeleCut(LoadPrefab("DynamicObject/SeeleCut"), this.NextId(), player, damage, reach, isCritical, MonoBasicLevel.levelManager.arnt().apay));
		}

		#endregion

		#region NPC_420's gas, shots, traps and stones

		public List<BaseDynamicObject> GetDynamicObjects(int[] objectTypes, int ownerId) => this.agvv(objectTypes, ownerId);
		public bool HasEntityOfType(int[] objectTypes) => this.agvv(objectTypes, -1).Count > 0;

		public NPC420IceGas CreateIceGas(BaseNPC npc, int x, int z, float interval, float frozenTime, float attackRatio, float attackPercentage)
		{
			return this.Add(new NPC420IceGas(LoadPrefab("DynamicObject/NPC420IceGas"), x, z, this.NextId(), npc, interval, frozenTime, attackRatio, attackPercentage));
		}

		public NPC420BigShotBullet CreateBigShot(BaseNPC npc, int x, int z, float speed, float normalAttackPercentage, float normalAttackStunTime, float attackRatio, float attackPercentage)
		{
			return this.Add(new NPC420BigShotBullet(LoadPrefab("DynamicObject/NPC420BigShotBullet"), x, z, this.NextId(), npc, speed, normalAttackPercentage, normalAttackStunTime, attackRatio, attackPercentage));
		}

		public NPC420PistolBullet CreatePistolBullet(BaseNPC npc, int x, int z, float speed, float attackRatio, float attackPercentage)
		{
			return this.Add(new NPC420PistolBullet(LoadPrefab("DynamicObject/NPC420PistolBullet"), x, z, this.NextId(), npc, speed, attackRatio, attackPercentage));
		}

		public NPC420Place CreatePlace(BaseNPC npc, int x, int z, float attackRatio, float attackPercentage, float attackFloatingTime, float attackSpeedDampRatio, float attackSpeedDampTime)
		{
			return this.Add(new NPC420Place(LoadPrefab("DynamicObject/EmptyParticleObject"), x, z, this.NextId(), npc, attackRatio, attackPercentage, attackFloatingTime, attackSpeedDampRatio, attackSpeedDampTime));
		}

		public NPC420Throw CreateThrow(BaseNPC npc, int x, int z, float impactRadius, float innerPower, float outerPower, float innerResist, float outerResist)
		{
			return this.Add(new NPC420Throw(LoadPrefab("DynamicObject/EmptyParticleObject"), x, z, this.NextId(), npc, impactRadius, innerPower, outerPower, innerResist, outerResist));
		}

		public NPC420Stone CreateStone(BaseNPC npc, int x, int z, int lane, System.Action<int> onDestroyed, float originalHp, float explosionDamage, float hpDrainRate, float hpDamageRate, float hitSelfResist, float hitReaction)
		{
			return this.Add(new NPC420Stone(LoadPrefab("DynamicObject/NPC420Stone"), x, z, this.NextId(), npc, lane, onDestroyed, originalHp, explosionDamage, hpDrainRate, hpDamageRate, hitSelfResist, hitReaction));
		}

		public NPC420IceSpear CreateIceSpear(BaseNPC npc, int x, int z, float attackRatio)
		{
			return this.Add(new NPC420IceSpear(LoadPrefab("DynamicObject/NPC420IceSpear"), x, z, this.NextId(), npc, attackRatio));
		}

		/// <summary>One pellet of NPC_420's shotgun; the faction is the caster's own and the pellet needs no more of it.</summary>
		public NPC420ShotgunBullet CreateShotgunBullet(Vector3 position, float speed, float deadTime, float angle, float power, float stiffTime, float rotation, BaseNPC caster, float faction, float resist, float mimesis)
		{
			return this.Add(new NPC420ShotgunBullet(LoadPrefab("DynamicObject/NPC420ShotgunBullet"), position, this.NextId(), speed, deadTime, angle, power, stiffTime, rotation, caster, resist, mimesis));
		}

		/// <summary>
		/// The thunder a world boss calls down on a player at x, z; its three values go to the
		/// thunder in the order given.
		/// </summary>
		public NPCElectThunder GenerateElectThunder(int x, int z, float damage, float duration, float range)
		{
			return this.Add(new NPCElectThunder(LoadPrefab("DynamicObject/BossThunder"), x, z, this.NextId(), damage, duration, range));
		}

		/// <summary>A tombstone NPC_430 raises at x, z, with its health and the time it stays.</summary>
		public NPC430Tombstone agvv(BaseNPC npc, int x, int z, float originalHp, float stageTime)
		{
			return this.Add(new NPC430Tombstone(LoadPrefab("DynamicObject/NPC430Tombstone"), x, z, this.NextId(), npc, originalHp, stageTime));
		}

		// The fox bosses' objects. The fire pillar and the fire blast carry their camp id last;
		// the stone and the fireball belong to the fox that makes them, whose id they keep.
		public T CreateDynamicFX<T>(Vector3 position, float chargeTime, float smallAttackRatio, float bigAttackRatio, float damageRatio, float pullAngle, float angularVelocity, float attackFlyAngle, float staggerValue, BaseNPC owner, float pullStrength, float campId) where T : BaseDynamicObject
		{
			return this.Add(new NPC370FirePillar(LoadPrefab("DynamicObject/NPC370FirePillar"), position, (int)campId, chargeTime, smallAttackRatio, bigAttackRatio, damageRatio, pullAngle, angularVelocity, attackFlyAngle, staggerValue, owner, pullStrength)) as T;
		}

		public T CreateDynamicFX<T>(Vector3 position, float damageRatio, float maxDamageRatio, float attackFlyAngle, BaseNPC owner, float campId) where T : BaseDynamicObject
		{
			return this.CreateFireBlast(position, damageRatio, maxDamageRatio, attackFlyAngle, owner, campId) as T;
		}

		public T CreateDynamicFX<T>(BaseNPC owner, float x, float z, float maxHealth, float maxHitDamage, float threshold, float staggerValue, float knockbackForce, float hitCooldownTime) where T : BaseDynamicObject
		{
			return this.Add(new NPC370Stone(LoadPrefab("DynamicObject/NPC370Stone"), owner.GetInstanceId(), (int)x, (int)z, maxHealth, maxHitDamage, threshold, staggerValue, knockbackForce, hitCooldownTime)) as T;
		}

		public T CreateDynamicFX<T>(BaseNPC owner, float x, float z, float atk, float range, float force, float innerDamage, float speed) where T : BaseDynamicObject
		{
			return this.CreateFireBall(owner, x, z, atk, range, force, innerDamage, speed) as T;
		}

		public NPC370FireBlast CreateFireBlast(Vector3 position, float damageRatio, float maxDamageRatio, float attackFlyAngle, BaseNPC owner, float campId)
		{
			return this.Add(new NPC370FireBlast(LoadPrefab("DynamicObject/NPC370FireBlast"), position, (int)campId, damageRatio, maxDamageRatio, attackFlyAngle, owner));
		}

		public NPC370FireBall CreateFireBall(BaseNPC owner, float x, float z, float atk, float range, float force, float innerDamage, float speed)
		{
			return this.Add(new NPC370FireBall(LoadPrefab("DynamicObject/NPC370FireBall"), owner.GetInstanceId(), x, z, atk, range, force, innerDamage, speed));
		}

		/// <summary>
		/// An NPC attack of the given shape at a position: its damage, the radius and stagger
		/// ratios, when it looks for its targets, how long it stays and its splash time. A
		/// shape that has a range gives the radius itself.
		/// </summary>
		public BaseNPCAttack ApplyAttack(Vector3 position, BaseNPC attacker, List<int> hitTypes, AttackShapeData shape, float damagePhy, float damageCrit, float radius, float staggerRatioMin, float staggerRatioMax, float findRemoveDelay, float duration, float splash, AttackData.AttackType attackType, System.Action<Vector3> onSplash, System.Action<BaseExplosionForNPC> onDestroyed)
		{
			return this.Add(new BaseNPCAttack(LoadPrefab("DynamicObject/BaseExplosion"), this.NextId(), position, attacker, hitTypes, shape, damagePhy, damageCrit, staggerRatioMin, staggerRatioMax, findRemoveDelay, duration, splash, attackType, onSplash, onDestroyed));
		}

		/// <summary>
		/// A shot of the given damage that strikes at once the players in the bar of the given half
		/// lengths around x, z; it steps power by the attacker's attack config.
		/// </summary>
		public BaseNPCAttack ApplyAttack(int x, int z, float damage, float halfLengthX, float halfLengthZ, int attackCfgId, BaseNPC attacker)
		{
			AttackShape_Bar bar = new AttackShape_Bar();
			bar.length = 2f * halfLengthX;
			bar.depth = 2f * halfLengthZ;
			bar.isRightFaced = attacker.IsFacingRight();
			BaseNPCAttack attack = this.ApplyAttack(new Vector3(x, 0f, z), attacker, new List<int> { 1 }, bar, damage, damage, 0f, 0f, 0f, 0f, 0f, 0f, AttackData.AttackType.None, null, null);
			attack.fixedDeltaPowerAdd = attackCfgId;
			return attack;
		}

		#endregion
	}
}
