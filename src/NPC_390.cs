/*
 * Drives an NPC that moves around a target point, drops LavaBreath objects and takes part in a
 * burst attack shared by every instance of its class. Each instance runs a state machine in odp: 0
 * is the birth countdown, 1 is active, 2 is the skill, and 3 is a countdown that ends in
 * oav.aozw(6). __n4e399d0536e9eb556ea05e7c advances that machine, and __nca6c6588fa01171b20074034
 * keeps the Animator and the attached LavaBreath in step with it. Static fields hold state shared
 * by all instances: the alive count, the summed pressure and the burst counters. The static rmc
 * tick reads that state, and rmb resets it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan {

public class NPC_390: BaseNPCG, IWeaponAbuser {
    protected const int SpawnCount = 4;
    protected const float ReturnDuration = 5.0f;
    protected const float NearDistance = 300.0f;
    protected const float FarDistance = 600.0f;
    protected const float WanderRange = 200.0f;
    protected const float MaxDepthGap = 400.0f;
    protected const float ReturnHoldTime = 2.0f;
    private const float LavaCellSize = 100.0f;
    private const float LavaBreathRadius = 12.0f;
    protected const int SkillModeLocal = 1;
    protected const int SkillModeGlobal = 2;
    protected const float LavaBreathValue = 100f;

    /// <summary>
    /// Set to the same type code that the constructor passes to oia.
    /// </summary>
    protected int npcType;
    /// <summary>
    /// Raised in the constructor and lowered on death. The static rmc tick does nothing while this
    /// is zero or below, and aplt returns it.
    /// </summary>
    protected static int aliveCount = 0;

    protected float randomActionTimer;
    protected float wanderTimer;
	/// <summary>
	/// The offset from the current position that UpdateMoveTarget steers toward. It stays between
	/// frames, so a wander choice holds until wanderTimer runs out.
	/// </summary>
	protected Vector3 moveOffset;
    /// <summary>
    /// While this is positive, UpdateMoveTarget ignores every other target and heads for
    /// returnTarget.
    /// </summary>
    protected float returnTimer;
    protected Vector3 returnTarget;

    protected int breathCount;
    protected float lavaDamage;
    protected float breathRange;
    protected float skillInterval;
    protected float skillTimer;
    protected LavaBreath lavaBreath;

    protected bool canUseBurst;
    protected float burstInterval;
    protected float burstTimer;

    /// <summary>
    /// Static fields like this one are shared by all instances. The constructor rewrites the
    /// cooldown values each time an instance is built, so the last one built sets them.
    /// </summary>
    protected static float burstCommonCooldown;
    protected static float burstCooldownTimer;
    protected static float burstStepDelay;
    protected static float burstDelay;
    /// <summary>
    /// The number of lava breath triggers in one burst. rmc also compares burstRemaining to this
    /// value to spot the first wave.
    /// </summary>
    protected static int burstWaveCount = 15;
    protected static int burstRemaining = 0;

    /// <summary>
    /// Set by apls while it runs, so that rmc does not start a second coroutine while one burst is
    /// still going.
    /// </summary>
    protected static bool burstRunning = false;
    protected int skillMode;
    protected float pressureWeight;
    /// <summary>
    /// The sum of pressureWeight over living instances. It scales the common cooldown in rmc.
    /// </summary>
    protected static float totalPressure;
    protected static float commonCooldown;
    protected static float commonCooldownTimer;
	
    protected float weaponRate=5f;
    protected float weaponDamage;
	
    public NPC_390(GameObject a, int b, int g, bool i, int r, List<int> w, List<int> x, List<int> y, List<int> z, List<int> @as, bool by, bool @do, int go)
    {
        // id is the level value from aroz(). It selects the per-level numbers, while @if, taken
        // later from ogc(w), selects the per-variant skill numbers.
        int id = MonoBasicLevel.levelManager.aroz();
        this.npcType = (0x30002900);
        this.oba = 60;
        this.obb = NPC_390_Data.fbr(id);
        this.obc = 100;
        this.obd = 70f;
        this.obe = 80f;
        this.obf = 120f;
        this.obg = 1f;
        this.obh = 866f;
        this.obi = 2800f;
        this.obk = 500f;
        this.obl = 100f;
        this.obm = NPC_390_Data.apey(id);
        this.oia(a, 0x30002900, b, g, r, w, x, y, z, @as, by, @do, go);
        int @if = this.ogc(w);
		
        this.breathCount = NPC_390_Data.apfb(@if);
        this.lavaDamage = NPC_390_Data.fbs(id);
		this.weaponDamage = NPC_390_Data.fbt(id);
        this.breathRange = NPC_390_Data.fbw(@if);
        this.skillInterval = NPC_390_Data.fbv(@if);
        this.canUseBurst = NPC_390_Data.apez(@if);
        this.burstInterval = NPC_390_Data.fby(@if);
        // This and the other static cooldowns are written again by each new instance.
        burstCommonCooldown = NPC_390_Data.fbs();
        burstStepDelay = .3f;
        this.pressureWeight = NPC_390_Data.fbx(@if);
        commonCooldown = NPC_390_Data.fbr();
        SuperDebug.Log(10, "CURRbuseCommonCD=" +commonCooldown+"!!!!!!!!!!!!!!");

        // When this check passes, the generic fields odm and ofb replace the table damage values.
        if (this.__nd06c8c4e25bc1b0d9a54de5e())
        {
            this.lavaDamage = odm;
			this.weaponDamage = UniqueNPCData.GetAttack(ofb);
        }
        // Timing table. Index 0 is the birth time used by state 0, and index 2 (2.5 after the next
        // line) is the skill length used by state 2.
        this.odo = new float[] { .67f, 0.0f, 0.0f, 3.4f, 3.4f, 3.4f };
        this.odo[2] = 2.5f;
        this.__naf6e7a8f6997348343d9e0e7(i);
        this.oht = "BaseLayer.NPC_390Born";
        this.ohu = "BaseLayer.NPC_390Run";
        this.ohv = "BaseLayer.NPC_390Skill";
        this.ohw = "BaseLayer.NPC_390Die_1";
        this.ohx = "BaseLayer.NPC_390Die_2";
        this.ohy = "BaseLayer.NPC_390Die_3";
        // A non-looping "Chain" sound, built per instance and added to oax.
        AudioSource audioSource = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/Chain"))).GetComponent<AudioSource>();
        audioSource.loop = false;
        this.oax.Add(audioSource);
        // Must be matched by the decrements in the death override. Otherwise rmc keeps running and
        // the pressure scaling drifts.
        aliveCount++;
        totalPressure += pressureWeight;
    }

    protected override void __naf6e7a8f6997348343d9e0e7(bool a)
    {
        this.odt = 0f;
        this.odu = 0f;
        // Starting the skill timer at a random point in the first half of the interval spreads out
        // the first skills of NPCs spawned together.
        this.skillTimer = Random.Range(0, skillInterval / 2f);
        this.burstTimer = burstInterval;
        // The LavaBreath is created only once and kept when this method runs again. It starts at
        // the NPC's own position with lavaDamage and a value of 100.
        if (this.lavaBreath == null)
        {
            this.lavaBreath = MonoBasicLevel.levelManager.arnr().agvv(this, this.__nbd4fc42a21f1f860a1030e6e(), this.lavaDamage, 100f);
        }
        this.odr = 0f;
        this.ods = 0f;
        this.oap.GetComponent<MonoNPC390Script>().InitState(this);
        // With a false argument the NPC starts in the state 0 birth countdown of odo[0] (0.67 s).
        // With true it goes straight to state 1.
        if (!a)
        {
            this.odp = 0;
            this.odq = this.odo[0];
            this.__n1b47e3acf9cd496936430df4();
            this.__n8f6314042f2a1bd8faa382a8(1, false);
        }
        else
        {
            this.ohs.SetInteger("State", 1);
            this.odp = 1;
        }
        // The first random action comes 0–5 s after init.
        this.randomActionTimer = Random.value * 5f;
    }

    protected override void __nca6c6588fa01171b20074034()
    {
        // Nothing is synchronised while either of these checks holds.
        if (this.__naa891924644baa2b5f8d6179() || this.__n9cf3dfc3c7e7762c2089883a())
        {
            return;
        }
        this.ohs.speed = 1f;
        AnimatorStateInfo animatorStateInfo = this.ohs.GetCurrentAnimatorStateInfo(0);
        if (animatorStateInfo.nameHash == Animator.StringToHash(this.oht))
        {
        }
        else
        {
            if (animatorStateInfo.nameHash == Animator.StringToHash(this.ohu))
            {
                // In the run animation, the playback speed is obe/obd, which is 80/70 ≈ 1.14 with
                // the constructor values. In the unique case it is multiplied by 0.7692308, giving
                // about 0.88.
                if (this.odp != 2 && this.odp != 3)
                {
                    this.ohs.speed = obe / obd*(!this.__nd06c8c4e25bc1b0d9a54de5e() ? 1f : 0.7692308f);
                    this.ohs.SetInteger("State", 1);
                }
                if (this.lavaBreath != null)
                {
                    // lvm is called in the run and death animations and lvl in the skill
                    // animation, so the breath follows the animation currently playing.
                    this.lavaBreath.lvm();
                }
            }
            else
            {
                if (animatorStateInfo.nameHash == Animator.StringToHash(this.ohw) || (animatorStateInfo.nameHash == Animator.StringToHash(this.ohx) || animatorStateInfo.nameHash == Animator.StringToHash(this.ohy)))
                {
                    this.ohs.speed = 1f;
                    this.ohs.SetInteger("State", -1);
                    if (this.lavaBreath != null)
                    {
                        this.lavaBreath.lvm();
                    }
                }
                else
                {
                    if (animatorStateInfo.nameHash == Animator.StringToHash(this.ohv))
                    {
                        this.ohs.speed = 1f;
                        if (this.odp != 3)
                        {
                            this.ohs.SetInteger("State", 1);
                        }
                        if (this.lavaBreath != null)
                        {
                            this.lavaBreath.lvl();
                        }
                    }
                }
            }
        }
        if (this.odp != 3)
        {
            // oaz picks the hit animation: OnHitRetreat when ohz was set by the damage handler,
            // plain OnHit otherwise. Both flags are cleared once oaz is false.
            if (this.oaz)
            {
                if (this.ohz)
                {
                    this.ohs.SetBool("OnHitRetreat", true);
                }
                else
                {
                    this.ohs.SetBool("OnHit", true);
                }
                this.odx.kji(3);
            }
            else
            {
                this.ohs.SetBool("OnHit", false);
                this.ohs.SetBool("OnHitRetreat", false);
            }
            // Counts down to below zero, then calls odx.kji(2) and redraws a delay of 0–5 s.
            if (this.randomActionTimer >= 0)
            {
                this.randomActionTimer -= Time.deltaTime;
            }
            if (this.randomActionTimer < 0)
            {
                this.randomActionTimer = Random.value * 5f;
                this.odx.kji(2);
            }
        }
        else
        {
            if (!this.__n988af319139bfea146ca2abd())
            {
                this.odx.kji(4);
            }
        }
        if (this.lavaBreath != null)
        {
            // The breath is kept at the NPC's own position moved one unit lower in z, every frame.
            this.lavaBreath.lvk(this.__nbd4fc42a21f1f860a1030e6e() + new Vector3(0f, 0f, -1f));
        }
    }

    protected override void __n4e399d0536e9eb556ea05e7c()
    {
        switch (this.odp)
        {
            case 0:
            {
                // State 0 counts down the birth time. The move to state 1 comes on the next frame
                // after odq reaches zero.
                this.odq -= Time.deltaTime;
                if (this.odq <= 0f)
                {
                    this.odp = 1;
                }
                return;
            }
            case 1:
            {
                // Both skill timers run down in every active frame, even while the checks below
                // block a skill, so a skill can fire as soon as they clear.
                this.skillTimer -= Time.deltaTime;
                this.burstTimer -= Time.deltaTime;
                this.apjh();
                this.UpdateMoveTarget();
                if (!this.__n05646391b345038aa5330b36())
                {
                    if (this.__n4e94a349ac855273f3075374())
                    {
                        return;
                    }
                    // A burst is allowed only when this NPC may burst, its own timer has run out
                    // and the shared cooldown has run out. Starting one resets both NPC timers and
                    // the shared cooldown and sets burstRemaining to 15. The burst itself runs in
                    // rmc, not in this instance's state.
                    if (this.canUseBurst && this.burstTimer < 0f && burstCooldownTimer < 0f)
                    {
                        this.skillTimer = this.skillInterval;
                        this.burstTimer = this.burstInterval;
                        burstCooldownTimer = burstCommonCooldown;
                        burstDelay = .1f;
                        burstRemaining = burstWaveCount;
                        return;
                    } else if (this.breathCount > 0 && this.skillTimer < 0f)
                    {
                        this.odp = 2;
                        this.odq = this.odo[2];
                        this.ohs.SetInteger("State", 2);
                        this.skillMode = SkillModeLocal;
                        this.skillTimer = this.skillInterval;
                    }
                    return;
                }
                else
                {
                    return;
                }
            }
            case 2:
            {
                this.__nbbd1748549b34a7a5d455ebf();
                this.odq -= Time.deltaTime;
                if (this.odq < 0f)
                {
                    // Even after the skill time has run out, the NPC stays in state 2 while
                    // oay.arek() holds.
                    if (!this.oay.arek())
                    {
                        this.odp = 1;
                    }
                }
                return;
            }
            case 3:
            {
                this.__ne07b7ccc462a059149c33aed();
                this.odq -= Time.deltaTime;
                // In state 3, aozw(6) is requested at most once, when odq reaches 0.72 s or less,
                // guarded by aozx().
                if (this.odq <= 0.72f && !this.oav.aozx())
                {
                    this.oav.aozw(6);
                }
                return;
            }
        }
        // Reached only for an odp value outside 0–3.
        throw new MoleExceptions.InvalidStateException();
    }

    protected void UpdateMoveTarget()
    {
        if (this.__na55d69c8253f3bee6326d2ea() || !this.__ne7cf46a078fed4fafd0b5e3a())
        {
            return;
        }
        Vector3 position = this.oar.position;

        // When __n025988bb70dbf30b6dc64ff8 holds, the NPC heads straight for the arnk() position.
        // Otherwise it picks an offset based on its distance to that position.
        if (this.__n025988bb70dbf30b6dc64ff8())
        {
            position = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e();
        }
        else {
			// Closer than 300: each axis gets an offset of up to 200 away from the target. For
			// example, with the target at larger x, num is +1 and the x offset lies in [-200, 0].
			if(Vector3.Distance( MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e() , this.oar.position ) < NPC_390.NearDistance)
			{
				float num = Mathf.Sign(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().x - this.oar.position.x);
				float num2 = Mathf.Sign(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().y - this.oar.position.y);
				float num3 = Mathf.Sign(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z - this.oar.position.z);
				this.moveOffset = new Vector3(-Random.value * WanderRange*num, -Random.value * WanderRange*num2, -Random.value * WanderRange*num3);
			}else if(Vector3.Distance( MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e() , this.oar.position ) > NPC_390.FarDistance){
				// Farther than 600: the whole gap to the target becomes the offset.
				this.moveOffset = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e() - this.oar.position;
			}else{
				// Between 300 and 600: every 2–4 s a new offset is chosen, uniform in [-100, 100)
				// on each axis.
				this.wanderTimer -= Time.deltaTime;
				if (this.wanderTimer < 0f)
				{
					this.wanderTimer = Random.value * 2f + 2f;
					this.moveOffset = new Vector3(Random.value * WanderRange - WanderRange/2, Random.value * WanderRange - WanderRange/2, Random.value * WanderRange - WanderRange/2);
				}
			}
			
			// When the z gap to the target is under 200, the z offset is replaced by a value in
			// [0, 100] or [-100, 0]. The sign depends on which side the target is on and whether
			// target z ± 200 still passes aroh() or arof().
			if(Mathf.Abs(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z - this.oar.position.z)<WanderRange){
				if (MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z < this.oar.position.z)
				{
					if (MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z + WanderRange < MonoBasicLevel.levelManager.aroh())
					{
						this.moveOffset.z = Random.value * (WanderRange/2);
					}
					else
					{
						this.moveOffset.z = Random.value * -(WanderRange/2);
					}
				}
				else
				{
					if (MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z - WanderRange > MonoBasicLevel.levelManager.arof())
					{
						this.moveOffset.z = Random.value * -(WanderRange/2);
					}
					else
					{
						this.moveOffset.z = Random.value * (WanderRange/2);
					}
				}
			}else{
				// When the z gap is over 400, the z offset becomes up to 100 toward the target's
				// z. For gaps from 200 to 400, the z offset chosen above is kept.
				if(Mathf.Abs(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z - this.oar.position.z)>MaxDepthGap){
					this.moveOffset.z = Mathf.Sign(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z - this.oar.position.z)
										*Random.value * (WanderRange/2);
				}
			}
			
			position = this.oar.position + this.moveOffset;
        }
        // An active return hold beats the oex and oez offsets. Those apply, in that order of
        // priority, only when no return is running.
        if (this.returnTimer > 0f)
        {
            this.returnTimer -= Time.deltaTime;
            position = this.returnTarget;
        }
        else
        {
            if (this.__n4e94a349ac855273f3075374())
            {
                position = (this.oar.position + this.oex);
            }
            else
            {
                if (this.__n05646391b345038aa5330b36())
                {
                    position = (this.oar.position + this.oez);
                }
            }
        }
        Vector2 vector = MonoBasicLevel.levelManager.ahak(this.__nbd4fc42a21f1f860a1030e6e());
        // ahak gives an allowed x range as (min, max) for the NPC's position. When x leaves it and
        // no return is running, a 2-second return target is set.
        if (this.oar.position.x > vector.y || this.oar.position.x < vector.x)
        {
            if (this.returnTimer <= 0f)
            {
                position.x = (float)((MonoBasicLevel.levelManager.aron() + MonoBasicLevel.levelManager.arop()) / 2);
                // x is set midway between aron() and arop(). z is set to whichever of arof() and
                // aroh() is nearer to the arnk() z. y is derived from z with LevelConstants.agxh,
                // as in SpawnLavaBreaths.
                position.z = ((Mathf.Abs(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z - MonoBasicLevel.levelManager.aroh()) > Mathf.Abs(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e().z - MonoBasicLevel.levelManager.arof())) ? MonoBasicLevel.levelManager.arof() : MonoBasicLevel.levelManager.aroh());
                position.y = position.z * LevelConstants.agxh;
                this.returnTarget = position;
                this.returnTimer = ReturnHoldTime;
            }
        }
        // Whatever target was chosen is passed to CollisionManager.kjs once per call.
        CollisionManager.kjs(this, position);
    }

    protected override void __ne8fbc046b37b15f6f6b27470()
    {
        if (this.oay.arek())
        {
            return;
        }
        this.odv = MonoBasicLevel.levelManager.arnk();
    }

    public override void __n86b0fd7a0f97f4f4c0be18e2(int a, float b)
    {
        if (this.oay.arek())
        {
            return;
        }
        // Incoming damage is scaled by obv, obp and the NPCData.cbf factor for this level and
        // variant before it is used.
        a = (int)((float)a * (this.obv * this.obp * NPCData.cbf(MonoBasicLevel.levelManager.aroz(), this.ogc(null))));
        if (this.odp != 3)
        {
            // Hits taken in states 2 and 3 change nothing. Any other state is forced to 1.
            if (this.odp != 2)
            {
                this.odp = 1;
                if (this.odh)
                {
                    this.odh = false;
                    this.__n48a107005a3501ec9657e995();
                }
                // Knockback is built up by splitting the amount along angle b. For example, 10 at
                // b = 0 adds 10 to odr and 0 to ods. ohz then selects the retreat hit animation.
                this.odr += (float)a * Mathf.Cos(b);
                this.ods += (float)a * Mathf.Sin(b);
                this.ohz = true;
            }
        }
    }

    protected override void __n1151f11ed415c0ac26da23db()
    {
        // This interaction passes this fixed list of codes to InteractiveManager.apis.
        InteractiveManager.apis(this, this.odv as ICollision, new int[]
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

    protected override bool __na3dd7964fff3953d5db8b671()
    {
        bool result = base.__na3dd7964fff3953d5db8b671();
        return result;
    }

    public override void __n48a107005a3501ec9657e995()
    {
        base.__n48a107005a3501ec9657e995();
    }

    public override void __n2e8646699a09ccbf73a50181(bool a, bool b)
    {
        base.__n2e8646699a09ccbf73a50181(a, b);
        // The death state is chosen at random: 5 for values below 0.35, 4 below 0.7, else 3. oem
        // forces 5.
        if (!this.__n988af319139bfea146ca2abd())
        {
            int num;
            float value = UnityEngine.Random.value;
            if (value < 0.35)
            {
                num = 5;
            }
            else if (value < 0.7)
            {
                num = 4;
            }
            else
            {
                num = 3;
            }
            if (this.oem)
            {
                num = 5;
            }
            this.ohs.SetInteger("State", num);
        }
        // Undoes the constructor's additions to the shared counters.
        aliveCount--;
        totalPressure -= pressureWeight;
        if (this.lavaBreath != null)
        {
            // Setting the field to null after lvj keeps the other release path below, and every
            // per-frame null check, from touching the breath again.
            this.lavaBreath.lvj();
            this.lavaBreath = null;
        }
    }

    public override void __n064b59039fc2d97b04d82933()
    {
        base.__n064b59039fc2d97b04d82933();
        if (this.lavaBreath != null)
        {
            this.lavaBreath.lvj();
            this.lavaBreath = null;
        }
    }

    public void rlz()
    {
        // Only the local mode spawns here. In the global mode set by rma this method does nothing.
        if (this.skillMode == SkillModeLocal)
        {
            A.eq.aort();
            for (int i = 0; i < this.breathCount; i++)
            {
                // Each of breathCount attempts picks its own centre. A Vector3.zero result counts
                // as failure and is skipped, so fewer groups may be spawned.
                Vector3 vector = this.FindSkillPosition();
                if (vector != Vector3.zero)
                {
                    this.SpawnLavaBreaths(vector);
                }
            }
            A.eq.aors();
        }
    }

    public override int __n452ba1ddef80246c48be7690()
    {
        return 100;
    }

    private void SpawnLavaBreaths(Vector3 center)
    {
        // breathRange / 100 rounded gives the cells per side, and the loop spawns cells² breaths.
        // For example, a range of 300 gives 3, so 9 breaths are spawned.
        int cells = Mathf.RoundToInt(this.breathRange / LavaCellSize);
        // The offsets are limited so that centre plus offset stays between aron() and arop() in x
        // and between arof() and aroh() in z.
        float maxX = Mathf.Min(this.breathRange, MonoBasicLevel.levelManager.arop() - center.x);
        float minX = Mathf.Max(-this.breathRange, MonoBasicLevel.levelManager.aron() - center.x);
        float minZ = Mathf.Max(-this.breathRange, MonoBasicLevel.levelManager.arof() - center.z);
        float maxZ = Mathf.Min(this.breathRange, MonoBasicLevel.levelManager.aroh() - center.z);
        // When ahax fails for the centre, the x limits go back to ±breathRange while the z limits
        // stay.
        if (!MonoBasicLevel.levelManager.ahax(center.x, center.z))
        {
            maxX = this.breathRange;
            minX = -this.breathRange;
        }
        for (int i = 0; i < cells * cells; i++)
        {
            float offsetX = Random.Range(minX, maxX);
            float offsetZ = Random.Range(minZ, maxZ);
            Vector3 position = center + new Vector3(offsetX, offsetZ * LevelConstants.agxh, offsetZ);
            // Each breath uses lavaDamage, radius 12 and value 100.
            MonoBasicLevel.levelManager.arnr().agvv(this, position, this.lavaDamage, LavaBreathRadius, LavaBreathValue);
        }
    }

    private Vector3 FindSkillPosition()
    {
        Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
        // Starts from the NPC's own position. Only when a type 0x20003000 object is found there
        // does it retry random points inside the level bounds shrunk by breathRange.
        ICollision hit = CollisionManager.kjs(this, new int[] { 0x20003000 }, 3);
        if (hit != null)
        {
            int tries = 0;
            float x = 0f;
            float z = 0f;
            do
            {
                Vector3 playerPosition = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e();
                x = Random.Range(MonoBasicLevel.levelManager.aron() + this.breathRange, MonoBasicLevel.levelManager.arop() - this.breathRange);
                z = Random.Range(MonoBasicLevel.levelManager.arof() + this.breathRange, MonoBasicLevel.levelManager.aroh() - this.breathRange);
                position = new Vector3(x, playerPosition.y, z);
                tries++;
                hit = CollisionManager.kjs(x, z, new int[] { 0x20003000 });
                // tries is checked after each draw. A free point found on tries 1 to 5 is
                // returned, and the sixth draw returns Vector3.zero without being used.
                if (tries > 5)
                {
                    return Vector3.zero;
                }
            } while (hit != null);
        }
        return position;
    }

    public void rma()
    {
        // Takes effect only from the active state 1. It starts the same state 2 skill as the local
        // path but does not reset skillTimer.
        if (this.odp == 1)
        {
            this.odp = 2;
            this.odq = this.odo[2];
            this.ohs.SetInteger("State", 2);
            this.skillMode = SkillModeGlobal;
        }
    }

    public static void rmb()
    {
        aliveCount = 0;
        totalPressure = 0;
        burstCooldownTimer = NPC_390_Data.fbs();
        burstDelay = 0;
        burstRemaining = 0;
        burstRunning = false;
        // totalPressure was just set to 0. Mathf.Log(0) is negative infinity, so the clamp gives 0
        // and the timer starts at the full NPC_390_Data.fbr() value.
        commonCooldownTimer = NPC_390_Data.fbr() * (1f - Mathf.Clamp(Mathf.Log(totalPressure) / Mathf.Log(100f),0f,0.5f));
    }

    /// <summary>
    /// Static per-frame tick shared by all instances. It does nothing while arpa() holds or no
    /// instance is alive.
    /// </summary>
    public static void rmc()
    {
        if (MonoBasicLevel.levelManager.arpa())
        {
            return;
        }
        if (aliveCount <= 0)
        {
            return;
        }
        burstCooldownTimer -= Time.deltaTime;
        // A burst armed by an instance starts here. On the first wave, with burstRemaining still
        // 15, each living NPC_390 that fails __n025988bb70dbf30b6dc64ff8 is sent into its global
        // skill.
        if (burstRemaining > 0 && !burstRunning)
        {
            if (burstRemaining == burstWaveCount)
            {
                List<BaseNPC> list = MonoBasicLevel.levelManager.arnm().GetLivingNPC();
                for (int i = 0; i < list.Count; i++)
                {
                    BaseNPC baseNPC = list[i];
                    if (baseNPC is NPC_390)
                    {
                        if (!(baseNPC as NPC_390).__n025988bb70dbf30b6dc64ff8())
                        {
                            (baseNPC as NPC_390).rma();
                        }
                    }
                }
            }
            // Unity runs a coroutine up to its first yield inside StartCoroutine, so burstRunning
            // is already true before the next frame's check.
            MonoBasicLevel.levelManager.ahaj.StartCoroutine(apls());
        }
        if (commonCooldownTimer > 0f)
        {
            commonCooldownTimer -= Time.deltaTime;
            if (commonCooldownTimer <= 0f && totalPressure != 0f)
            {
                // The next cooldown is commonCooldown × (1 − clamp(log P / log 100, 0, 0.5)). P =
                // 1 gives the full time, P = 10 gives half, and anything from 10 up is capped at
                // half.
                commonCooldownTimer = commonCooldown * (1f - Mathf.Clamp(Mathf.Log(totalPressure) / Mathf.Log(100f),0f,0.5f));
                List<BaseNPC> list = MonoBasicLevel.levelManager.arnm().GetLivingNPC();
                for (int i = 0; i < list.Count; i++)
                {
                    BaseNPC baseNPC2 = list[i];
                    if (baseNPC2 is NPC_390)
                    {
                        if ((baseNPC2 as NPC_390).__ne7cf46a078fed4fafd0b5e3a())
                        {
                            InteractiveManager.apis(baseNPC2, MonoBasicLevel.levelManager.arnk(), new int[]
                            {
                                52
                            });
                            // Only the first living NPC_390 that passes
                            // __ne7cf46a078fed4fafd0b5e3a gets interaction 52 with arnk() in each
                            // cycle.
                            return;
                        }
                    }
                }
            }
        }
    }

    public static System.Collections.IEnumerator apls()
    {
        burstRunning = true;
        // After a 1.5 s lead-in, one random existing type 0x20003000 object is triggered with lni
        // every 0.3 s. The list is fetched again after each step because triggered objects may be
        // gone.
        yield return new WaitForSeconds(1.5f);
        List<BaseDynamicObject> breaths = MonoBasicLevel.levelManager.arnr().agvv(new int[] { 0x20003000 }, -1);
        while (breaths.Count > 0 && burstRemaining > 0)
        {
            int index = Random.Range(0, breaths.Count);
            (breaths[index] as EnvLavaBreath).lni();
            burstRemaining--;
            yield return new WaitForSeconds(burstStepDelay);
            // The burst pauses, without using up steps, while arpa() holds.
            while (MonoBasicLevel.levelManager.arpa())
            {
                yield return null;
            }
            breaths = MonoBasicLevel.levelManager.arnr().agvv(new int[] { 0x20003000 }, -1);
        }
        // Ends when no objects remain or all 15 steps are used. burstRemaining is cleared either
        // way, so an unfinished burst is not resumed.
        burstRunning = false;
        burstRemaining = 0;
    }

    public float GetWeaponAbuseDuration()
    {
        return weaponRate;
    }

    public float GetWeaponAbuseRatio()
    {
        return weaponDamage;
    }

    // The two values above under the names IWeaponAbuser declares.

	public static int aplt() {
		return aliveCount;
	}
}
}
