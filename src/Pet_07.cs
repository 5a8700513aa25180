/*
 * Drives a pet that trails its owner (rxh), lobs an animated bomb, dashes forward for a strike,
 * and runs a timed laser super with screen tinting, ray effects and repeated particle bursts on
 * nearby NPCs. The constructor helper copies tuning from Pet_07_Data and builds the gun-fire
 * helper, and the skill setup method fills damage and crit fields from PetMeta by skill name. The
 * per-frame update maps the current animator state to a value in ryr, and
 * __n3b1b07a15d2ef91320f5ba77 reads it: 0xc9 gives laser hit data, anything else gives strike
 * data. The laser starts in __n67399f7b7b578ddfb367d6e7, whose coroutine apmn clears isLaserIdle
 * and loads laserTimeLeft; UpdateLaser counts that down each frame until it sets the flag back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QuavaVan
{
    public class Pet_07 : BasePet, IHalter
    {
        /// <summary>
        /// The values 11 to 15 equal the keys under which __naa41ac85f24472e7b23a6429 registers the
        /// five sounds in ryo; the methods below pass the literal numbers to rzl rather than these
        /// names.
        /// </summary>
        public const int sdq = 11;
        public const int sdr = 12;
        public const int sds = 13;
        public const int sdt = 14;
        public const int sdu = 15;
        /// <summary>
        /// Seconds of laser still to run: apmn loads it from laserDuration, UpdateLaser counts it
        /// down, and while the animator is in Pet_07Super2 a value of zero or less sets the
        /// SuperFinishi trigger.
        /// </summary>
        protected float laserTimeLeft;
        /// <summary>
        /// Countdown to the next laser tick; apmn sets it to 0.2 so the first tick lands about 0.2
        /// s after the laser starts, and each tick reloads it from laserTickInterval.
        /// </summary>
        protected float laserTickTimer;
        /// <summary>
        /// Passed together with bombRange and bombRangeHeight into the AttackShape_Range of the
        /// bomb hit in sfb.
        /// </summary>
        protected float bombRangeWidth;
        protected float bombRangeHeight;
        /// <summary>
        /// Force used for every hit that is not a laser hit, that is whenever ryr is not 0xc9.
        /// </summary>
        protected float strikeForce;
        /// <summary>
        /// Static, so it is shared by every Pet_07: the first constructor helper to run
        /// instantiates the effect and later instances hand the same object to their own GunFirer.
        /// </summary>
        protected static GameObject gunFireEffectPrefab;
        /// <summary>
        /// Updated every frame by the per-frame update and called from sfb with the muzzle
        /// position.
        /// </summary>
        protected GunFirer gunFirer;
        protected string bombPrefabPath;
        /// <summary>
        /// X of the laser aim point: set to the pet's x when the super starts, then moved each
        /// active frame by laserDriftSpeed, positive when __n1f18d650d205d71d934c3646 returns true.
        /// At 50 per second a 5 s laser moves it 250 units.
        /// </summary>
        private float laserAnchorX = 0f;
        /// <summary>
        /// Endpoints of the bomb flight; sfb recomputes y from z with LevelConstants.agxh, and
        /// sfa(BaseExplosion) places the bomb between them.
        /// </summary>
        protected Vector3 bombStart;
        protected Vector3 bombTarget;
        /// <summary>
        /// Set to 0.4 by sfb; the bomb animator speed is its inverse, so 1 / 0.4 = 2.5 times
        /// normal.
        /// </summary>
        protected float bombFlightTime;
        /// <summary>
        /// Counted down by the per-frame update only while bombObject exists, so the bomb
        /// interpolation starts at 0 and reaches 1 after bombFlightTime.
        /// </summary>
        protected float bombFlightLeft;
        /// <summary>
        /// Instantiated on the first sfb call and reused for every later shot.
        /// </summary>
        protected GameObject bombObject;
        /// <summary>
        /// Built on the first skill setup and then shared by all instances, since it is static.
        /// </summary>
        private static Dictionary<string, int> skillKeyIndex;
        /// <summary>
        /// True outside the laser: apmn clears it after its 0.2 s wind-up and UpdateLaser sets it
        /// again once laserTimeLeft runs out. __n2b4c342f5433ebe591a1da77 returns 0x64 while it is
        /// true and 20 otherwise.
        /// </summary>
        protected bool isLaserIdle = true;
        /// <summary>
        /// The damage fields start at zero and receive ryl times a PetMeta value only when the
        /// skill setup method meets the matching skill name; a field whose skill never arrives
        /// keeps its start value.
        /// </summary>
        protected SafeFloat bombDamage = new SafeFloat(0f);
        protected SafeFloat bombRange = new SafeFloat(0f);
        protected SafeFloat bombForce = new SafeFloat(0f);
        protected SafeFloat strikeDamage = new SafeFloat(0f);
        protected SafeFloat strikeCritRate = new SafeFloat(0f);
        /// <summary>
        /// Both defaults are replaced in the constructor helper by Pet_07_Data.huo and hup.
        /// </summary>
        protected SafeFloat laserDuration = new SafeFloat(5f);
        protected SafeFloat laserTickInterval = new SafeFloat(0.5f);
        protected SafeFloat laserForce = new SafeFloat(0f);
        protected SafeFloat extraSkillValue = new SafeFloat(100f);
        protected SafeFloat laserDamage = new SafeFloat(0f);
        protected SafeFloat laserCritRate = new SafeFloat(-1f);
        /// <summary>
        /// chargePoint and chargeBonus are written only for the p_laser_ss skill; for any other pet
        /// they remain 0.
        /// </summary>
        protected SafeFloat chargePoint = new SafeFloat(0f);
        protected SafeFloat chargeBonus = new SafeFloat(0f);

        // The fields under the names Pet_08 uses for them.
        protected float sdw { get { return laserTimeLeft; } set { laserTimeLeft = value; } }
        protected SafeFloat sdy { get { return bombDamage; } }
        protected SafeFloat sdz { get { return bombRange; } }
        protected SafeFloat sea { get { return bombForce; } }
        protected float seb { get { return bombRangeWidth; } set { bombRangeWidth = value; } }
        protected float sec { get { return bombRangeHeight; } set { bombRangeHeight = value; } }
        protected float sed { get { return strikeForce; } set { strikeForce = value; } }
        protected SafeFloat see { get { return strikeDamage; } }
        protected SafeFloat sef { get { return strikeCritRate; } }
        protected SafeFloat seg { get { return laserDuration; } }
        protected SafeFloat seh { get { return laserTickInterval; } }
        protected SafeFloat sei { get { return laserForce; } }
        protected SafeFloat sej { get { return extraSkillValue; } }
        protected SafeFloat sek { get { return laserDamage; } }
        protected SafeFloat sel { get { return laserCritRate; } }
        protected SafeFloat sem { get { return chargePoint; } }
        protected SafeFloat sen { get { return chargeBonus; } }
        protected static GameObject sep { get { return gunFireEffectPrefab; } set { gunFireEffectPrefab = value; } }
        protected GunFirer seq { get { return gunFirer; } set { gunFirer = value; } }
        protected string ser { get { return bombPrefabPath; } set { bombPrefabPath = value; } }
        protected float sex { get { return bombFlightLeft; } set { bombFlightLeft = value; } }
        protected GameObject sey { get { return bombObject; } set { bombObject = value; } }
        
        /// <summary>
        /// The base constructor runs first, then the helper, then the flags. Because the helper is
        /// virtual, a derived class's override runs here before that class's own constructor body.
        /// ryd, ryb and ryc are set to true last, which replaces anything the base or the helper
        /// put there.
        /// </summary>
        public Pet_07(
            GameObject prefab, 
            int petID, 
            int level, 
            int bornAwakenLevel, 
            int skillAwakenLevel, 
            BasicPlayer petOwner) : base(prefab, petID, level, bornAwakenLevel, skillAwakenLevel, petOwner)
        {
            __nb600378ffe502ea8cfe69061(prefab, petID, level, bornAwakenLevel, skillAwakenLevel, petOwner);
            ryd = ryb = true;
            ryc = true;
        }

        /// <summary>
        /// Units per second for laserAnchorX; it is static, so a change affects every Pet_07 at
        /// once.
        /// </summary>
        protected static float laserDriftSpeed = 50f;
        
        /// <summary>
        /// Copies tuning values from Pet_07_Data, sets the bomb prefab path, loads the cut-in info
        /// and the shared gun-fire effect, builds the GunFirer, and hands this pet to the
        /// MonoPet07Scripts component on rxj.
        /// </summary>
        protected virtual void __nb600378ffe502ea8cfe69061(GameObject prefab, int petID, int level, int bornAwakenLevel, int skillAwakenLevel, BasicPlayer petOwner)
        {
            ryj = Pet_07_Data.hty;
            rxl = Pet_07_Data.htz;
            rxo = Pet_07_Data.hua;
            rxt = Pet_07_Data.hub;
            rxu = Pet_07_Data.huc;
            rxv = Pet_07_Data.hud;
            rxw = Pet_07_Data.hue;
            rxx = Pet_07_Data.huf;
            rxy = Pet_07_Data.hug;
            rxz = Pet_07_Data.huh;
            rya = Pet_07_Data.hui;
            // Only the value is copied into this pet's own SafeFloat, which was created at its
            // declaration, so later writes to bombRange do not reach Pet_07_Data.huj.
            bombRange.value = Pet_07_Data.huj.value;
            bombForce.value = Pet_07_Data.huk;
            bombRangeWidth = Pet_07_Data.hul;
            bombRangeHeight = Pet_07_Data.hum;
            strikeForce = Pet_07_Data.hun;
            laserDuration.value = Pet_07_Data.huo.value;
            laserTickInterval.value = Pet_07_Data.hup.value;
            laserForce.value = Pet_07_Data.huq;
            extraSkillValue.value = Pet_07_Data.hur;

            bombPrefabPath = "Pet/Skills/Bomb/Pet07Bomb";

            ryf = 39;
            ryg = new Vector3(125f, 220f, -10f);

            // rxi may come back null; the super start checks it before starting the cut-in
            // coroutine.
            rxi = CutInData.GetCutInInfo(3);
            rzc = this.rzr;
            
            // Runs only for the first instance; later instances find the static already set.
            if (gunFireEffectPrefab == null)
            {
                gunFireEffectPrefab = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/GunFire/GunEffect_04")) as GameObject);
            }
            gunFirer = new GunFirer(2, gunFireEffectPrefab, 0, this);
            apmi(1f);

            // rxj must carry a MonoPet07Scripts component: GetComponent returns null otherwise and
            // this call throws.
            rxj.GetComponent<MonoPet07Scripts>().InitState(this);
        }

        protected override void __nc42522128b49193de8cd45d8()
        {
            ryz = 1.6f;
        }

        /// <summary>
        /// Looks up the skill's name in PetMeta, maps it through skillKeyIndex and fills the
        /// matching fields. For example, for the name p_strike with ryl.value 200 and ysd(skillID,
        /// 0) of 1.5, strikeDamage becomes 300 and strikeCritRate takes ysd(skillID, 1). A null
        /// name, or any name other than the four keys, ends in InvalidStateException.
        /// </summary>
        protected override void __n7306c1520838bd3b312946c6(int skillID)
        {
            PetMeta meta = apmc();
            string skillName = meta.__ne77b9a9ae9e30b0dbdb6f510(skillID);
            if (skillName != null)
            {
                if ((object) skillKeyIndex == null)
                {
                    // Capacity 4 matches the four keys added.
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(4);
                    dictionary.Add("p_carron_bomb", 0);
                    dictionary.Add("p_strike", 1);
                    dictionary.Add("p_laser_s", 2);
                    dictionary.Add("p_laser_ss", 3);
                    skillKeyIndex = dictionary;
                }
                int index;
                // An unknown name skips the switch and falls through to the throw below.
                if (skillKeyIndex.TryGetValue(skillName, out index))
                {
                    switch (index)
                    {
                        case 0:
                            bombDamage.value = ryl.value*meta.ysd(skillID, 0);
                            return;

                        case 1:
                            strikeDamage.value = ryl.value*meta.ysd(skillID, 0);
                            strikeCritRate.value = meta.ysd(skillID, 1);
                            return;

                        case 2:
                            laserDamage.value = ryl.value*meta.ysd(skillID, 0);
                            laserCritRate.value = meta.ysd(skillID, 1);
                            return;

                        // Same laser damage and crit as p_laser_s, plus the two charge values read
                        // by __ned84881810218c8698a054fd and __nbe6554d953b60391e44550af.
                        case 3:
                            laserDamage.value = ryl.value*meta.ysd(skillID, 0);
                            laserCritRate.value = meta.ysd(skillID, 1);
                            chargePoint.value = meta.ysd(skillID, 2);
                            chargeBonus.value = meta.ysd(skillID, 3);
                            return;
                    }
                }
            }
            throw new MoleExceptions.InvalidStateException();
        }

        public override void __n30f3eb204192f8496e6b3b83()
        {
        }

        /// <summary>
        /// The base sounds are registered first. Each extra sound is instantiated from its bundle
        /// path, set not to loop, and stored in ryo under the number rzl is later called with: 11
        /// after a bomb shot, 12 when the strike's delayed effect fires, 13 on a bomb explosion, 14
        /// as the laser winds up and 15 just before it ends.
        /// </summary>
        protected override void __naa41ac85f24472e7b23a6429()
        {
            base.__naa41ac85f24472e7b23a6429();
            AudioSource fireSound =
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/RPGFire")) as
                    GameObject).GetComponent<AudioSource>();
            fireSound.loop = false;
            ryo.Add(11, fireSound);
            AudioSource spearSound =
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC300SpearAttack")) as
                    GameObject).GetComponent<AudioSource>();
            spearSound.loop = false;
            ryo.Add(12, spearSound);
            AudioSource explodeSound =
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPCBombExplode")) as
                    GameObject).GetComponent<AudioSource>();
            explodeSound.loop = false;
            ryo.Add(13, explodeSound);
            AudioSource laserSound =
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Pets/Pet_Laser")) as
                    GameObject).GetComponent<AudioSource>();
            laserSound.loop = false;
            ryo.Add(14, laserSound);
            AudioSource laserFinishSound =
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Pets/Pet_LaserFinish")) as
                    GameObject).GetComponent<AudioSource>();
            laserFinishSound.loop = false;
            ryo.Add(15, laserFinishSound);
        }

        public override void __n453c5964ad7110b8e05e51d3()
        {
            this.__nf67213595624d183689a4109();
        }

        /// <summary>
        /// Steps the gun firer and the bomb timer, then maps the animator's current base-layer
        /// state to ryr. A state that matches none of these names leaves ryr unchanged.
        /// StringToHash is computed again for each comparison every frame.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            gunFirer.Update();

            if (bombObject != null && bombFlightLeft > 0f)
            {
                bombFlightLeft -= Time.deltaTime;
            }

            AnimatorStateInfo info = ryp.GetCurrentAnimatorStateInfo(0);
            if (info.nameHash == Animator.StringToHash("BaseLayer.Pet_07Born"))
            {
                ryr = 1;
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Pet_07Fly"))
            {
                ryr = 0x15;
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Pet_07Attack1"))
            {
                // ryu is reset only when ryq already holds this attack's value.
                if (ryq == 0x65)
                {
                    ryu = 0;
                }
                ryr = 0x65;
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Pet_07Attack2"))
            {
                if (ryq == 0x66)
                {
                    ryu = 0;
                }
                ryr = 0x66;
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Pet_07Super"))
            {
                // The laser start runs from here, gated on ryq equalling 0xc9; rzf then takes
                // apmd().
                if (ryq == 0xc9)
                {
                    this.__n67399f7b7b578ddfb367d6e7();
                    rzf = apmd();
                }
                ryr = 0xc9;
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Pet_07Super2"))
            {
                ryr = 0xc9;
                // UpdateLaser does the counting down; this only reacts once the value reaches zero
                // or below.
                if (laserTimeLeft <= 0f)
                {
                    ryp.SetTrigger("SuperFinishi");
                }
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Pet_07Super3"))
            {
                ryr = 0xc9;
            }
        }

        /// <summary>
        /// Every rxo seconds it re-aims rxp at the owner's position, shifted 60 in x and 20 in z.
        /// With the owner at x = 500 and __n1f18d650d205d71d934c3646 returning true, rxp.x becomes
        /// 560; with false it becomes 440.
        /// </summary>
        protected override void __nf67213595624d183689a4109()
        {
            rxn -= Time.deltaTime;
            if (rxn <= 0f)
            {
                rxn = rxo;
                rxp = rxh.__nbd4fc42a21f1f860a1030e6e();
                rxp.x += this.rxh.__n1f18d650d205d71d934c3646() ? 60 : -60;
                rxp.z += 20f;
            }
        }

        /// <summary>
        /// Picks a target and a speed for the movement step. While ryv[ryu].hoa holds for a nonzero
        /// ryu, only the speed is set and ryd is cleared. Otherwise, if the owner is farther than
        /// __n0b4c14f59eb1ee3364b19cd8, __n3c71c1a61228bd976f7a3e0f is called and rxp is reset to
        /// the pet's own position. In the remaining case the speed rises in steps with the distance
        /// to rxp. rxq is the speed __nfeb88c14588bacd10a3367a3 moves at.
        /// </summary>
        protected override void __n44602a999abbebedf7de0ae1()
        {
            if ((ryu != 0) && ryv[ryu].hoa)
            {
                rxq = this.__n3c5f62aba990d251fa6309ec();
                ryd = false;
            }
            else
            {
                ryd = ryb;
                float distance = Vector3.Distance(rxh.__nbd4fc42a21f1f860a1030e6e(), this.__nbd4fc42a21f1f860a1030e6e());
                if (distance > this.__n0b4c14f59eb1ee3364b19cd8())
                {
                    __n3c71c1a61228bd976f7a3e0f();
                    rxp = this.__nbd4fc42a21f1f860a1030e6e();
                    rxq = this.__nfb8da7eb5b1b399e7321179d();
                }
                else
                {
                    distance = Vector3.Distance(rxp, this.__nbd4fc42a21f1f860a1030e6e());
                    if (distance > this.__n29fc79494a0048a5dce25209())
                    {
                        rxr = this.__n3c5f62aba990d251fa6309ec();
                    }
                    else if (distance > this.__n30fc442b746fbdd8910df9c3())
                    {
                        rxr = this.__nfb8da7eb5b1b399e7321179d();
                    }
                    else
                    {
                        // Within the inner threshold the pet creeps at 10 and turns to match the
                        // owner's side.
                        rxr = 10f;
                        apmi(!this.rxh.__n1f18d650d205d71d934c3646() ? 1f : -1f);
                    }
                    rxq = this.rxr;
                }
            }
        }

        protected override void __nf700d2c90e33a34b079f7004()
        {
        }

        /// <summary>
        /// The follow logic writes rxp and rxq before __n6273ce2923ece709dc889c21 is called, the
        /// same order UpdateLaser uses.
        /// </summary>
        protected override void __n27e585329a694b76ebd58676()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
            this.__n44602a999abbebedf7de0ae1();
            this.__n6273ce2923ece709dc889c21();
        }

        protected override void __na8e774a529ecac8cd402f402()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
        }

        protected override void __n47f844a39ac23142445523cb()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
        }

        protected override void __n83cc0c779806c41457a9e876()
        {
        }

        protected override void __n2e02f7288d8ba05c1d03e7f5()
        {
            this.__nfeb88c14588bacd10a3367a3();
        }

        protected override void __n9385514d971afeefb74d9e1a()
        {
            UpdateLaser();
        }
        /// <summary>
        /// While the laser is active, each frame re-aims the pet at the drifting anchor with speed
        /// 100. Every laserTickInterval it also gathers targets and spawns a particle on each
        /// qualifying NPC. With a 5 s laser and a 0.5 s interval, ticks fall near 0.2, 0.7, and so
        /// on up to 4.7 s, about ten in all.
        /// </summary>
        private void UpdateLaser()
        {
            if (!isLaserIdle)
            {
                // z is raised by 20 only when the owner equals arnl().arrm(); otherwise the anchor
                // is built on the pet's own position.
                if (rxh == MonoBasicLevel.levelManager.arnl().arrm())
                {
                    rxp = rxh.__nbd4fc42a21f1f860a1030e6e();
                    rxp.z += 20f;
                }
                else
                {
                    rxp = __nbd4fc42a21f1f860a1030e6e();
                }
                laserAnchorX += (!__n1f18d650d205d71d934c3646() ? -laserDriftSpeed : laserDriftSpeed) * Time.deltaTime;
                // x always comes from laserAnchorX, whichever base position was chosen.
                rxp.x = laserAnchorX;
                rxq = 100f;
                __n6273ce2923ece709dc889c21();
            }
            if (laserTimeLeft > 0f)
            {
                laserTimeLeft -= Time.deltaTime;
                if (laserTickTimer > 0f)
                {
                    laserTickTimer -= Time.deltaTime;
                }
                else
                {
                    laserTickTimer = laserTickInterval.value;
                    int[] ruleFilter;
                    // rzk() adds 8 to the filter passed to InteractiveManager.nyw; without it only
                    // 1 is passed.
                    if (rzk())
                    {
                        ruleFilter = new int[] { 1, 8 };
                    }
                    else
                    {
                        ruleFilter = new int[] { 1 };
                    }
                    List<ICollision> targets = InteractiveManager.nyw(this, 0f, 1600f,
                        EntityData.nvk(rxh.IsAlly()), ruleFilter);
                    using (List<ICollision>.Enumerator enumerator = targets.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ICollision current = enumerator.Current;
                            // Skips entries that are null or not a BaseNPC, and any NPC for which
                            // __n6deee4c736ca38568070d985 returns true.
                            if (((current == null) || !(current is BaseNPC)) || (current as BaseNPC).__n6deee4c736ca38568070d985())
                            {
                                continue;
                            }
                            if ((current as BaseNPC).__ne7cf46a078fed4fafd0b5e3a())
                            {
                                Vector3 vector = (current as BaseNPC).apje();
                                // The NPC's apje() position is moved 10 lower in z before it is
                                // passed to the particle call.
                                vector.z -= 10f;
                                BaseShurikenParticle particle = MonoBasicLevel.levelManager.arnt().zk(40, vector, new int?());
                            }
                        }
                    }
                }
            }
            else if (!isLaserIdle)
            {
                isLaserIdle = true;
            }
        }
        /// <summary>
        /// Moves rxj toward rxp at speed rxq in the x–z plane and derives y from the new z with
        /// LevelConstants.agxh, so rxp.y is ignored. From (0, 0) toward (300, 400) at speed 100
        /// with a 0.02 s frame, the distance is 500 and the steps are 1.2 in x and 1.6 in z. At
        /// zero distance both speeds are 0, which avoids dividing by zero.
        /// </summary>
        protected virtual void __nfeb88c14588bacd10a3367a3()
        {
            Vector3 vector = rxp;
            float deltaX = vector.x - rxj.position.x;
            float deltaZ = vector.z - rxj.position.z;
            float distance = Mathf.Sqrt((deltaX*deltaX) + (deltaZ*deltaZ));
            float speedX = (distance > 0f) ? ((deltaX * rxq) / distance) : 0f;
            float speedZ = (distance > 0f) ? ((deltaZ * rxq) / distance) : 0f;
            float stepX = speedX * Time.deltaTime;
            float stepZ = speedZ * Time.deltaTime;
            // Clamping keeps the last frame from overshooting the target on either axis.
            if (Mathf.Abs(stepX) > Mathf.Abs(deltaX))
            {
                stepX = deltaX;
            }
            if (Mathf.Abs(stepZ) > Mathf.Abs(deltaZ))
            {
                stepZ = deltaZ;
            }
            rxj.position = new Vector3(rxj.position.x + stepX,
                (rxj.position.z + stepZ) * LevelConstants.agxh,
                rxj.position.z + stepZ);
        }

        /// <summary>
        /// Starts the super: it calls rzv, tints to white, starts the cut-in coroutine when rxi is
        /// set, faces the owner's side and fixes laserAnchorX at the pet's x before apmn starts.
        /// Both coroutines run on MonoBasicLevel.levelManager.ahaj.
        /// </summary>
        protected override void __n67399f7b7b578ddfb367d6e7()
        {
            rzv();
            MonoBasicLevel.levelManager.arnh().ajm(Color.white);
            if (rxi != null)
            {
                Coroutine routine =
                    MonoBasicLevel.levelManager.ahaj.StartCoroutine(
                        MonoBasicLevel.levelManager.arnn().ahfo(this, rxi));
            }
            apmi(!rxh.__n1f18d650d205d71d934c3646() ? 1f : -1f);
            laserAnchorX = this.__nbd4fc42a21f1f860a1030e6e().x;
            Coroutine coroutine2 = MonoBasicLevel.levelManager.ahaj.StartCoroutine(apmn());
        }

        /// <summary>
        /// Coroutine for the whole laser. Time accrues only on frames where arpa() is false, so the
        /// 0.2 s wind-up and the main loop both stretch while it is true. After the wind-up it arms
        /// the laser state, sets the tint and spawns LaserStart, Rays and RaysInCamera. It keeps
        /// LaserStart beside the pet, then restores the colour and removes the effects.
        /// </summary>
        public IEnumerator apmn()
        {
            float timer = 0f;
            this.rzl(14, 0f);
            while (timer < 0.2f)
            {
                if (!MonoBasicLevel.levelManager.arpa())
                {
                    timer += Time.deltaTime;
                }
                yield return null;
            }

            // This is the only place the laser leaves idle and laserTimeLeft is loaded, so
            // UpdateLaser stays inactive until the wind-up is over.
            isLaserIdle = false;
            laserTimeLeft = laserDuration.value;
            laserTickTimer = 0.2f;
            MonoBasicLevel.levelManager.arnh().ajp(laserDuration.value, 4f);
            MonoBasicLevel.levelManager.arob().GetColorSlider().ResetParameters(new Color(0.1f, 0.1f, 0.1f, 0.1f), 0.6f,
                ColorSliderTo.PRIORITY_USESKILL);
            string path = "Pet/Skills/Laser/LaserStart";
            GameObject laserStart =
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(path)) as GameObject);
            // Passes 180 when __n1f18d650d205d71d934c3646 returns false and 0 when it returns
            // true; the bomb in sfb uses the opposite mapping.
            laserStart.transform.aoqs(!__n1f18d650d205d71d934c3646() ? 180 : 0);
            laserStart.transform.Find("ParticleRoot/Attract").transform.aoqb(
                !__n1f18d650d205d71d934c3646() ? 5 : -5);
            Component[] renderers = laserStart.transform.GetComponentsInChildren(typeof (Renderer), true);
            for (int index = 0; index < renderers.Length; index++)
            {
                Renderer childRenderer = renderers[index] as Renderer;
                if (childRenderer != null)
                {
                    // Renderer.materials returns per-renderer material instances, so queue 3100 is
                    // set only on this effect's own copies.
                    childRenderer.materials[0].renderQueue = 3100;
                }
            }
            path = "Pet/Skills/KineticEnergy/Rays";
            GameObject rays = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(path)) as GameObject);
            rays.transform.parent = MonoBasicLevel.levelManager.arnh().apby();
            // The rays sit at half of GlobalVars.GetScreenHeight on y and 1900 deep, under the transform
            // returned by apby.
            rays.transform.localPosition = new Vector3(0f, (float) (GlobalVars.GetScreenHeight()/2), 1900f);
            path = "Pet/Skills/KineticEnergy/RaysInCamera";
            GameObject raysInCamera = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(path)) as GameObject);
            raysInCamera.transform.aops(100f);

            timer = 0f;
            // laserDuration.value is read on each pass, so a change made during the loop alters
            // when it ends.
            while (timer < laserDuration.value)
            {
                if (!MonoBasicLevel.levelManager.arpa())
                {
                    timer += Time.deltaTime;
                }
                if (laserStart != null)
                {
                    laserStart.transform.position = __nbd4fc42a21f1f860a1030e6e();
                    laserStart.transform.aoqa(__nbd4fc42a21f1f860a1030e6e().y + 200f);
                    laserStart.transform.aopz(__nbd4fc42a21f1f860a1030e6e().x +
                                              ((!__n1f18d650d205d71d934c3646()) ? 100 : -100));
                }
                // Once the timer passes 0.3 s before the end (4.7 s of 5), the finish sound plays
                // and LaserStart is destroyed. Nulling it makes this run only once.
                if ((timer > (laserDuration.value - 0.3f)) && (laserStart != null))
                {
                    this.rzl(15, 0f);
                    UnityEngine.Object.Destroy(laserStart);
                    laserStart = null;
                }
                yield return null;
            }

            // Colour and rays are restored here, but isLaserIdle is reset separately by
            // UpdateLaser when laserTimeLeft runs out.
            MonoBasicLevel.levelManager.arob().GetColorSlider().ResetParameters(MonoBasicLevel.levelManager.arob().GetOrgColor(), 0.5f,
                ColorSliderTo.PRIORITY_USESKILL);
            MonoBasicLevel.levelManager.arob().GetColorSlider().RemovePriority();
            MonoBasicLevel.levelManager.arnh().ajm(SceneData.inu);
            UnityEngine.Object.Destroy(rays);
            UnityEngine.Object.Destroy(raysInCamera);
            yield return null;
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            if (isLaserIdle)
            {
                return 0x64;
            }
            return 20;
        }

        /// <summary>
        /// Fires a bomb. The muzzle sits NPC_300_Data.dsz.x to the side given by
        /// __n1f18d650d205d71d934c3646, and the default target lies ryv[0x66].hob ahead. When
        /// __n0d8956e2d0bb1d75564b4539 is true, the target becomes rxk's position clamped into a
        /// box ahead of the pet. The method then starts the bomb's flight animation, queues the
        /// ranged attack with the sfa callbacks, fires the gun effect and calls rzl with 11.
        /// </summary>
        public void sfb()
        {
            float muzzleX;
            float muzzleOffsetY;
            float muzzleZ;
            if (__n1f18d650d205d71d934c3646())
            {
                muzzleX = this.__nbd4fc42a21f1f860a1030e6e().x - NPC_300_Data.dsz.x;
                muzzleOffsetY = NPC_300_Data.dsz.y;
                muzzleZ = this.__nbd4fc42a21f1f860a1030e6e().z;
            }
            else
            {
                muzzleX = this.__nbd4fc42a21f1f860a1030e6e().x + NPC_300_Data.dsz.x;
                muzzleOffsetY = NPC_300_Data.dsz.y;
                muzzleZ = this.__nbd4fc42a21f1f860a1030e6e().z;
            }
            float direction = !__n1f18d650d205d71d934c3646() ? 1 : -1;
            Vector3 vector = this.__nbd4fc42a21f1f860a1030e6e();
            vector.x += direction*this.ryv[0x66].hob;
            if (__n0d8956e2d0bb1d75564b4539())
            {
                float maxX;
                float minX;
                if (__n1f18d650d205d71d934c3646())
                {
                    maxX = this.__nbd4fc42a21f1f860a1030e6e().x - (this.ryv[0x66].hob/2f);
                }
                else
                {
                    maxX = this.__nbd4fc42a21f1f860a1030e6e().x + this.ryv[0x66].hob;
                }
                if (__n1f18d650d205d71d934c3646())
                {
                    minX = this.__nbd4fc42a21f1f860a1030e6e().x - this.ryv[0x66].hob;
                }
                else
                {
                    minX = this.__nbd4fc42a21f1f860a1030e6e().x + (this.ryv[0x66].hob/2f);
                }
                float maxZ = this.__nbd4fc42a21f1f860a1030e6e().z + this.ryv[0x66].hoc;
                float minZ = this.__nbd4fc42a21f1f860a1030e6e().z - this.ryv[0x66].hoc;
                // Example: pet at x = 1000, __n1f18d650d205d71d934c3646 false, hob = 400. The x
                // range is 1200 to 1400, so rxk at 1800 is clamped to 1400 and rxk at 1100 is
                // raised to 1200; z stays within hoc of the pet.
                vector = this.rxk.__nbd4fc42a21f1f860a1030e6e();
                vector.x = Mathf.Min(vector.x, maxX);
                vector.x = Mathf.Max(vector.x, minX);
                vector.z = Mathf.Min(vector.z, maxZ);
                vector.z = Mathf.Max(vector.z, minZ);
            }
            if (bombObject == null)
            {
                bombObject = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(bombPrefabPath)) as GameObject);
            }
            if (bombObject != null)
            {
                bombFlightTime = 0.4f;
                this.bombFlightLeft = this.bombFlightTime;
                bombStart = new Vector3(muzzleX, __nbd4fc42a21f1f860a1030e6e().y + muzzleOffsetY, muzzleZ);
                bombTarget = vector;
                // Both ends take y from z with LevelConstants.agxh, so the muzzle y offset set
                // above is overwritten.
                bombStart.y = bombStart.z*LevelConstants.agxh;
                bombTarget.y = bombTarget.z*LevelConstants.agxh;
                Animator component = bombObject.GetComponent<Animator>();
                component.speed = 1f/bombFlightTime;
                component.SetTrigger("Fire");
                bombObject.transform.aoqs(!__n1f18d650d205d71d934c3646() ? 0 : 180);
            }
            List<int> list = new List<int>();
            list.Add(1);
            // The crit roll for the bomb uses 0 rather than a skill crit rate.
            bool isCritical = this.__n218dce40be32f613cff79013(0f);
            AttackData data = new AttackData(
                this, this.__n37bb3b15f28a17babc239305(this.bombDamage.value, isCritical), this.__n1f18d650d205d71d934c3646(), true,
                bombForce.value, 0f, AttackData.AttackFeature.ATK_FEATURE_NONE, AttackData.AttackType.ATK_TYPE_DAMAGE,
                AttackData.AttackSource.ATK_SRC_PET, AttackData.AttackRange.ATK_RANGE_NORMAL,
                AttackData.AttackMode.ATK_MODE_INSTANT, rzj(isCritical));
            // For each sfa argument, overload resolution picks the overload whose signature
            // matches the corresponding delegate parameter of agvv.
            BasePetAttack attack = MonoBasicLevel.levelManager.arnr().agvv(vector, this,
                new AttackShape_Range(bombRange.value, bombRangeWidth, bombRangeHeight), list, data, 0.4f, 0.4f, 0.45f, 0.4f, sfa, sfa);
            gunFirer.nl(muzzleX, __nbd4fc42a21f1f860a1030e6e().y + muzzleOffsetY, muzzleZ, __n1f18d650d205d71d934c3646());
            MonoBasicLevel.levelManager.arnh().ajp(0.2f, 2f);
            this.rzl(11, 0f);
        }

        /// <summary>
        /// Dashes 600 units to the side given by __n1f18d650d205d71d934c3646 at 600 / 0.2 = 3000
        /// per second, so the movement step covers it in about 0.2 s. The delayed sfa(0.1f) then
        /// fires the hit effect and sound 12.
        /// </summary>
        public void sfc()
        {
            int[] ruleFilter = new int[] {1};
            float dashDistance = (!__n1f18d650d205d71d934c3646() ? 1 : -1)*600;
            List<ICollision> list = InteractiveManager.nyw(this, 0f, 600f, EntityData.nvk(rxh.IsAlly()), ruleFilter);
            MonoBasicLevel.levelManager.arnh().ajp(0.2f, 2f);
            Coroutine coroutine =
                MonoBasicLevel.levelManager.ahaj.StartCoroutine(sfa(0.1f));
            rxq = Mathf.Abs(dashDistance)/0.2f;
            rxp = this.__nbd4fc42a21f1f860a1030e6e();
            rxp.x += dashDistance;
        }

        /// <summary>
        /// Waits delay seconds, counted only on frames where arpa() is false. It then calls
        /// arns().px at the pet position offset 50 sideways and 155 up, along with the facing flag.
        /// </summary>
        public IEnumerator sfa(float delay)
        {
            float timer = 0f;
            while (timer < delay)
            {
                if (!MonoBasicLevel.levelManager.arpa())
                {
                    timer += Time.deltaTime;
                }
                yield return null;
            }
            MonoBasicLevel.levelManager.arns().px(
                __nbd4fc42a21f1f860a1030e6e() +
                new Vector3(!__n1f18d650d205d71d934c3646() ? 50f : -50f, 155f, 0f),
                __n1f18d650d205d71d934c3646());
            this.rzl(12, 0f);
            yield return null;
        }

        public void sfa(Vector3 position)
        {
            MonoBasicLevel.levelManager.arns().pp(position);
            this.rzl(13, 0f);
        }

        /// <summary>
        /// Places the bomb along its flight. With 0.1 of 0.4 s left the fraction is 0.75;
        /// Vector3.Lerp clamps it, so once bombFlightLeft reaches zero or below the bomb sits at
        /// bombTarget. The null check also keeps bombFlightTime, which is 0 until sfb first runs,
        /// out of the division.
        /// </summary>
        public void sfa(BaseExplosion explosion)
        {
            if (bombObject != null)
            {
                Vector3 position = Vector3.Lerp(bombStart, bombTarget, 1f - (this.bombFlightLeft/this.bombFlightTime));
                bombObject.transform.position = position;
            }
        }
        
        public override void __n58f7b0780592032e4d8602a3()
        {
            base.__n58f7b0780592032e4d8602a3();
        }

        public override void __n7a4f21b2c6b9c69afb76b227()
        {
            base.__n7a4f21b2c6b9c69afb76b227();
        }

        /// <summary>
        /// Builds the hit data for a target. While ryr is 0xc9 it uses laser damage, the laser crit
        /// rate and a penetrating constant attack, whose force points away from the pet: positive
        /// when the target's x is greater, negative otherwise, including equal x. Otherwise it uses
        /// strike damage, the strike crit rate and strikeForce. Both results pass through
        /// DataLogicV2.abif.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            if (ryr == 0xc9)
            {
                bool isCritical = this.__n218dce40be32f613cff79013(laserCritRate.value);
                float force = (!(target.__nbd4fc42a21f1f860a1030e6e().x > this.__nbd4fc42a21f1f860a1030e6e().x)
                    ? -laserForce.value : laserForce.value);
                return
                    DataLogicV2.abif(new AttackData(this,
                        this.__n37bb3b15f28a17babc239305(laserDamage.value, isCritical), this.__n1f18d650d205d71d934c3646(), true, force,
                        0f, AttackData.AttackFeature.ATK_FEATURE_CONSTANT, AttackData.AttackType.ATK_TYPE_PENETRATE,
                        AttackData.AttackSource.ATK_SRC_PET, AttackData.AttackRange.ATK_RANGE_NORMAL,
                        AttackData.AttackMode.ATK_MODE_INSTANT, rzj(isCritical)));
            }
            bool isStrikeCritical = this.__n218dce40be32f613cff79013(this.strikeCritRate.value);
            return
                DataLogicV2.abif(new AttackData(this,
                    this.__n37bb3b15f28a17babc239305(this.strikeDamage.value, isStrikeCritical), this.__n1f18d650d205d71d934c3646(), true,
                    this.strikeForce, 0f, AttackData.AttackFeature.ATK_FEATURE_NONE, AttackData.AttackType.ATK_TYPE_DAMAGE,
                    AttackData.AttackSource.ATK_SRC_PET, AttackData.AttackRange.ATK_RANGE_NORMAL,
                    AttackData.AttackMode.ATK_MODE_INSTANT, rzj(isStrikeCritical)));
        }

        public float __ned84881810218c8698a054fd()
        {
            return chargePoint.value;
        }

        public float __nbe6554d953b60391e44550af()
        {
            return chargeBonus.value;
        }

        /// <summary>
        /// Returns true when a Random.value roll in [0, 1] is at or below chargePoint minus offset.
        /// With chargePoint 0.3 and offset 0.1 the threshold is 0.2, so about one roll in five
        /// succeeds. At chargePoint 0 with offset 0, only a roll of exactly 0 succeeds.
        /// </summary>
        public bool __nd388221116240aed3ee378a5(float offset)
        {
            float currentChargePoint = this.__ned84881810218c8698a054fd();
            float threshold = currentChargePoint - offset;
            float roll = UnityEngine.Random.value;
            float value = roll;
            if (value <= threshold)
            {
                return true;
            }
            return false;
        }
    }
}
