/*
 * Defines a boss NPC on top of BaseBoss that loads its tuning values from NPC_430_L1_Data for the
 * current level id, then sets up sounds, particle objects, trails and character faces, and runs
 * per-frame logic keyed to the Animator's current base-layer state. The field pie steps through a
 * reborn sequence. While pie is below pip, __n2e8646699a09ccbf73a50181 marks pio, tells the AI piv
 * and starts a colour fade. __nb90358ac0f060a0bf8d9b267 spawns a new NPC, sets pie to pip and
 * calls that method again, which now takes its pip branch; only at piq does the base version run.
 * Attack methods set pgo to 4 or 8 just around their collision calls, so the damage, power and
 * hit-amount getters return values for that attack, and pgo returns to 0 afterwards. The flags pgg
 * and pgj are set by the state methods __n24a18920807807c8febae511 and
 * __nc2264d0356c1fc6f1b48c0e3, and they gate the periodic area hits and the rush trails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;
using System.Linq;

namespace QuavaVan
{
    public class NPC_430Life1 : BaseBoss, ISanHealthee, ISanHiter
    {
        /// <summary>
        /// Steps stored in pie. The checks in this class compare them with &lt; and &gt;=, so they
        /// rely on the numeric order pin &lt; pio &lt; pip &lt; piq; DONE has the same value as
        /// piq, so the two are interchangeable.
        /// </summary>
        public enum NPC_430_REBORN_STEP
        {
            pin = 0,
            pio = 1,
            pip = 2,
            piq = 3,
            DONE = piq,
        }

        /// <summary>
        /// Leaves every field at its initializer and does none of the setup that the public
        /// constructor performs.
        /// </summary>
        protected NPC_430Life1()
        {
        }

        /// <summary>
        /// Order matters here: every tuning field is filled before oir receives the GameObject and
        /// spawn parameters, and particles, faces and sounds are prepared before the final call
        /// that reads born and creates the AI.
        /// </summary>
        public NPC_430Life1(GameObject gameObject, int asTarget, int value, bool born, int NPC370Id,
            List<int> firstIds, List<int> secondIds, List<int> thirdIds, List<int> fourthIds,
            List<int> fifthIds, bool firstFlag, bool secondFlag, int extraValue)
        {
            this.pie = NPC_430_REBORN_STEP.pin;
            // The level id from aroz selects the per-level values read by the NPC_430_L1_Data
            // methods; the static fields read from fre onward do not depend on it.
            int id = MonoBasicLevel.levelManager.aroz();
            this.oba = 60;
            this.obb = NPC_430_L1_Data.apfj(id);
            this.obc = 100;
            this.obm = NPC_430_L1_Data.ftk(id);
            this.obf = 120f;
            this.obg = 1f;
            this.obh = 866f;
            this.oiq = 5;
            this.pgw = new SafeFloat(NPC_430_L1_Data.apfk(id));
            this.pgx = new SafeFloat(NPC_430_L1_Data.ftm(id));
            this.pgy = new SafeFloat(NPC_430_L1_Data.ftn(id));
            this.pgz = new SafeFloat(NPC_430_L1_Data.fto(id));
            this.pha = new SafeInt(NPC_430_L1_Data.apfl(id));
            this.phb = new SafeInt(NPC_430_L1_Data.apfm(id));
            this.phc = new SafeFloat(NPC_430_L1_Data.ftp(id));
            this.phd = new SafeFloat(NPC_430_L1_Data.ftq(id));
            this.phe = new SafeFloat(NPC_430_L1_Data.ftr(id));
            this.phf = new SafeFloat(NPC_430_L1_Data.fts(id));
            this.phg = new SafeFloat(NPC_430_L1_Data.ftt(id));
            this.phh = new SafeFloat(NPC_430_L1_Data.ftu(id));
            this.phi = new SafeFloat(NPC_430_L1_Data.ftv(id));
            // The periodic-spawn countdown used in pil starts at the full phh interval, replacing
            // the field initializer of 10.
            this.pgq = this.phh.value;
            this.phj = new SafeInt(NPC_430_L1_Data.fre.value);
            this.phk = new SafeFloat(NPC_430_L1_Data.frf.value);
            this.phl = new SafeFloat(NPC_430_L1_Data.frg.value);
            this.phm = new SafeFloat(NPC_430_L1_Data.frh.value);
            this.phn = NPC_430_L1_Data.fri;
            this.pho = NPC_430_L1_Data.frj;
            this.php = new SafeFloat(NPC_430_L1_Data.frk.value);
            this.phq = NPC_430_L1_Data.frl;
            this.phr = NPC_430_L1_Data.frm;
            this.phs = NPC_430_L1_Data.frn;
            this.pht = new SafeFloat(NPC_430_L1_Data.fro.value);
            this.phu = NPC_430_L1_Data.frp;
            this.phv = NPC_430_L1_Data.frq;
            this.phw = NPC_430_L1_Data.frr;
            this.phx = NPC_430_L1_Data.frs;
            this.phy = NPC_430_L1_Data.frt;
            this.phz = NPC_430_L1_Data.fru;
            this.pia = NPC_430_L1_Data.frv;
            this.pib = new SafeFloat(NPC_430_L1_Data.frw.value);
            this.pic = NPC_430_L1_Data.frx;
            this.pid = new SafeFloat(NPC_430_L1_Data.fry.value);
            this.oir(gameObject, 805317888, asTarget, value, NPC370Id, firstIds, secondIds, thirdIds, fourthIds, fifthIds, firstFlag, secondFlag, extraValue, id);
            // pik only creates effect objects whose fields are still null, so a second call does
            // not duplicate them.
            this.pik();
            this.__nb6ab33666ebe6081591b2ed2();
            // Four sounds are appended to oax in a fixed order; any code that picks a sound by its
            // position in oax depends on this order.
            this.pij();
            this.__naf6e7a8f6997348343d9e0e7(born);
        }

        /// <summary>
        /// Each sound prefab is loaded from the asset bundle manager and instantiated, and its
        /// AudioSource is set not to loop and appended to oax.
        /// </summary>
        protected void pij()
        {
            GameObject original = (GameObject) GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC370/NPC370GirlClaw"));
            AudioSource component = original.GetComponent<AudioSource>();
            component.loop = false;
            this.oax.Add(component);
            original = (GameObject) GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC430/NPC430Rush"));
            AudioSource source2 = original.GetComponent<AudioSource>();
            source2.loop = false;
            this.oax.Add(source2);
            original = (GameObject) GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC430/NPC430Hughatk"));
            AudioSource source3 = original.GetComponent<AudioSource>();
            source3.loop = false;
            this.oax.Add(source3);
            original = (GameObject) GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC430/NPC430Super"));
            AudioSource source4 = original.GetComponent<AudioSource>();
            source4.loop = false;
            this.oax.Add(source4);
        }

        /// <summary>
        /// Clears four timers, draws the first face delay, creates the AI, binds the scene script,
        /// then branches on born before fetching the mesh, trails and heart effect.
        /// </summary>
        protected override void __naf6e7a8f6997348343d9e0e7(bool born)
        {
            this.odt = 0f;
            this.odu = 0f;
            this.odr = 0f;
            this.ods = 0f;
            // Random.value lies in 0..1, so the first delay lies between 0 and 5 s; for example,
            // 0.4 gives 2 s.
            this.pge = UnityEngine.Random.value * 5f;
            this.oij = new NPC_430Life1_AI(this);
            this.oap.GetComponent<MonoNPC430Life1Script>().InitState(this);
            // Not born: odp becomes 0 with the first duration from oii. Born: the Animator State
            // is set to 1 and odp becomes 1.
            if (!born)
            {
                this.odp = 0;
                this.odq = this.oii[0];
                this.__n1b47e3acf9cd496936430df4();
            }
            else
            {
                this.oih.SetInteger("State", 1);
                this.odp = 1;
            }
            this.pif = this.oar.GetComponentInChildren<SkinnedMeshRenderer>();
            this.pig = this.oar.Find("Root/RushTrail_1").GetComponent<Trail>();
            // The same render queue value is given to both trails, the Heart particles and the two
            // effect objects in pik, so they share one draw order.
            this.pig.TrailData.TrailMaterial.renderQueue = 0xc1c;
            this.pih = this.oar.Find("Root/RushTrail_2").GetComponent<Trail>();
            this.pih.TrailData.TrailMaterial.renderQueue = 0xc1c;
            this.pii = this.oar.Find("Root/UpBody/Fire/Heart");
            ShurikenParticleManager.zl(this.pii, 0xc1c);
            // Each slider starts from the material's current colour; the reborn branch later calls
            // lo with a target and 1.5 s, and __n03b6dc6028b1952dd32c9d44 calls lo() every frame
            // to advance it.
            this.pgu = new ColorSliderTo(this.pif.material, "_Emission", this.pif.material.GetColor("_Emission"), 0f);
            this.pgv = new ColorSliderTo(this.pif.material, "_Color", this.pif.material.GetColor("_Color"), 0f);
            // A hard-skin buff with 0.57 and 9999 is added once, at setup.
            this.oec.jpd(new PNPCHardSkinBuff(this, 0.57f, 9999f));
        }

        /// <summary>
        /// Creates the normal-attack and rush-attack effect objects only if they are missing, and
        /// gives each the shared render queue.
        /// </summary>
        protected void pik()
        {
            if (this.pgs == null)
            {
                this.pgs = GameObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC_430RushAttack")) as GameObject;
                ShurikenParticleManager.zl(this.pgs.transform, 0xc1c);
            }
            if (this.pgr == null)
            {
                this.pgr = GameObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC_430Normal")) as GameObject;
                ShurikenParticleManager.zl(this.pgr.transform, 0xc1c);
            }
        }

        public override bool __nd06f5aa956644f69c80b9236()
        {
            // Compares the current base-layer state hash with Npc_430_L1Born.
            return (this.oih.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.Npc_430_L1Born"));
        }

        /// <summary>
        /// Always writes value to the Animator integer named by key, then adds face calls by value:
        /// 4 and 5 add nothing, 7 and 8 call kji(8), and 9 calls kji() and kji(8) and fires the
        /// Reborn trigger; any other value only sets the integer.
        /// </summary>
        public override void __n24255ef5d941493b9978f3aa(string key, int value)
        {
            this.oih.SetInteger(key, value);
            switch (value)
            {
                case 4:
                case 5:
                    return;

                case 7:
                case 8:
                    this.odx.kji(8);
                    return;

                case 9:
                    this.odx.kji();
                    this.odx.kji(8);
                    this.oih.SetTrigger("Reborn");
                    return;
            }
        }

        /// <summary>
        /// Registers the four faces with ids 5 to 8; ids 6 and 7 share the fte/ftf/ftg data and
        /// differ only in the second argument and the duration.
        /// </summary>
        protected virtual void __nb6ab33666ebe6081591b2ed2()
        {
            this.odx.kji(new BaseCharacterFace(5, 5, 0.5f, NPC_430_L1_Data.ftb, 0x1d, NPC_430_L1_Data.ftc, NPC_430_L1_Data.ftd));
            this.odx.kji(new BaseCharacterFace(6, 4, 3f, NPC_430_L1_Data.fte, 0x1d, NPC_430_L1_Data.ftf, NPC_430_L1_Data.ftg));
            this.odx.kji(new BaseCharacterFace(7, 7, 0.75f, NPC_430_L1_Data.fte, 0x1d, NPC_430_L1_Data.ftf, NPC_430_L1_Data.ftg));
            this.odx.kji(new BaseCharacterFace(8, 4, 2f, NPC_430_L1_Data.fth, 0x1d, NPC_430_L1_Data.fti, NPC_430_L1_Data.ftj));
        }

        protected override void __n6052ee2645f7d2efbb0229b5()
        {
            // Only defers to the base implementation.
            base.__n6052ee2645f7d2efbb0229b5();
        }

        /// <summary>
        /// Per-frame upkeep: rush trails, a cooldown-limited reaction while oec.HasDebuff() holds, a
        /// poison trail and a periodic spawn.
        /// </summary>
        protected void pil()
        {
            // While odp is not 1 and the rush flag pgj is on, __nd888cef627ee1175f77b7e07 runs on
            // every frame.
            if (this.odp != 1 && this.pgj)
            {
                this.__nd888cef627ee1175f77b7e07();
            }
            // The trails emit exactly while pgj is set; the update method clears pgj whenever the
            // Animator leaves the rush state.
            this.pig.Emit = this.pgj;
            this.pih.Emit = this.pgj;
            // pgn is a cooldown; it must reach zero and HasDebuff() must have held for 0.5 s in a row
            // before the reaction fires again.
            if (this.pgn > 0f)
            {
                this.pgn -= Time.deltaTime;
            }
            Vector3 position;
            if (this.oec.HasDebuff())
            {
                this.pgm += Time.deltaTime;
                if (this.pgm >= 0.5f && this.pgn <= 0f)
                {
                    this.pgm = 0f;
                    position = this.__nbd4fc42a21f1f860a1030e6e();
                    position.y += 150f;
                    position.z += -20f;
                    BaseShurikenParticle particle = MonoBasicLevel.levelManager.arnt().zl(0x3e, position);
                    InteractiveManager.nyy(this, EntityData.nvg, new int[] { 0x49 });
                    this.oec.RemoveDebuffs();
                    // pgm keeps growing during the cooldown, so if the debuff persists the
                    // reaction fires on the first frame after pgn reaches zero; with phe at 8,
                    // that is about 8 s after the previous one.
                    this.pgn = this.phe.value;
                }
            }
            else
            {
                // Any frame without HasDebuff() resets the 0.5 s hold timer.
                this.pgm = 0f;
            }
            // pgp falls on every frame, but the poison area is placed, and the timer reset, only
            // while oay.arek() is false; during arek it keeps falling, so an area appears on the
            // first frame after arek ends.
            this.pgp -= Time.deltaTime;
            if ((this.pgp <= 0f) && !this.oay.arek())
            {
                this.pgp = this.phy;
                SanPosionWayArea area = MonoBasicLevel.levelManager.arnr().armk((int) this.__nbd4fc42a21f1f860a1030e6e().x, (int) this.__nbd4fc42a21f1f860a1030e6e().z, this.phz, this.phg.value, this.pia, this);
            }
            // Same pattern for the spawn timer, which resets to phh.
            this.pgq -= Time.deltaTime;
            if ((this.pgq <= 0f) && !this.oay.arek())
            {
                this.pgq = this.phh.value;
                // The point is drawn inside the level bounds, with a 150 margin on x and 50 on the
                // second axis; with bounds 0..1000 and 0..600, x lies in 150..850 and the second
                // value in 50..550.
                Vector2 vector2 = new Vector2(UnityEngine.Random.Range((float) (MonoBasicLevel.levelManager.aron() + 150f), (float) (MonoBasicLevel.levelManager.arop() - 150f)), UnityEngine.Random.Range((float) (MonoBasicLevel.levelManager.arof() + 50f), (float) (MonoBasicLevel.levelManager.aroh() - 50f)));
                int num = MonoBasicLevel.levelManager.arnq().ahis(0x10500B00, (int) vector2.x, (int) vector2.y, true, true);
            }
        }

        protected override void __n3380453357702bf7b8146128()
        {
            // pil runs before the state checks, so it sees the pgj and pgg values from the
            // previous frame.
            this.pil();
            AnimatorStateInfo currentAnimatorStateInfo = this.oih.GetCurrentAnimatorStateInfo(0);
            bool flag = false;
            bool flag2 = false;
            // In the Born state nothing is changed.
            if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_430Born"))
            {
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_430Die"))
            {
                // Die keeps normal speed and sets State to -1.
                this.oih.speed = 1f;
                this.oih.SetInteger("State", -1);
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_430Run"))
            {
                this.oih.speed = 1f;
                // The OnHit bool mirrors oaz while running, and face 3 is requested on every frame
                // that oaz holds.
                if (this.oaz)
                {
                    this.oih.SetBool("OnHit", true);
                    this.odx.kji(3);
                }
                else
                {
                    this.oih.SetBool("OnHit", false);
                }
                // pge counts down only while in Run; when it drops below zero, face 2 plays and a
                // new delay of 0 to 5 s is drawn.
                if (this.pge >= 0f)
                {
                    this.pge -= Time.deltaTime;
                }
                if (this.pge < 0f)
                {
                    this.pge = UnityEngine.Random.value * 5f;
                    this.odx.kji(2);
                }
            }
            else if ((currentAnimatorStateInfo.nameHash != Animator.StringToHash("BaseLayer.NPC_430Skill_Normal")) && (currentAnimatorStateInfo.nameHash != Animator.StringToHash("BaseLayer.NPC_430Skill_Servants")))
            {
                if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_430Skill_Rush"))
                {
                    flag = true;
                    // With odp 1 the Animator runs at speed 999; with any odp other than 2, State
                    // is forced back to 1.
                    if (this.odp == 1)
                    {
                        this.oih.speed = 999f;
                    }
                    else if (this.odp != 2)
                    {
                        this.oih.SetInteger("State", 1);
                    }
                }
                else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_430Skill_Dazzling"))
                {
                    flag2 = true;
                    if (this.odp == 1)
                    {
                        this.oih.speed = 999f;
                    }
                    else if (this.odp != 2)
                    {
                        this.oih.SetInteger("State", 1);
                    }
                }
            }
            else if (this.odp == 1)
            {
                this.oih.speed = 999f;
            }
            else if (this.odp != 2)
            {
                this.oih.SetInteger("State", 1);
            }
            // Leaving the rush state clears pgj, which turns the trails off on the next pil.
            if (!flag)
            {
                this.pgj = false;
            }
            // Only while Dazzling plays does __na1981e609b5d9d9ec043f72a tick the periodic hits;
            // in any other state pgg is cleared.
            if (flag2)
            {
                this.__na1981e609b5d9d9ec043f72a();
            }
            else
            {
                this.pgg = false;
            }
        }

        /// <summary>
        /// Flips the sign of the horizontal scale when the direction to apiy() agrees with
        /// __n1f18d650d205d71d934c3646. For example, with the target at larger x (vector.x &gt; 0)
        /// and that call returning true, localScale.x is negated through aoqi.
        /// </summary>
        public void pim()
        {
            Vector3 vector = base.apiy().__nbd4fc42a21f1f860a1030e6e() - this.__nbd4fc42a21f1f860a1030e6e();
            if ((vector.x > 0f) == this.__n1f18d650d205d71d934c3646())
            {
                this.apiw().aoqi(-this.apiw().localScale.x);
            }
        }

        /// <summary>
        /// The skill starts only if __n7ee0b50516caede857d357cd accepts it. Setting State to the
        /// skill index then also triggers the face calls in __n24255ef5d941493b9978f3aa.
        /// </summary>
        public override void __n22b41171273d13ac2bdb0b96(BaseBossSkill data)
        {
            if (this.__n7ee0b50516caede857d357cd(data.GetSkillIndex(), data.GetCD()))
            {
                data.__nbd4fc42a21f1f860a1030e6e();
                this.__n24255ef5d941493b9978f3aa("State", data.GetSkillIndex());
            }
        }

        protected override bool __n7ee0b50516caede857d357cd(int index, float duration)
        {
            // Index 9 is accepted regardless of __nfc0cd1c95f1e3e68be2e3669. Any accepted index
            // sets odp to 3, stores the duration in odq and stores the index in oik.
            if ((index != 9) && !this.__nfc0cd1c95f1e3e68be2e3669())
            {
                return false;
            }
            this.odp = 3;
            this.odq = duration;
            this.oik = index;
            return true;
        }

        public override bool __n6deee4c736ca38568070d985()
        {
            // True only when oay.arek() holds and the reborn step has reached pip or later; the
            // damage method uses this to withhold its invincibility buff.
            return (this.oay.arek() && (this.pie >= NPC_430_REBORN_STEP.pip));
        }

        public override void __n2e8646699a09ccbf73a50181(bool isPercentageDrop, bool flag)
        {
            // Calling again while pie is pio takes this branch again, because pio is still below
            // pip.
            if (this.pie < NPC_430_REBORN_STEP.pip)
            {
                this.__ne7d8059f4dab08d0644e81d8();
                this.pie = NPC_430_REBORN_STEP.pio;
                (this.oij as NPC_430Life1_AI).piv();
                UnityEngine.Object.Destroy(this.oed);
                Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
                position.y += 200f;
                // The particle is offset 25 to the side chosen by __n1f18d650d205d71d934c3646: +25
                // when it returns true, -25 otherwise.
                position.x += !this.__n1f18d650d205d71d934c3646() ? -25f : 25f;
                BaseShurikenParticle particle = MonoBasicLevel.levelManager.arnt().zk(0x3d, position, null);
                // The sliders exist only after the setup call in the constructor, so this guard
                // covers calls made before it.
                if ((this.pgv != null) && (this.pgu != null))
                {
                    this.pgv.lo(new Color(0.8745098f, 0.4470588f, 1f, 1f), 1.5f);
                    this.pgu.lo(new Color(0f, 0f, 0f, 1f), 1.5f);
                }
                this.oed = null;
            }
            else if (this.pie == NPC_430_REBORN_STEP.pip)
            {
                // The pip branch is reached from __nb90358ac0f060a0bf8d9b267 after the new NPC is
                // spawned.
                this.oaz = false;
                this.odp = 2;
                this.odq = 0f;
                MonoBasicLevel.levelManager.arnh().ajp(0.5f, 10f);
                this.__n6f6fd8e92a9e76e81324d5db();
            }
            else if (this.pie == NPC_430_REBORN_STEP.piq)
            {
                base.__n2e8646699a09ccbf73a50181(isPercentageDrop, flag);
            }
        }

        protected override void __n0b8cdd05938091807dbc06c0(bool bypassInvincible, float value, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker)
        {
            // No damage at all is applied while oay.arek() holds.
            if (this.oay.arek())
            {
                return;
            }
            // The damage is capped at apjp() + 1; for example, apjp() at 40 and an incoming value
            // of 100 give 41.
            value = Mathf.Min(value, this.apjp() + 1f);
            // HP is read before and after the base call; a drop means the hit went through,
            // which grants a short invincibility window.
            int num = this.HP;
            base.__n0b8cdd05938091807dbc06c0(bypassInvincible, value, feature, type, level, range, mode, attacker);
            int num2 = this.HP;
            // The invincible buff uses pgy and pgz, and face 6 is requested only when HP dropped
            // and __n6deee4c736ca38568070d985 is false.
            if ((num > num2) && !this.__n6deee4c736ca38568070d985())
            {
                this.oec.jpd(new PNPCInvincibleBuff(this.apiw(), this.pgy.value, this.pgz.value, false));
                this.odx.kji(6);
            }
        }

        protected override void __n03b6dc6028b1952dd32c9d44()
        {
            base.__n03b6dc6028b1952dd32c9d44();
            if (!this.oay.arek())
            {
                // Outside arek, the colours follow buff 0x42: dark tint and dim emission while it
                // is present, white and 100/255 grey otherwise. pgf records whether the dark tint
                // is on.
                if (this.oec.HasBuff(0x42))
                {
                    this.pif.material.SetColor("_Color", new Color(0f, 0f, 0f, 220f / 255f));
                    this.pif.material.SetColor("_Emission", new Color(0f, 0.003921569f, 0.03529412f, 1f));
                    this.pgf = true;
                }
                else
                {
                    this.pif.material.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
                    this.pif.material.SetColor("_Emission", new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f));
                    this.pgf = false;
                }
            }
            else if (this.pgf)
            {
                this.pif.material.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
                this.pif.material.SetColor("_Emission", new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f));
                this.pgf = false;
            }
            // pie strictly between pin and piq means pio or pip, so the fades started in the
            // reborn branch advance on every frame of those steps.
            if (((this.oay.arek() && (this.pie > NPC_430_REBORN_STEP.pin)) && (this.pie < NPC_430_REBORN_STEP.piq)) && ((this.pgv != null) && (this.pgu != null)))
            {
                this.pgv.lo();
                this.pgu.lo();
            }
            if (this.pgg)
            {
                // The effect is spawned once, 175 up and 30 toward z, and 30 to the side chosen by
                // facing; pgt keeps it so it is not spawned again while pgg stays set.
                if (this.pgt == null)
                {
                    Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
                    position.y += 175f;
                    position.x += !this.__n1f18d650d205d71d934c3646() ? -30 : 30;
                    position.z += 30f;
                    this.pgt = MonoBasicLevel.levelManager.arnt().zk(0x3b, position, null);
                }
            }
            else if (this.pgt != null)
            {
                // After pgg clears, __ndbc1b4c900ffe48d575b5da5 is called on every frame until no
                // particles are alive; then the effect is handed back with zk(0x3b, effect) and
                // the field is cleared.
                this.pgt.__ndbc1b4c900ffe48d575b5da5();
                if (this.pgt.__n2b4c342f5433ebe591a1da77().particleSystem.particleCount <= 0)
                {
                    MonoBasicLevel.levelManager.arnt().zk(0x3b, this.pgt);
                    this.pgt = null;
                }
            }
            // The heart particles stop when the body's scale is zero, the Heart parent's scale is
            // not one, or arek holds; otherwise they restart if stopped.
            if ((this.oar.localScale == Vector3.zero) || ((this.pii.parent.transform.localScale != Vector3.one) || this.oay.arek()))
            {
                if (this.pii.particleSystem.isPlaying)
                {
                    this.pii.particleSystem.Stop();
                }
            }
            else if (this.pii.particleSystem.isStopped)
            {
                this.pii.particleSystem.Play();
            }
        }

        /// <summary>
        /// Overridden with an empty body, so the base implementation does not run for this boss.
        /// </summary>
        protected override void __ne888e99ae9652edf96542ce7()
        {
        }

        /// <summary>
        /// Returns 0 for pgo 4 and 5, phj during the periodic hit (8), and pic otherwise.
        /// </summary>
        public override int __n2b4c342f5433ebe591a1da77()
        {
            int pic = this.pic;
            switch (this.pgo)
            {
                case 4:
                case 5:
                    return 0;

                case 8:
                    return this.phj.value;
            }
            return pic;
        }

        /// <summary>
        /// Damage and power are chosen by pgo and stay 0 for any other value. The direction is the
        /// atan2 angle from this body to heart over the z and x axes.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision heart)
        {
            float value = 0f;
            float power = 0f;
            switch (this.pgo)
            {
                case 4:
                    value = this.pgw.value;
                    power = this.pho;
                    break;

                case 5:
                    value = this.pgx.value;
                    power = this.phu;
                    break;

                case 8:
                {
                    // In case 8, when pgh is false the multiplier is phk; for example, phk 0.5,
                    // phd 200 and phn 30 give value 100 and power 15. When pgh is true, the full
                    // values are used.
                    float num3 = !this.pgh ? this.phk.value : 1f;
                    value = this.phd.value * num3;
                    power = this.phn * num3;
                    break;
                }
            }
            Vector3 position = heart.__nbd4fc42a21f1f860a1030e6e();
            AttackData data = new AttackData(this, value, !heart.__n1f18d650d205d71d934c3646(), false, power, Mathf.Atan2(position.z - this.__nbd4fc42a21f1f860a1030e6e().z, position.x - this.__nbd4fc42a21f1f860a1030e6e().x), AttackData.AttackFeature.pdh, AttackData.AttackType.pdj, AttackData.AttackSource.pdr, AttackData.AttackRange.pdm, AttackData.AttackMode.pdo, AttackData.AttackLevel.pds);
            return DataLogicV2.abif(data);
        }

        public bool apkn()
        {
            // pgl starts true and is set only by __n64e12dc33ecb4e546cc10136.
            return this.pgl;
        }

        public void __n0bc113ed7cda3d8c3e1f05e8(float value)
        {
            // Builds a hit with the phi amount and no attacker, passes it through
            // DataLogicV2.abif, and applies it to this NPC through __nccbc7e295b64b8522d1a9776.
            bool flag = this.__nccbc7e295b64b8522d1a9776(null, DataLogicV2.abif(new AttackData(null, this.phi.value, this.__n1f18d650d205d71d934c3646(), false, 0f, 0f, AttackData.AttackFeature.pdi, AttackData.AttackType.pdj, AttackData.AttackSource.pdu, AttackData.AttackRange.pdl, AttackData.AttackMode.pdo, AttackData.AttackLevel.pds)));
            if (this.__n58e19a2d939dc4bbd0cebf51())
            {
                // When __n58e19a2d939dc4bbd0cebf51 holds, the 0x42 buff is fetched, and pib is
                // applied through TakeHit only if the buff is an invincible buff.
                PNPCInvincibleBuff buff = this.oec.jpd(0x42) as PNPCInvincibleBuff;
                if (buff != null)
                {
                    buff.TakeHit(this.pib.value);
                }
            }
        }

        // The amount below under the name ISanHiter declares.

        public virtual float GetSanHitAmount()
        {
            // The amount comes from pgo: php for 4, pht for 5, phl for 8 if pgh is set and
            // otherwise 0, and pid in every other case.
            float result = this.pid.value;
            switch (this.pgo)
            {
                case 4:
                    return this.php.value;

                case 5:
                    return this.pht.value;

                case 8:
                    if (!this.pgh)
                    {
                        return 0f;
                    }
                    return this.phl.value;
            }
            return result;
        }

        public virtual void __n48569c96b496afb91c801a13()
        {
            int[] targets = EntityData.nvj;
            // pgo is 4 only during the nyw call, so hits resolved inside it read the case-4 values
            // from the attack and hit-amount methods.
            this.pgo = 4;
            List<ICollision> list = InteractiveManager.nyw(this, this.phq, this.phr, this.phs, targets, new int[] { 1, 0x49 });
            this.pgo = 0;
            if (this.pgr != null)
            {
                this.pgr.transform.position = this.__nbd4fc42a21f1f860a1030e6e();
                this.pgr.transform.aopt(!this.__n1f18d650d205d71d934c3646() ? 15f : -15f);
                this.pgr.transform.aopu(115f);
                // Facing sets the sign of startSpeed, and flips the texture's V axis through scale
                // -1 and offset 1.
                if (this.__n1f18d650d205d71d934c3646())
                {
                    this.pgr.particleSystem.startSpeed = 0.01f;
                    this.pgr.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, -1f));
                    this.pgr.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 1f));
                }
                else
                {
                    this.pgr.particleSystem.startSpeed = -0.01f;
                    this.pgr.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, 1f));
                    this.pgr.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
                }
                this.pgr.particleSystem.Play();
            }
            this.__n8f6314042f2a1bd8faa382a8(4, false);
        }

        /// <summary>
        /// Same scheme as the normal attack but with the phv/phw/phx area and the pgs effect; the
        /// texture flip here is keyed to the opposite facing, and face 5 and ajp follow.
        /// </summary>
        public virtual void __n263bed51bfedede78b1263fd()
        {
            int[] targets = EntityData.nvj;
            this.pgo = 4;
            InteractiveManager.nyw(this, this.phv, this.phw, this.phx, targets, new int[] { 1, 0x49 });
            this.pgo = 0;
            if (this.pgs != null)
            {
                this.pgs.transform.position = this.__nbd4fc42a21f1f860a1030e6e();
                this.pgs.transform.aopt(!this.__n1f18d650d205d71d934c3646() ? 300f : -300f);
                Transform transform = this.pgs.transform.Find("Center");
                if (!this.__n1f18d650d205d71d934c3646())
                {
                    transform.particleSystem.startSpeed = 0.01f;
                    transform.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, -1f));
                    transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 1f));
                }
                else
                {
                    transform.particleSystem.startSpeed = -0.01f;
                    transform.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, 1f));
                    transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
                }
                this.pgs.particleSystem.Play();
            }
            MonoBasicLevel.levelManager.arnh().ajp(0.2f, 8f);
            this.odx.kji(5);
            this.__n8f6314042f2a1bd8faa382a8(6, false);
        }

        public virtual void __nca53b1b426b669b4171fb4bb()
        {
            // Summons pha instances, none when pha is 0, at random points with a 100 margin on x
            // and 50 on the other axis, passing phb converted to float and phc.
            for (int i = 0; i < this.pha.value; i++)
            {
                MonoBasicLevel.levelManager.arnr().agvv(this, UnityEngine.Random.Range(MonoBasicLevel.levelManager.aron() + 100, MonoBasicLevel.levelManager.arop() - 100), UnityEngine.Random.Range(MonoBasicLevel.levelManager.arof() + 50, MonoBasicLevel.levelManager.aroh() - 50), (float) this.phb.value, this.phc.value);
            }
        }

        /// <summary>
        /// State 1 requests face 6, calls __n8f6314042f2a1bd8faa382a8(7) and sets pgg, which starts
        /// the periodic hits in the Dazzling state; any other value requests face 8 and clears pgg.
        /// </summary>
        public virtual void __n24a18920807807c8febae511(int state)
        {
            if (state == 1)
            {
                this.odx.kji(6);
                this.__n8f6314042f2a1bd8faa382a8(7, false);
            }
            else
            {
                this.odx.kji(8);
            }
            this.pgg = state == 1;
        }

        /// <summary>
        /// State 1 calls __n8f6314042f2a1bd8faa382a8(5) and turns on the rush flag that drives the
        /// trails; any other value turns it off.
        /// </summary>
        public virtual void __nc2264d0356c1fc6f1b48c0e3(int state)
        {
            if (state == 1)
            {
                this.__n8f6314042f2a1bd8faa382a8(5, false);
                this.pgj = true;
            }
            else
            {
                this.pgj = false;
            }
        }

        public virtual void __n64e12dc33ecb4e546cc10136(int state)
        {
            this.pgl = state == 1;
        }

        /// <summary>
        /// Spawns particle 0x3a 10 toward z at the body and calls ajp(0.2, 5).
        /// </summary>
        public virtual void __n67216a72e1f1b6dcb822c550()
        {
            Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
            position.z += 10f;
            BaseShurikenParticle particle = MonoBasicLevel.levelManager.arnt().zk(0x3a, position, null);
            MonoBasicLevel.levelManager.arnh().ajp(0.2f, 5f);
        }

        public virtual void __nb90358ac0f060a0bf8d9b267()
        {
            // npcId stays 0 unless ahex assigns it. Both branches build the same arguments: the
            // four lists are copied through ToArray so the new NPC gets its own lists, and null
            // lists stay null.
            int npcId = 0;
            if (MonoBasicLevel.levelManager.GetSanManager() != null)
            {
                List<int> list = (this.ocz != null) ? this.ocz.aplf() : null;
                List<int> list2 = (this.ody != null) ? new List<int>(this.ody.ToArray()) : null;
                List<int> list3 = (this.odz != null) ? new List<int>(this.odz.ToArray()) : null;
                List<int> list4 = (this.oea != null) ? new List<int>(this.oea.ToArray()) : null;
                List<int> list5 = (this.oeb != null) ? new List<int>(this.oeb.ToArray()) : null;
                npcId = MonoBasicLevel.levelManager.arnm().ahex(0x30002E00, (int) this.__nbd4fc42a21f1f860a1030e6e().x, (int) this.__nbd4fc42a21f1f860a1030e6e().z, false, list, list2, list3, list4, list5, true, 0);
            }
            else
            {
                List<int> list6 = (this.ocz != null) ? this.ocz.aplf() : null;
                List<int> list7 = (this.ody != null) ? new List<int>(this.ody.ToArray()) : null;
                List<int> list8 = (this.odz != null) ? new List<int>(this.odz.ToArray()) : null;
                List<int> list9 = (this.oea != null) ? new List<int>(this.oea.ToArray()) : null;
                List<int> list10 = (this.oeb != null) ? new List<int>(this.oeb.ToArray()) : null;
                npcId = MonoBasicLevel.levelManager.arnm().ahex(0x30002E00, (int) this.__nbd4fc42a21f1f860a1030e6e().x, (int) this.__nbd4fc42a21f1f860a1030e6e().z, false, list6, list7, list8, list9, list10, true, 0);
            }
            BaseNPC baseNPC = MonoBasicLevel.levelManager.arnm().ahex(npcId);
            // The new NPC is given this boss's facing, and an HP-ratio trigger matching this NPC,
            // if any, is registered again for the new id.
            if (baseNPC != null)
            {
                baseNPC.__nb8bb74ad7ace7895f89696e6(this.__n1f18d650d205d71d934c3646());
                BaseLevelDesign baseLevelDesign = MonoBasicLevel.levelManager.arng();
                BaseLevelDesignExt ext = baseLevelDesign as BaseLevelDesignExt;
                if (ext != null)
                {
                    NpcHpRatioTrigger trigger = ext.FindNpcHpRatioTrigger(this.__nce43ee4403938454977cd110());
                    if (trigger != null)
                    {
                        ext.aaza(npcId, trigger.GetDropPercent(), trigger.GetNewNpcIds(), trigger.GetTriggerEvent());
                    }
                }
            }
            MonoBasicLevel.levelManager.arny().agva("Audio/Sound/NPC/NPC430/NPC430Reborn", false, false);
            // pie must be set to pip before the call below so that it takes the pip branch instead
            // of starting the reborn again.
            this.pie = NPC_430_REBORN_STEP.pip;
            this.__n2e8646699a09ccbf73a50181(false, false);
        }

        public virtual void __na1981e609b5d9d9ec043f72a()
        {
            // pgi starts at 0, so the first tick fires on the first frame after pgg becomes true;
            // later ticks come every phm seconds.
            if (this.pgg)
            {
                this.pgi -= Time.deltaTime;
                if (this.pgi <= 0f)
                {
                    this.pgi = this.phm.value;
                    MonoBasicLevel.levelManager.arnh().ajp(0.3f, 5f);
                    this.pgo = 8;
                    List<ICollision> list = CollisionManager.aphy(this, EntityData.nvg, 5);
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] is BasicPlayer)
                        {
                            // pgh is set per player just before that player is hit. For example, a
                            // player at x 100, the boss at x 300, and __n1f18d650d205d71d934c3646
                            // false on the player give true == true, so pgh is true and the full
                            // multiplier and phl apply.
                            this.pgh = (list[i].__nbd4fc42a21f1f860a1030e6e().x <= this.__nbd4fc42a21f1f860a1030e6e().x) == !list[i].__n1f18d650d205d71d934c3646();
                            ICollision collision = InteractiveManager.nyw(this, list[i], new int[] { 1, 0x49 });
                        }
                    }
                    // pgo goes back to 0 so hits outside this tick do not use the case-8 values.
                    this.pgo = 0;
                }
            }
        }

        protected override void __n6b7d56ef3c164c0c7c8228fd()
        {
            // odv is replaced with arnk() when it is null, when its __ne7cf46a078fed4fafd0b5e3a is
            // false, or when its __ndbc1b4c900ffe48d575b5da5 value fails MatchAssignation with
            // 0x40000000.
            if ((this.odv == null) || (!(this.odv as ICollision).__ne7cf46a078fed4fafd0b5e3a() || !EntityClassifier.MatchAssignation((this.odv as ICollision).__ndbc1b4c900ffe48d575b5da5(), 0x40000000)))
            {
                this.odv = MonoBasicLevel.levelManager.arnk();
            }
        }

        public override void __ne7d8059f4dab08d0644e81d8()
        {
            base.__ne7d8059f4dab08d0644e81d8();
            // After the base runs, an arek state before any reborn step moves odp to 1 with the
            // second oii duration.
            if (this.oay.arek() && (this.pie == NPC_430_REBORN_STEP.pin))
            {
                this.odp = 1;
                this.odq = this.oii[1];
            }
        }

        /// <summary>
        /// Overridden with an empty body, so the base implementation does not run for this boss.
        /// </summary>
        public override void __n4cdcec9c5514b73321b8ae5f(float value)
        {
        }

        /// <summary>
        /// Overridden with an empty body, so the base implementation does not run for this boss.
        /// </summary>
        public override void __ndee797400aead4c2408f98cb()
        {
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            // Destroys both effect objects and hands pgt back with zk; each field is nulled, so a
            // repeated call does nothing more.
            base.__n064b59039fc2d97b04d82933();
            if (this.pgr != null)
            {
                UnityEngine.Object.Destroy(this.pgr);
                this.pgr = null;
            }
            if (this.pgs != null)
            {
                UnityEngine.Object.Destroy(this.pgs);
                this.pgs = null;
            }
            if (this.pgt != null)
            {
                MonoBasicLevel.levelManager.arnt().zk(0x3b, this.pgt);
                this.pgt = null;
            }
        }

        protected const float pfr = 5f;
        protected const int pfs = 4;
        protected const int pft = 5;
        protected const int pfu = 6;
        protected const int pfv = 7;
        protected const int pfw = 5;
        protected const int pfx = 6;
        protected const int pfy = 7;
        protected const int pfz = 8;
        protected const int pga = 5;
        protected const int pgb = 4;
        protected const int pgc = 4;
        protected const int pgd = 4;
        /// <summary>
        /// Countdown in seconds until the next face 2 in the Run state.
        /// </summary>
        protected float pge;
        /// <summary>
        /// True while the dark tint for buff 0x42 is applied.
        /// </summary>
        protected bool pgf;
        /// <summary>
        /// Enables the periodic area hits and the pgt effect; cleared whenever the Dazzling state
        /// is not playing.
        /// </summary>
        protected bool pgg;
        /// <summary>
        /// Per-player result from the last periodic hit; selects the damage multiplier and the hit
        /// amount for pgo 8.
        /// </summary>
        protected bool pgh;
        /// <summary>
        /// Countdown between periodic hits; reset to phm.
        /// </summary>
        protected float pgi;
        /// <summary>
        /// Rush flag driving trail emission and __nd888cef627ee1175f77b7e07.
        /// </summary>
        protected bool pgj;
        protected bool pgk;
        protected bool pgl = true;
        /// <summary>
        /// Seconds that HasDebuff() has held without a break.
        /// </summary>
        protected float pgm;
        /// <summary>
        /// Cooldown before the debuff reaction can fire again.
        /// </summary>
        protected float pgn;
        /// <summary>
        /// Current attack kind, set just around collision calls and 0 otherwise.
        /// </summary>
        protected int pgo;
        /// <summary>
        /// Countdown to the next poison area, reset to phy.
        /// </summary>
        protected float pgp;
        protected float pgq = 10f;
        protected GameObject pgr;
        protected GameObject pgs;
        protected BaseShurikenParticle pgt;
        protected ColorSliderTo pgu;
        protected ColorSliderTo pgv;
        protected SafeFloat pgw;
        protected SafeFloat pgx;
        protected SafeFloat pgy;
        protected SafeFloat pgz;
        protected SafeInt pha;
        protected SafeInt phb;
        protected SafeFloat phc;
        protected SafeFloat phd;
        protected SafeFloat phe;
        protected SafeFloat phf;
        protected SafeFloat phg;
        protected SafeFloat phh;
        protected SafeFloat phi;
        protected SafeInt phj;
        protected SafeFloat phk;
        protected SafeFloat phl;
        protected SafeFloat phm;
        protected float phn;
        protected float pho;
        protected SafeFloat php;
        protected float phq;
        protected float phr;
        protected float phs;
        protected SafeFloat pht;
        protected float phu;
        protected float phv;
        protected float phw;
        protected float phx;
        protected float phy;
        protected float phz;
        protected float pia;
        protected SafeFloat pib;
        protected int pic;
        protected SafeFloat pid;
        /// <summary>
        /// Reborn step, compared by numeric order throughout the class.
        /// </summary>
        protected NPC_430Life1.NPC_430_REBORN_STEP pie;
        protected SkinnedMeshRenderer pif;
        public Trail pig;
        public Trail pih;
        protected Transform pii;
    }
}
