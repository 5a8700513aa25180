/*
 * Handles the player being hit and the states that follow a hit. The hit entry point
 * __nccbc7e295b64b8522d1a9776 checks for immunity and a coin-drop roll, then starts knockback
 * through ucp, applies damage through ubq and fires follow-up reactions; if tio.arek() is true
 * afterwards, ubr clears every timed state. Timed states are floats that hold -1 when inactive and
 * count down each frame in TickDebuffs and TickElement, while ubs moves the player along a stored
 * knockback vector until the timer tja runs out or a collision blocks it. The chaos, halt,
 * immobilize and tyg/tyh setters all refuse to act while tio.arek() or ubw() is true. Particle
 * effects are loaded from asset bundles, parented to tie and drawn at render queue 3100.
 */
namespace QuavaVan
{
    using UnityEngine;
    using System.Collections.Generic;

    public partial class BasicPlayer : IAttackerList, IAttackeeV2, IAttackerV2, IBackStabee, IBehitRegener, IBehitSummoner,
        IBlackFireBuffer, IBlackHolee, IBleedee, IBlindee, IBlocker, IChaosee, ICollision, IDeFragileDamagee,
        IDeWeakDamagee, IDeadlyPoisonee, IDirectRatioAttackee, IEntity, IFightingee, IFiree, IFragilee, IFreezee,
        IFreezer, IHaltee, IHealee, IIceBreakee, IIceShielder, IImmobilizee, IImmobilizer, IImprisonee, IIncAmmoee,
        ILightFieldee, ILightningBlocker, IMindRobee, IMortalStrikee, IProtectingee, IPullee, IRatioAttackee,
        ISanHealthee, ISanHitee, ISheepee, ISlowee, IStimulatee, ISummoner, ISuperConductorer, ISwordSwirler,
        IThunderee, IUntouchabler, IWeakee, IWeaponAbusee, IWeaponWeakee
    {
        /// <summary>
        /// Does nothing once tio.arek() is true. Otherwise each of the three checks below runs on
        /// its own, so one call can reach __n730cf5cef8fe9097fe1f450c up to three times, and each
        /// call that gets there also shows an ammo burst with 5 to 10 particles.
        /// </summary>
        public void ubp()
        {
            if (apos())
                return;
            if (tnf.value > 0f)
            {
                // Only this first branch adds tvi on top of its base value. For example, tnf 10
                // and tvi 5 pass 15.
                __n730cf5cef8fe9097fe1f450c(tnf.value + tvi.value);
                uca(5, 10);
            }
            if (toj.value > 0f)
            {
                __n730cf5cef8fe9097fe1f450c(toj.value);
                uca(5, 10);
            }
            // This branch needs a ttp count of at least 2 as well as a positive tto.
            if (ttp.value >= 2 && tto.value > 0f)
            {
                __n730cf5cef8fe9097fe1f450c(tto.value);
                uca(5, 10);
            }
        }

        /// <summary>
        /// Always calls til.aozw(1). Only when a is true (in the hit path, a comes from the
        /// attack's abgq flag) does it spawn an effect at a random offset from tie, using the
        /// PlayerData.ilk range for x and the PlayerData.ill range for y, call ajp(0.2, 3) and set
        /// tih.
        /// </summary>
        public void uar(bool a)
        {
            til.aozw(1);
            if (a == true)
            {
                Vector2 vector = new Vector2(Random.Range(PlayerData.ilk.x, PlayerData.ilk.y), Random.Range(PlayerData.ill.x, PlayerData.ill.y));
                Vector3 position = new Vector3(tie.position.x + vector.x, tie.position.y + vector.y, tie.position.z);
                MonoBasicLevel.levelManager.arns().pl(position);
                MonoBasicLevel.levelManager.arnh().ajp(0.2f, 3f);
                tih = true;
            }
        }

        /// <summary>
        /// Turns the incoming amount b into the damage actually applied and returns that amount. In
        /// arpf() mode it first forwards the hit to an attacking player and spawns a number object.
        /// It then either guards the hit or caps and applies it, and may arm a counter against the
        /// attacker's owner.
        /// </summary>
        private float ubq(bool a, float b, AttackData.AttackLevel g, AttackData.AttackRange i, AttackData.AttackMode r,
            ICollision w)
        {
            if (MonoBasicLevel.levelManager.arpf() == true)
            {
                // When the attacker is a player state, its owning BasicPlayer is told about the
                // hit through ubm, with the amount before any cap.
                if (w is BasePlayerState)
                {
                    ((w as BasePlayerState).__n52b8ce9529783f5de541b487() as BasicPlayer).ubm(b, i);
                }

                // LINE-mode number objects are kept in tzx so they can be kept apart from one
                // another. Other modes spawn once and are not tracked.
                if (r == AttackData.AttackMode.LINE)
                {
                    GameObject gameObject = MonoBasicLevel.levelManager.arnj().agoq(g, (int)b, tie.position, true);
                    if (tzx.Count > 0)
                    {
                        // num3 is the last object's height above the player minus 90. If that
                        // entry has been destroyed, num3 equals tzz and nothing is shifted. For
                        // example, tzz 30 and a last object 100 above the player give num3 10, so
                        // every live entry gets aopu(20).
                        float num3 = tzx[tzx.Count - 1] == null
                                         ? tzz
                                         : (tzx[tzx.Count - 1].transform.position.y -
                                            __nbd4fc42a21f1f860a1030e6e().y) - 90f;
                        if (num3 < tzz)
                        {
                            for (int j = 0; j < tzx.Count; j++)
                            {
                                // The Unity bool conversion skips entries whose objects have been
                                // destroyed.
                                if (tzx[j])
                                {
                                    tzx[j].transform.aopu(tzz - num3);
                                }
                            }
                        }
                    }
                    tzx.Add(gameObject);
                }
                else
                {
                    MonoBasicLevel.levelManager.arnj().agoq(g, (int)b, tie.position, false);
                }
            }
            // A guard only applies when a differs from the player's current facing flag. The
            // guarded path hands the whole amount to uda and skips the cap below.
            if (a != __n1f18d650d205d71d934c3646() && isGuarding() == true)
            {
                uda(b);
            }
            else
            {
                // The cap only applies when tmr is below 1. Damage above tmr × tio.acpq() but no
                // more than tms × tio.acpq() is cut down to the lower bound, and damage past tms
                // passes unchanged. With acpq 1000, tmr 0.3 and tms 0.8, a hit of 500 becomes 300,
                // while hits of 900 and 200 stay as they are.
                if (tmr.value < 1.0)
                {
                    float b2 = tio.acpq() * tmr.value;
                    float num4 = tio.acpq() * tms.value;
                    if (b > b2)
                    {
                        if (b <= num4)
                        {
                            b = b2;
                        }
                    }
                }
                // An NPC attacker whose __n26e7f98cfafee5b213726e22 is true is told the final
                // amount as NORMAL damage before the player takes it.
                if (w is BaseNPC && (w as BaseNPC).__n26e7f98cfafee5b213726e22() == true)
                {
                    (w as BaseNPC).__n6ae8e5e931fc9014ac7947e0(b, AttackData.AttackType.NORMAL);
                }
                uay(b);
            }
            // With probability tpc this arms a counter. The target is the attacker's owning
            // entity, or the attacker itself when the owner is not an ICollision, and the counter
            // value is b × tpd capped at tpe. For example, b 200, tpd 0.5 and tpe 80 give 80.
            if (w is IEntity && Random.value < tpc.value)
            {
                ICollision collision = (w as IEntity).__n52b8ce9529783f5de541b487() as ICollision;
                ICollision collision2 = collision != null ? collision : w;
                counterTarget = collision2 as BaseNPC;
                tpf = Mathf.Min(b * tpd.value, tpe.value);
                tyx = 5;
                // uai is set while the interaction below runs, so this block is not entered again
                // before it is reset just after.
                if (uai == false)
                {
                    uai = true;
                    if (collision2 != null && collision2.__ne7cf46a078fed4fafd0b5e3a() == true)
                    {
                        // An extra effect is spawned at the target only when the target is alive
                        // and carries one of these two tags.
                        if (EntityClassifier.EntityHasTag(collision2.__ndbc1b4c900ffe48d575b5da5(), new int[]
                                                                                               {
                                                                                                   805306368,
                                                                                                   1073741824
                                                                                               }) == true)
                        {
                            MonoBasicLevel.levelManager.arns().pw(
                                collision2.__nbd4fc42a21f1f860a1030e6e());
                        }
                    }
                    InteractiveManager.apis(this, collision2, new int[] { 1 });
                }
                uai = false;
            }
            // When the global debug flag is set, the final amount is shown as a popup with two
            // decimals.
            if (GlobalVars.aul)
            {
                MonoGizmoManager.GetInstance().PopupTextAtWorld(tie.position, "-" + b.ToString("F2"));
            }
            return b;
        }

        /// <summary>
        /// Resets through tir, then ends each timed state that is active: the chaos buff, the halt,
        /// the immobilize, the tyg/tyh pair, and the txg object, which is deactivated and released.
        /// ucq and the hit path call this once tio.arek() is true.
        /// </summary>
        public void ubr()
        {
            tir.__na06c8553813cf53188d73c1b();
            if (apph() == true)
            {
                ucr();
            }
            if (appj() == true)
            {
                uct();
            }
            if (appk() == true)
            {
                Mobilize();
            }
            if (appl() == true)
            {
                ucx();
            }
            if (txg != null)
            {
                txg.Deactivate();
                txg = null;
            }
        }

        /// <summary>
        /// Runs the knockback each frame. tiy and tiz hold the full displacement, tiw and tix the
        /// start position, and tja the time left out of uaa. An active tyg/tyh state (appl) cancels
        /// the knockback at once.
        /// </summary>
        protected void ubs()
        {
            if (appl() == true)
            {
                tiy = 0f;
                tiz = 0f;
                tja = 0f;
            }
            else
            {
                if (tiy != 0f || tiz != 0f)
                {
                    // tja equals uaa only on the first tick after ucp, because ucp sets it and
                    // this method subtracts only at the end. That tick adjusts the vector against
                    // collision type 269484032 through kju and records the start position.
                    if (tja == uaa)
                    {
                        int[] types = new int[]
                                      {
                                          269484032
                                      };
                        Vector3 vector = CollisionManager.kju(
                            this,
                            new Vector3(tiy, 0f, tiz),
                            types);
                        tiy = vector.x;
                        tiz = vector.z;
                        tiw = tie.position.x;
                        tix = tie.position.z;
                    }
                    if (tja > 0f)
                    {
                        // Raising the time fraction to the power 12 makes the offset cover most of
                        // the distance early. At tja/uaa 0.9 the factor is about 0.28, so the
                        // offset is 72% of the vector. At 0.5 it is about 0.0002, so the offset is
                        // almost the full vector.
                        float num = Mathf.Pow(tja / uaa, 12f);
                        float x = Mathf.Lerp(tiy, 0f, num);
                        float z = Mathf.Lerp(tiz, 0f, num);
                        Vector3 vector2 = CollisionManager.kjt(
                            this,
                            new int[]
                            {
                                271581184, 269484032
                            },
                            new Vector3(x, 0f, z));
                        // If collision changed the offset, the move is blocked. tja drops to 0, so
                        // the next tick takes the else branch and clears the vector, while this
                        // tick still moves to the adjusted spot.
                        if (vector2.x != x || vector2.z != z)
                        {
                            tja = 0f;
                        }
                        float x2 = tiw + vector2.x;
                        float num2 = tix + vector2.z;
                        // Depth is clamped between arof() and aroh(), and height is always depth
                        // times agxh, as in ucn.
                        if (num2 > MonoBasicLevel.levelManager.aroh())
                        {
                            num2 = MonoBasicLevel.levelManager.aroh();
                        }
                        else
                        {
                            if (num2 < MonoBasicLevel.levelManager.arof())
                            {
                                num2 = MonoBasicLevel.levelManager.arof();
                            }
                        }
                        tie.position = new Vector3(x2, num2 * LevelConstants.agxh, num2);
                    }
                    else
                    {
                        tiy = 0f;
                        tiz = 0f;
                    }
                }
                // The countdown runs every frame even when no knockback is active, so tja can go
                // negative. apoz only reports a strictly positive tja.
                tja -= Time.deltaTime;
            }
        }

        public int ubt()
        {
            return tir.__n1347c120e654db31caff99d4();
        }

        public int ubu()
        {
            return tir.__ndce37f3512b6337d27290436();
        }

        public bool apoo()
        {
            return tir.__n6456cfef01e1298d66c83f01();
        }

        public Vector3 __nbd4fc42a21f1f860a1030e6e()
        {
            return tie.position;
        }

        public void ubv(Vector3 a)
        {
            tie.position = a;
        }

        public Transform GetPLHips()
        {
            return tie;
        }

        /// <summary>
        /// True only when the y rotation is exactly 0. uat(bool) sets it to either 0 or 180.
        /// </summary>
        public bool __n1f18d650d205d71d934c3646()
        {
            return tie.localEulerAngles.y == 0f;
        }

        /// <summary>
        /// Adds the attacker to tig, creating the list when first needed. The cast stores null for
        /// a non-BaseNPC, and duplicates are not checked. Unless tio.arek() is true, the first
        /// attacker plays cue ugo and later ones play ugp.
        /// </summary>
        public void __ne492ba2583428d98c712a540(IAttackerV2 a)
        {
            if (tig == null)
            {
                tig = new List<BaseNPC>();
            }
            tig.Add(a as BaseNPC);
            if (tio.arek() == false)
            {
                if (tig.Count == 1)
                {
                    tiv.ugo();
                }
                else
                {
                    tiv.ugp();
                }
            }
        }

        /// <summary>
        /// Removes only the first entry whose __nce43ee4403938454977cd110 id matches, and stops
        /// there. Null entries stay in the list.
        /// </summary>
        public void __n13e645db6ab5483ac7a1529f(IAttackerV2 a)
        {
            if (tig == null)
            {
                tig = new List<BaseNPC>();
            }
            for (int i = 0; i < tig.Count; i++)
            {
                if (tig[i] != null)
                {
                    if (tig[i].__nce43ee4403938454977cd110() == a.__nce43ee4403938454977cd110())
                    {
                        tig.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Count includes null entries, so a list holding only nulls still reports true when ubw()
        /// is false.
        /// </summary>
        public bool apoq()
        {
            return !ubw() && tig != null && tig.Count > 0;
        }

        public float apnx()
        {
            return tio.GetCurChange();
        }

        public float apni()
        {
            return tio.acpq();
        }

        public float apnn()
        {
            return tio.GetCurrent();
        }

        public void uap(float a)
        {
            tio.SetCur(a);
        }

        public float apnr()
        {
            return tio.acpn();
        }

        public bool apos()
        {
            return tio.arek();
        }

        /// <summary>
        /// ubw() is true when tim.aozx(), the flag set by ucm, or appx() is true. While it holds,
        /// the debuff setters here refuse to act and the hit path ignores the hit.
        /// </summary>
        public bool ubw()
        {
            return tim.aozx() || uad == true || appx() == true;
        }

        public bool apou()
        {
            return tih;
        }

        public bool apox()
        {
            return tih = true;
        }

        public CVManager apny()
        {
            return tiv;
        }

        /// <summary>
        /// Calls mp on all five objects tij through tin in a fixed order.
        /// </summary>
        public void ubx()
        {
            tij.mp();
            tik.mp();
            til.mp();
            tim.mp();
            tin.mp();
        }

        public void uaq(float a)
        {
            tiq = a;
        }

        public float apow()
        {
            return tiq;
        }

        public bool apoz()
        {
            return tja > 0f;
        }

        public bool appb()
        {
            return txe;
        }

        public IController apnz()
        {
            return txf;
        }

        public int __ne77b9a9ae9e30b0dbdb6f510()
        {
            return 50;
        }

        public int __n2f0fd1e89b8de1d57292742e()
        {
            return 0;
        }

        public void uaq(int a)
        {
            tia = a;
        }

        public int __nce43ee4403938454977cd110()
        {
            return tia;
        }

        public int __ndbc1b4c900ffe48d575b5da5()
        {
            return tib;
        }

        public bool IsAlly()
        {
            return tib == 1073742336;
        }

        public BasePlayerState[] apoa()
        {
            return tis;
        }

        public BasePlayerState apob()
        {
            return tit;
        }

        public int __n452ba1ddef80246c48be7690()
        {
            return 0;
        }

        public CharacterFaceManager apoc()
        {
            return txh;
        }

        /// <summary>
        /// Chooses the effect zetubou_shoujo only when tre is positive and appw() is true, and
        /// MedicPlayerParticle otherwise. The instance is parented to tie so it follows the player,
        /// and aoqb gets -10 or 10 from the facing. ubz, uca, ucb and ucc repeat the same steps
        /// with other effects.
        /// </summary>
        public void uby()
        {
            string effectName;
            if (tre.value > 0f && appw())
            {
                effectName = "zetubou_shoujo";
            }
            else
            {
                effectName = "MedicPlayerParticle";
            }
            var gameObject = Object.Instantiate(
                    AssetBundleManager.abl().apbh("Effect/PureParticle/" + effectName)) as GameObject;
            gameObject.transform.position = tie.position + PlayerData.ime;
            gameObject.renderer.materials[0].renderQueue = 3100;
            gameObject.transform.parent = tie;
            gameObject.transform.aoqb(__n1f18d650d205d71d934c3646() ? -10 : 10);
        }

        public void ubz()
        {
            var assetBundleManager = AssetBundleManager.abl();
            Object @object = assetBundleManager.apbh("Effect/PureParticle/MoneyPlayerParticle");
            var gameObject = Object.Instantiate(@object) as GameObject;
            gameObject.transform.position = tie.position + PlayerData.ime;
            gameObject.renderer.materials[0].renderQueue = 3100;
            gameObject.transform.parent = tie;
            gameObject.transform.aoqb(__n1f18d650d205d71d934c3646() ? -10 : 10);
        }

        /// <summary>
        /// Unlike the other effect helpers, the emitter's particle count is set to range from a to
        /// b. For example, uco passes 10 and 15 for one pickup type.
        /// </summary>
        public void uca(int a, int b)
        {
            Object @object = AssetBundleManager.abl().apbh("Effect/PureParticle/AmmoPlayerParticle");
            var gameObject = Object.Instantiate(@object) as GameObject;
            gameObject.transform.position = tie.position + PlayerData.ime;
            gameObject.renderer.materials[0].renderQueue = 3100;
            gameObject.transform.parent = tie;
            gameObject.transform.aoqb(__n1f18d650d205d71d934c3646() ? -10 : 10);
            gameObject.particleEmitter.minEmission = a;
            gameObject.particleEmitter.maxEmission = b;
        }

        public void ucb()
        {
            var assetBundleManager = AssetBundleManager.abl();
            Object @object = assetBundleManager.apbh("Effect/PureParticle/InfinitePlayerParticle");
            var gameObject = Object.Instantiate(@object) as GameObject;
            gameObject.transform.position = tie.position + PlayerData.ime;
            gameObject.renderer.materials[0].renderQueue = 3100;
            gameObject.transform.parent = tie;
            gameObject.transform.aoqb(__n1f18d650d205d71d934c3646() ? -10 : 10);
        }

        public void ucc()
        {
            Object @object = AssetBundleManager.abl().apbh(
                "Effect/PureParticle/SpecialItemPlayerParticle");
            var gameObject = Object.Instantiate(@object) as GameObject;
            gameObject.transform.position = tie.position + PlayerData.ime;
            gameObject.renderer.materials[0].renderQueue = 3100;
            gameObject.transform.parent = tie;
            gameObject.transform.aoqb(__n1f18d650d205d71d934c3646() ? -10 : 10);
        }

        /// <summary>
        /// Does nothing when txa is absent. Otherwise it starts emission and sets txb to 0.5.
        /// </summary>
        public void ucd()
        {
            if (txa != null)
            {
                txa.emit = true;
                txb = 0.5f;
            }
        }

        /// <summary>
        /// Reference counted through tws: only the first caller switches the three emitters on.
        /// Every call recolours them from twt, twu and twv at index a, so a must be a valid index
        /// in all three arrays and the latest call decides the colour.
        /// </summary>
        public void uar(int a)
        {
            if (tws++ == 0)
            {
                twp.emit = true;
                twq.emit = true;
                twr.emit = true;
            }
            twp.renderer.material.SetColor("_TintColor", twt[a]);
            twq.renderer.material.SetColor("_TintColor", twu[a]);
            twr.renderer.material.SetColor("_TintColor", twv[a]);
        }

        /// <summary>
        /// Each uar(int) needs one matching call here. The emitters stop only when the count
        /// returns to 0.
        /// </summary>
        public void uce()
        {
            if (-- tws == 0)
            {
                twp.emit = false;
                twq.emit = false;
                twr.emit = false;
            }
        }

        public void ucf()
        {
            if (twx != null)
            {
                twx.emit = true;
                twy = 1f;
            }
        }

        public bool appf()
        {
            return txs;
        }

        public void ucg()
        {
            txs = false;
        }

        public void uch()
        {
            txs = true;
        }

        /// <summary>
        /// Always sets txt and resets txu to 0.5. Only a false argument raises the txv counter that
        /// apod returns.
        /// </summary>
        public void uas(bool a)
        {
            txt = true;
            txu = 0.5f;
            if (a == false)
            {
                int value = txv.value;
                txv.value = value + 1;
            }
        }

        public int apod()
        {
            return txv.value;
        }

        public void uci()
        {
            if (txj != null)
            {
                txj.Cast();
            }
        }

        public void ucj()
        {
            if (txk != null)
            {
                txk.Cast();
            }
        }

        public void uck()
        {
            if (txm != null)
            {
                txm.Cast();
            }
        }

        /// <summary>
        /// Calls tim.aozw(a), spawns the revive effect at the player with aopy(10), raises both
        /// named child particles to render queue 3100 and calls ajp(0.4, 8). The children must
        /// exist under these exact names.
        /// </summary>
        public void uas(int a)
        {
            tim.aozw(a);
            var gameObject = Object.Instantiate(
                AssetBundleManager.abl().apbh("Effect/PureParticle/RevivePlayerParticle")) as GameObject;
            gameObject.transform.position = tie.position;
            gameObject.transform.aopy(10f);
            gameObject.transform.Find("ReviveExplodeParticle").renderer.materials[0].renderQueue =
                3100;
            gameObject.transform.Find("ReviveLightParticle").renderer.materials[0].renderQueue =
                3100;
            MonoBasicLevel.levelManager.arnh().ajp(0.4f, 8f);
        }

        public void ucl()
        {
            uas(12);
        }

        public void ucm(bool a)
        {
            uad = a;
        }

        /// <summary>
        /// Returns the smallest __n63423999811162719c22b4c7 among live attackers, starting from 1,
        /// so the result never exceeds 1. This only happens while apnr() is at least toc. With
        /// values 0.8 and 0.6 it returns 0.6, and with no attackers or a low apnr() it returns 1.
        /// </summary>
        public float apnv()
        {
            float num = 1f;
            if (apnr() >= toc.value)
            {
                if (tig != null)
                {
                    for (int i = 0; i < tig.Count; i++)
                    {
                        if (tig[i] != null)
                        {
                            if (tig[i].__ne7cf46a078fed4fafd0b5e3a() == true)
                            {
                                num = Mathf.Min(num, tig[i].__n63423999811162719c22b4c7());
                            }
                        }
                    }
                }
            }
            return num;
        }

        public float apop()
        {
            return tii;
        }

        /// <summary>
        /// Sets tii directly with no clamp, unlike uas(float) and uat(float), which keep it within
        /// 500 to 700.
        /// </summary>
        public void uar(float a)
        {
            tii = a;
        }

        /// <summary>
        /// Adds a flat amount to the player's speed and clamps the result to a fixed range. Reductions are ignored
        /// while ubw() is true.
        /// </summary>
        public void uas(float a)
        {
            if (ubw() == true)
            {
                if (a < 0f)
                {
                    return;
                }
            }
            tii += a;
            // For example, uat(0.5) from 600 gives 900, which the upper bound turns into 700.
            tii = Mathf.Min(tii, 700f);
            tii = Mathf.Max(tii, 500f);
        }

        /// <summary>
        /// Multiplies the player's speed by (1 + a) and clamps the result to a fixed range. If you pass in 1, this is
        /// a 100% movement bonus. If you pass in 0.5, this is a 50% movement bonus. Reductions are ignored while
        /// ubw() is true.
        /// </summary>
        /// <param name="a"> Multiplier for movement bonus</param>
        public void uat(float a)
        {
            if (ubw() == true)
            {
                if (a < 0f)
                {
                    return;
                }
            }
            tii *= 1f + a;
            tii = Mathf.Min(tii, 700f);
            tii = Mathf.Max(tii, 500f);
        }

        /// <summary>
        /// A true argument faces the player to 0 degrees and a false one to 180. aoqs is only
        /// called when the angle actually changes.
        /// </summary>
        public void uat(bool a)
        {
            if (a == true)
            {
                if (tie.localEulerAngles.y != 0f)
                {
                    tie.aoqs(0f);
                }
                return;
            }
            if (tie.localEulerAngles.y != 180f)
            {
                tie.aoqs(180f);
            }
        }

        public void ucn(float a, float b)
        {
            tie.position = new Vector3(a, b * LevelConstants.agxh, b);
        }

        /// <summary>
        /// a selects the pickup kind. Each accepted code calls aozw(2) on tij or tik and shows one
        /// effect, and some codes also play cue ugw. An unlisted code throws before the good is
        /// looked up, so b is never processed.
        /// </summary>
        public void uco(int a, int b)
        {
            switch (a)
            {
                case 270598400:
                    tij.aozw(2);
                    uca(10, 15);
                    break;
                case 270663936:
                    tij.aozw(2);
                    ucc();
                    break;
                case 270860544:
                case 270860800:
                    tij.aozw(2);
                    tiv.ugw();
                    ubz();
                    break;
                case 270795008:
                    tik.aozw(2);
                    uby();
                    break;
                case 270926080:
                case 270926336:
                case 270926592:
                    tij.aozw(2);
                    ucc();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }


            // The good is found by id b. Only when the result is a BaseGood is it told it was
            // picked up by this player.
            var good = MonoBasicLevel.levelManager.arnq().ahip(b) as BaseGood;
            if (good != null)
            {
                good.OnPickedUp(this);
            }
        }

        /// <summary>
        /// A money or ammo good that the player's pet fetched: the player gets the pickup flash and
        /// voice of uco, while the pet shows the money burst itself.
        /// </summary>
        public void ubj()
        {
            tij.aozw(2);
            tiv.ugw();
        }

        /// <summary>
        /// Starts a knockback of magnitude a at angle b, in radians, split into x and z. For
        /// example, a 100 and b 0 give tiy 100 and tiz 0. It is refused when tuq is set, toc is
        /// nonzero, tio.arek() is true or a knockback is already stored.
        /// </summary>
        public void ucp(int a, float b)
        {
            if (tuq == false)
            {
                if (toc.value == 0.0 && tio.arek() == false && tiy == 0f && tiz == 0f)
                {
                    tiy = a * Mathf.Cos(b);
                    tiz = a * Mathf.Sin(b);
                    // Setting tja to exactly uaa is what lets the first ubs tick recognise the
                    // start and record the origin.
                    tja = uaa;
                    tir.__nea7fdfd6d2012ffacd12ee8d();
                }
            }
        }

        /// <summary>
        /// Does nothing once tio.arek() is true. Otherwise it sets the current value to 0 and
        /// clears every timed state through ubr.
        /// </summary>
        public void ucq()
        {
            if (tio.arek() == true)
            {
                return;
            }
            tio.SetCur(0f);
            ubr();
        }

        /// <summary>
        /// The buff is added only when all of these hold: not arek, not ubw, apnr() at least toc,
        /// tou at most 0, and neither tiu.jqb() nor ttl. Its amount is a scaled by 1 - tjv, so 4
        /// with tjv 0.25 gives 3.
        /// </summary>
        public void __n216aad30ea7f64d1050f8268(float a)
        {
            if (!apos() &&
                (!ubw() && (!(apnr() < toc.value) && ((tou.value <= 0) && !(tiu.jqb() || ttl)))))
            {
                tiu.jpd(new ChaosBuff(
                            this,
                            a * (1f - tjv.value)));
            }
        }

        public void ucr()
        {
            tiu.RemoveBuff(67);
        }

        public bool apph()
        {
            return tiu.jpx();
        }

        private void ucs()
        {
        }

        public void __nad406961a6518e07ac4e4003(float a)
        {
            __nad406961a6518e07ac4e4003(a, true);
        }

        /// <summary>
        /// tyd is the halt countdown, and -1 means inactive. In arpf() mode, tka replaces tjv as
        /// the reduction, so a 2 with tka 0.5 gives 1. With b false the halt applies without its
        /// particle.
        /// </summary>
        public void __nad406961a6518e07ac4e4003(float a, bool b)
        {
            if (apos() || ubw() || apnr() < toc.value || tiu.jqb())
            {
                return;
            }
            tyd = a * (1f - tjv.value);
            if (MonoBasicLevel.levelManager.arpf())
            {
                tyd = a * (1f - tka.value);
            }
            if (b == true)
            {
                // The HaltParticle is created once and reused. Later halts only reopen it.
                if (tyk == null)
                {
                    tyk = new HaltParticle(tie, tyd);
                }
                tyk.setHaltParticleOpen();
            }
        }

        public float __n50cff72c8e550546d661ec23(bool a)
        {
            return 0f;
        }

        /// <summary>
        /// Ends the halt by setting the -1 sentinel and hides the particle if one exists. Both
        /// TickDebuffs and ubr call it.
        /// </summary>
        public void uct()
        {
            tyd = -1f;
            if (tyk != null)
            {
                tyk.setHaltParticleHide();
            }
        }

        /// <summary>
        /// A countdown of exactly 0 still counts as active.
        /// </summary>
        public bool appj()
        {
            return tyd >= 0f;
        }

        /// <summary>
        /// Counts the halt down by frame time and ends it through uct the first frame it drops
        /// below 0. The particle is updated every frame whether or not a halt is running.
        /// </summary>
        private void TickDebuffs()
        {
            if (tyd >= 0.0)
            {
                tyd -= Time.deltaTime;
                if (tyd < 0.0)
                {
                    uct();
                }
            }
            if (tyk != null)
            {
                tyk.update();
            }
        }

        /// <summary>
        /// Mobilize runs first so any earlier immobilize and its particle are released before the
        /// new one starts. tye uses tjv, or tjw in arpf() mode, in the same way as the halt.
        /// </summary>
        public void __n76041893ded822cad95e7825(float a, float b)
        {
            if (apos() || ubw() || tiu.jqb())
            {
                return;
            }
            Mobilize();
            __n465a2bc90d4b81f7bbea3071();
            tye = a * (1f - tjv.value);
            if (MonoBasicLevel.levelManager.arpf())
            {
                tye = a * (1f - tjw.value);
            }
            // The duration is written to ParticleData slot 23 just before the particle is spawned.
            // Mobilize hands the particle back under the same index 23.
            ParticleData.hmm[23] = tye;
            tyf = MonoBasicLevel.levelManager.arns().pl(tie);
        }

        public void Mobilize()
        {
            tye = -1f;
            if (tyf != null)
            {
                MonoBasicLevel.levelManager.arns().pl(23, tyf);
                tyf = null;
            }
        }

        public bool appk()
        {
            return tye >= 0f;
        }

        /// <summary>
        /// Counts tye down and snaps it to the -1 sentinel once it passes 0. It does not release
        /// tyf, which happens in Mobilize.
        /// </summary>
        private void TickElement()
        {
            if (tye >= 0.0)
            {
                tye -= Time.deltaTime;
                if (tye < 0.0)
                {
                    tye = -1f;
                }
            }
        }

        /// <summary>
        /// Stores the tyg/tyh pair and the vector tyi unless the player is in the arek, ubw or appr
        /// state. Either value at 0 or above makes appl() true, which cancels knockback in ubs. uau
        /// and uav lower them, and ucx resets both to -1.
        /// </summary>
        public void uap(float a, float b, Vector3 g)
        {
            if (apos() || ubw() || appr())
            {
                return;
            }
            tyg = a;
            tyh = b;
            tyi = g;
        }

        public void ucx()
        {
            tyg = -1f;
            tyh = -1f;
        }

        public bool appl()
        {
            return tyg >= 0.0 || tyh >= 0f;
        }

        public float apor()
        {
            return tyg;
        }

        public void uau(float a)
        {
            tyg -= a;
        }

        public float apot()
        {
            return tyh;
        }

        public void uav(float a)
        {
            tyh -= a;
        }

        public Vector3 apoe()
        {
            return tyi;
        }

        public bool appm()
        {
            return tyt;
        }

        public GameObject apof()
        {
            return tic;
        }

        /// <summary>
        /// Caches the summed equipment score in tzw, which is computed only while it is 0. The
        /// three arrays offset their ids by 0, 1000 and 2000, and only the first entry of tzi is
        /// read. Ids of 0 or less are skipped. A total that comes to 0 is recomputed on every call.
        /// </summary>
        private float apov()
        {
            if (tzw == 0)
            {
                for (int i = 0; i < tzj.Length; i++)
                {
                    if (tzj[i] > 0)
                    {
                        var equipmentMeta = EquipmentMetaBase.yql(tzj[i], tzn[i], 0, null, null, 0, 0, null, 0, 0, 0);
                        tzw += equipmentMeta.GetScore();
                    }
                }
                for (int i = 0; i < Mathf.Min(tzi.Length, 1); i ++)
                {
                    if (tzi[i] > 0)
                    {
                        var equipmentMeta = EquipmentMetaBase.yql(
                            tzi[i] + 1000, tzm[i], 0, null, null, 0, 0, null, 0, 0, 0);
                        tzw += equipmentMeta.GetScore();
                    }
                }
                for (int i = 0; i < tzk.Length; i ++ )
                {
                    if (tzk[i] > 0)
                    {
                        var equipmentMeta = EquipmentMetaBase.yql(
                            tzk[i] + 2000, tzo[i], 0, null, null, 0, 0, null, 0, 0, 0);
                        tzw += equipmentMeta.GetScore();
                    }
                }
            }
            return tzw;
        }

        /// <summary>
        /// Divides the equipment score by the gap for tzh and txw. The hit path compares the result
        /// with tof to decide whether toh is added to the coin chance.
        /// </summary>
        public float apoy()
        {
            return this.apov()/PlayerGeneralLogicV2.GetBattleCharacteristicGap(
                tzh,
                txw.value);
        }

        public int __nca358758f6d27e6cf4527293()
        {
            throw new MoleExceptions.InvalidStateException();
        }

        public bool __ne7cf46a078fed4fafd0b5e3a()
        {
            return !apos();
        }

        public float __n01ba4719c80b6fe911b091a7()
        {
            return 1f;
        }

        /// <summary>
        /// Returns true when the hit was handled, including hits ignored because of immunity. It
        /// returns false for null attack data, a coin drop, or any exception, which is logged. num
        /// is the raw damage from DataLogicV2, and the remaining values are read from the attack
        /// data once, up front.
        /// </summary>
        public bool __nccbc7e295b64b8522d1a9776(ICollision a, AttackData b)
        {
            try
            {
                if (b == null)
                {
                    return false;
                }
                float num = DataLogicV2.abif(this, b);
                bool shouldLookTowardTarget = b.aqxi();
                bool flag2 = b.abgq();
                float num2 = b.aqxp();
                float num3 = b.abgr();
                AttackData.AttackSource attackSource = b.aqxl();
                AttackData.AttackRange attackRange = b.aqxm();
                AttackData.AttackMode attackMode = b.aqxn();
                AttackData.AttackLevel attackLevel = b.aqxo();

                // && binds tighter than ||, so ubw() alone ignores any hit. The tag list only
                // matters while tou is positive.
                if (ubw() || EntityClassifier.EntityHasTag(a.__ndbc1b4c900ffe48d575b5da5(), new int[]
                                                      {
                                                          536873472, 536872704, 536872960,
                                                          536877568, 536881920, 536876032
                                                      }) && tou.value > 0)
                {
                    return true;
                }

                bool shouldDropCoins = false;
                // The chance is tke plus toh when apoy() is below tof. For example, 0.05 + 0.1
                // gives 0.15. After a successful roll, the listed sources always drop coins, and
                // other sources drop them only in arpf() mode.
                if (Random.value < tke.value + (apoy() < tof.value ? toh.value : 0f))
                {
                    AttackData.AttackSource attackSource2 = attackSource;
                    switch (attackSource2)
                    {
                        case AttackData.AttackSource.TRAP_FIRE:
                        case AttackData.AttackSource.TRAP_GENERIC_MARK:
                        case AttackData.AttackSource.ENEMY_FIRINGROD:
                        case AttackData.AttackSource.SKILL_BEAR_DUM:
                        case AttackData.AttackSource.SKILL_BEAR_PAW:
                            shouldDropCoins = true;
                            break;
                        default:
                            shouldDropCoins = MonoBasicLevel.levelManager.arpf();
                            break;
                    }
                }

                // A coin drop replaces the hit entirely: no knockback, damage or reactions. The
                // critical buff needs a positive tqo and an expired tqr cooldown. It is skipped
                // while buff 56 is present, but the cooldown is reset to tqq either way.
                if (shouldDropCoins == true)
                {
                    MonoBasicLevel.levelManager.arnj().agoq(tie.position);
                    if (tqo.value > 0f && tqr <= 0f)
                    {
                        if (!tiu.HasBuff(56))
                        {
                            bool pos = tiu.jpd(new CriticalUpBuffer(this, tqo.value, 0f, tqp.value));
                        }
                        tqr = tqq.value;
                    }
                    return false;
                }
                // Knockback is requested before damage, and ucp may still refuse it.
                if (num2 != 0f)
                {
                    ucp((int)num2, num3);
                }

                float damage = ubq(
                    shouldLookTowardTarget,
                    num,
                    attackLevel,
                    attackRange,
                    attackMode,
                    a);
                // Only a hit that dealt damage can arm this. It needs ttc or ttd to be positive
                // and tth below 0, then passes a 50% roll, after which tth and ttf are reset from
                // ttg and tte.
                if (damage > 0f)
                {
                    if ((ttc.value > 0f || ttd.value > 0f) && tth < 0f && Random.value < 0.5f)
                    {
                        tth = ttg.value;
                        ttf = tte.value;
                        if (typ != null)
                        {
                            MonoBasicLevel.levelManager.arnj().agoq(typ, true);
                        }
                    }
                }
                // Damage builds up in ttb. Once it passes tsz, the total is reset to 0, with no
                // carry-over, and agvv is called.
                ttb += damage;
                if (ttb > tsz.value)
                {
                    ttb = 0f;
                    FireFly args = MonoBasicLevel.levelManager.arnr().agvv(this);
                }

                // When acpn() is below the level's threshold, tio.acpq receives the shortfall. For
                // example, a threshold of 50 and acpn 30 pass 20.
                if (tio.acpn() < MonoBasicLevel.levelManager.arng().__nfbc5bc32805d29f815000497())
                {
                    tio.acpq(MonoBasicLevel.levelManager.arng().__nfbc5bc32805d29f815000497() - tio.acpn());
                }

                uar(flag2);
                // Attackers with assignation 536870912 play cue ugo when no attackers are tracked
                // and ugp otherwise.
                if (EntityClassifier.MatchAssignation(a.__ndbc1b4c900ffe48d575b5da5(), 536870912))
                {
                    if (tig == null || tig.Count == 0)
                    {
                        tiv.ugo();
                    }
                    else
                    {
                        tiv.ugp();
                    }
                }

                int attackSize = System.Convert.ToInt32(attackLevel);

                // A nonzero attack level triggers tir's reaction, cancels txn when uac is set,
                // sets tyu and counts the hit in tyv.
                if (attackSize != 0)
                {
                    tir.__n09514b4ba93fc62f6abf4853();
                    if (txn != null && uac == true)
                    {
                        txn.Cancel();
                    }

                    tyu = true;
                    ++tyv;
                    if (trs.value > 0f && Random.value < trs.value)
                    {
                        __n8d7f7d4d96368539325e532f(trt.value, tru.value);
                    }
                    // Damage builds up in trz. When it reaches trv, it resets to 0 and the first
                    // live BaseNPC found by nyy for type 5 gets __nb96ee1721c1195dbddd20a9b. For
                    // example, with trv 500, hits of 200, 200 and 150 trigger on the third hit,
                    // and the excess 50 is discarded.
                    if (trv.value > 0f)
                    {
                        trz += damage;
                        if (trz >= trv.value)
                        {
                            trz = 0f;
                            tyx = 8;
                            List<ICollision> collision3 = InteractiveManager.nyy(
                                this,
                                EntityData.nvm(IsAlly()),
                                new int[]
                                {
                                    5
                                });
                            for (int j = 0; j < collision3.Count; j++)
                            {
                                if (collision3[j].__ne7cf46a078fed4fafd0b5e3a())
                                {
                                    if (collision3[j] is BaseNPC)
                                    {
                                        (collision3[j] as BaseNPC).__nb96ee1721c1195dbddd20a9b();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // A hit that leaves tio.arek() true ends every timed state through ubr.
                if (tio.arek())
                {
                    ubr();
                }
                MonoBasicLevel.levelManager.arne().ahdc(1);
                return true;
            }
            catch (System.Exception exception)
            {
                SuperDebug.LogError(10, "BaseNPC.BeHit Error: " + exception.Message + "\n" + exception.StackTrace);
                return false;
            }
        }

        public bool appn()
        {
            return tyu;
        }

        public int apnj()
        {
            return tyv;
        }

        public IEntity __n52b8ce9529783f5de541b487()
        {
            return this;
        }

        public float __nd243d708714f4b44c7bcd4db()
        {
            return apnn();
        }

        /// <summary>
        /// Sets tyx to 2 and visits each entity found through nvl for type 1. Entities with
        /// assignation 805306368 add progress to missions 120 and 139, and BasicPlayers get
        /// __n465a2bc90d4b81f7bbea3071. It then casts txj if present.
        /// </summary>
        public void __nef1708e06b58a105cc216557()
        {
            tyx = 2;
            List<ICollision> collision = InteractiveManager.nyy(
                    this,
                    EntityData.nvl(IsAlly()),
                    new int[]
                    {
                        1
                    });
            foreach (ICollision collision2 in collision)
            {
                if (EntityClassifier.MatchAssignation(collision2.__ndbc1b4c900ffe48d575b5da5(), 805306368))
                {
                    AchievementGeneralLogic.AddMissionProgress(1, 120);
                    AchievementGeneralLogic.AddMissionProgress(1, 139);
                }
                if (collision2 is BasicPlayer)
                {
                    (collision2 as BasicPlayer).__n465a2bc90d4b81f7bbea3071();
                }
            }
            uci();
        }

        /// <summary>
        /// Sets tyx to 3 and runs the nvl lookup for type 1 without using the result, then casts
        /// txk if present.
        /// </summary>
        public void __n5059b0c73676346c7545770b()
        {
            tyx = 3;
            List<ICollision> collision = InteractiveManager.nyy(
                this,
                EntityData.nvl(IsAlly()),
                new int[]
                {
                    1
                });
            ucj();
        }

        public float __n1e25235fe1b652a304ba64ec()
        {
            return tks.value;
        }

        /// <summary>
        /// Returns the product of tmg and tmf, so either one at 0 gives 0.
        /// </summary>
        public float __n98b725727c05e2017c618fcf()
        {
            return tmg.value * tmf.value;
        }

        public float __n1fb3b094d8104b358a60785f()
        {
            return tna.value + tvf.value;
        }
    }
}
