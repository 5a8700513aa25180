/*
 * Holds the combat, movement and effect numbers that one player carries for one weapon slot. The
 * constructor takes the weapon id, its two level values and two parallel arrays of ability ids and
 * levels. It turns each ability into numbers through WeaponGeneralLogicV2.aarx, adjusts base
 * attack sxh and magazine value sxi, collects effect codes in sxn, and loads the sounds and
 * optional particle objects. Many small getters then pass these numbers to the effect interfaces
 * the class implements, often combined with stats read from the owning BasicPlayer swy, and
 * several methods build AttackData for special hits. Per-frame work runs in a fixed order through
 * __nc555eab45d08845ae9f10d45: movement, the arousal effect, the decapitate and ammo_regen timers,
 * then the two attack-up particles. Members that throw AbstractFunctionException or
 * InvalidStateException must be overridden or left uncalled, and the protected properties at the
 * end are further names for the same fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /**
     * 玩家本体的数据管理
     * 装备改变加成和基本action状态
     */
    public class BasePlayerState : IAddHaltDamager, IAntiShielder, IBackStaber, IBehitLurer, IBehitMajestyer, IBehitRegenee, IBlackFireAttacker, IBlackFireBuffer, IBlackholeTimeCharger, IBleeder, IBlinder, IBloodOverruler, ICollision, IDeBlackFireDamager, IDeEliter, IDeFragileDamager, IDeWeakDamager, IDecapitater, IEntity, IEvader, IFirer, IFragiler, IFreezer, IHalter, IHealer, IIceBreaker, IIceShieldee, IIcedBonuser, IImmobFlasher, IImmobilizer, IImmunityLover, IIncubatorer, IInstantKiller, IKagamiBreaker, IKillExploder, IKuuhakuPowerer, ILightningBlockee, IPainKissAttacker, IRatioAttacker, ISheeper, ISlower, ISummoner, ISwordSwirlee, IThunderer, ITransformer, IUntouchablee, IWeaker, IWeaponSlower
    {
        protected const int swd = 1;

        protected const int swe = 2;

        protected const int swf = 3;

        /// <summary>
        /// swg, swh and swi (0, 1, 2) are the last argument of each five-argument aarx call in the
        /// constructor. They read the separate values of one ability into separate fields, as the
        /// three "slow" values go into szr, szs and szt.
        /// </summary>
        protected const int swg = 0;

        protected const int swh = 1;

        protected const int swi = 2;

        protected const float swj = 7f;

        protected const float swk = 0.5f;

        protected const float swl = 0.1f;

        protected const float swm = 0.5f;

        protected const float swn = 0.5f;

        protected const float swo = 5f;

        /// <summary>
        /// Reload value for the syu countdown in __nf904fc98684571dae80b719e. After each trigger
        /// syu is set back to this 3, so the ammo_regen amount syt is applied once per 3 seconds of
        /// ticks rather than every frame.
        /// </summary>
        protected static readonly SafeInt syv = new SafeInt(3);

        protected const int swp = 3;

        protected const int swq = 180;

        public const float swr = 1f;

        public const float sws = 850f;

        public const float swt = 320f;

        public const float swu = 0.3f;

        public const float swv = 2f;

        public const float sww = 0.7f;

        public const float swx = 800f;

        /// <summary>
        /// Combo thresholds read by __n0b427acd4088d248408e38b3. Index 1 (3) is the entry gate, and
        /// combo counts strictly above 3, 6 and 12 pick tbv, tbw and tbx. Index 0 is not read
        /// there.
        /// </summary>
        public static readonly int[] tbt = { 0, 3, 6, 12 };

        #region Field

        /// <summary>
        /// The owning player. Nearly every getter adds or multiplies one of its stats, so those
        /// calls need it to be set. Only __n1f18d650d205d71d934c3646 and
        /// __n9a3fbafcc66820020707730a check it for null.
        /// </summary>
        protected BasicPlayer swy;

        protected Animation swz;
        protected Transform sxa;
        /// <summary>
        /// UpdateMovement writes 1 or 2 here and the death method writes 3. While it is 3 movement
        /// returns at once, and __nea7fdfd6d2012ffacd12ee8d leaves the 3 in place while swy.apos()
        /// still holds.
        /// </summary>
        protected int sxb; //1:待机中 2:移动中 3:死亡
        protected bool sxc;
        /// <summary>
        /// Constructor argument i, the slot index of this state. It is compared with
        /// swy.apnl().apnc() for the arousal effect, skipped when seele_hungry sums the other
        /// weapons, passed to agyd, and plus one it picks the controller button.
        /// </summary>
        protected int sxd;

        /// <summary>
        /// sxe is the weapon id x and indexes the WeaponGeneralLogicV2 tables aapb, aapc, aapf and
        /// aaot. sxf and sxg are r and w, which aarx reads together with the id.
        /// </summary>
        protected SafeInt sxe;
        protected SafeInt sxf;
        protected SafeInt sxg;
        /// <summary>
        /// Base attack. It starts as aarw(x, r, w) plus the second ammo_infinite value, is scaled
        /// by inside_power, and is then raised by blood_power and seele_hungry. Fire, bleed,
        /// kill-explode and black-hole damage multiply it.
        /// </summary>
        protected SafeInt sxh;
        /// <summary>
        /// Starts as aarx(x, r, w) and is scaled by the player's __n91eec9f9e2ad2a65cee124b7() with
        /// truncation, so 30 with 0.15 becomes 34. seele_hungry then adds its ammo share.
        /// </summary>
        protected SafeInt sxi;

        /// <summary>
        /// Filled in a fixed order by the constructor: 0 is the shot, 1 is the ready sound and 2 is
        /// the empty sound. tgn and tgk index into this list, so only 0 to 2 are valid.
        /// </summary>
        protected List<AudioSource> sxj; //武器音效
        /// <summary>
        /// Created only when aapf for this weapon is elect_shot_1. tgn plays it only under that
        /// same switch, so the two stay in step.
        /// </summary>
        private AudioSource electShootSound;
        protected float sxl;
        protected string[] sxm;
        /// <summary>The keys of the weapon's equipped abilities, in slot order.</summary>
        protected List<string> abilityKeys = new List<string>();
        /// <summary>
        /// Effect codes gathered from abilities and from player stats. The list can hold
        /// duplicates: fragile, induce_fragile and stalker all add 17, and sheep and danko_wish
        /// both add 19. Code 53 is always added, and apnf hands out a copy.
        /// </summary>
        protected List<int> sxn;
        protected List<int> sxo;
        /// <summary>
        /// Starts at 0, which __n1e2eadba7fb98449151906ce does not yet treat as ready. The first
        /// countdown tick drives it below zero.
        /// </summary>
        protected float syg; //斩首CD计时
        /// <summary>
        /// Created on the first call to __n488dd18b3472bf98987028cf and null until then. The oldest
        /// summon sits at index 0.
        /// </summary>
        protected List<ISummonee> syn; //召唤列表
        /// <summary>
        /// Countdown for ammo_regen. Because it starts at 0, the first tick with syt above 0 fires
        /// at once, and later triggers follow every syv seconds.
        /// </summary>
        protected float syu;
        /// <summary>
        /// Set by ammo_infinite when its first value is nonzero, and also through
        /// __ne46547bc05b1d4fd1cba7bae and the isFreeBullet alias. In tgo(int, int) it forces the
        /// result to 0 and turns off the trj branch.
        /// </summary>
        protected bool syw;
        protected int szc;
        protected float szd;
        /// <summary>
        /// Read only by tgo(int, int) in this class, where true makes szg the base count instead of
        /// 1.
        /// </summary>
        protected bool szh;
        protected float szi;
        protected bool szj;
        protected float szk;
        protected bool szn;
        protected float szo;
        protected NPCSheepBuff.SheepType tae; //羊化状态类型
        /// <summary>
        /// Particle for more_health_more_atk, created only when tbk and tbl are both positive, so
        /// it is null otherwise. tbn is its 0.5-second recheck countdown.
        /// </summary>
        protected GameObject tbm;
        protected float tbn;
        /// <summary>
        /// Particle for less_enemy_more_atk, created only when tbo and tbp are both positive. tbs
        /// is its 0.5-second recheck countdown.
        /// </summary>
        protected GameObject tbr;
        protected float tbs;
        /// <summary>
        /// Set by more_combo_more_atk. It enables the combo factor in __n0b427acd4088d248408e38b3.
        /// </summary>
        protected bool tbu;
        /// <summary>
        /// Set by element_power. While it is true, the critical roll __n218dce40be32f613cff79013
        /// always returns false.
        /// </summary>
        protected bool tdk;
        /// <summary>
        /// tef comes from arousal_effect. teg is the effect object tgk() creates when tef is set,
        /// and the per-frame effect step returns early while teg is null.
        /// </summary>
        protected bool tef;
        protected GameObject teg;
        protected bool tfq;
        protected bool tfw;
        /// <summary>
        /// Only read by __nd29dfe7bb7eb1aaa31a2df1f, which calls nl() on it when it is not null.
        /// </summary>
        protected GunFirer tge = null;
        protected bool tgf;

        protected SafeFloat sxp = new SafeFloat(0f);
        protected SafeFloat sxq = new SafeFloat(0f);
        protected SafeFloat sxr = new SafeFloat(0f);
        protected SafeFloat sxs = new SafeFloat(0f);
        protected SafeFloat sxt = new SafeFloat(0f);

        protected SafeFloat sxu = new SafeFloat(0f);
        protected SafeFloat sxv = new SafeFloat(0f);
        protected SafeFloat sxw = new SafeFloat(0f);

        protected SafeFloat sxx = new SafeFloat(0f); //黑球伤害倍率
        protected SafeFloat sxy = new SafeFloat(0f);
        protected SafeFloat sxz = new SafeFloat(0f);

        protected SafeFloat sya = new SafeFloat(0f);

        protected SafeInt syb = new SafeInt(0); //集束炸弹子球数
        protected SafeFloat syc = new SafeFloat(0f);

        protected SafeFloat syd = new SafeFloat(0f); //斩首触发概率
        protected SafeFloat sye = new SafeFloat(0f);
        protected SafeFloat syf = new SafeFloat(0f); //斩首冷却

        protected SafeFloat syh = new SafeFloat(0f);
        protected SafeFloat syi = new SafeFloat(0f); //定身概率
        protected SafeFloat syj = new SafeFloat(0f);
        protected SafeFloat syk = new SafeFloat(0f); //召唤触发概率
        protected SafeFloat syl = new SafeFloat(0f);

        protected SafeInt sym = new SafeInt(0); //召唤上限

        protected bool syo = true;

        protected SafeFloat syp = new SafeFloat(0f); //暴击概率

        protected SafeFloat syq = new SafeFloat(0f);
        protected SafeFloat syr = new SafeFloat(0f);
        protected SafeFloat sys = new SafeFloat(0f);
        protected SafeFloat syt = new SafeFloat(0f);

        protected SafeFloat syx = new SafeFloat(0f);
        protected SafeFloat syy = new SafeFloat(0f);
        protected SafeFloat syz = new SafeFloat(0f);

        protected SafeFloat sza = new SafeFloat(0f);

        /// <summary>
        /// triple_bullets value. Without that ability it keeps -99999 rather than 0.
        /// </summary>
        protected SafeFloat szb = new SafeFloat(-99999f);

        /// <summary>
        /// Defaults for super_charge when the ability is absent: sze 1, szf float.MaxValue and szg
        /// 1.
        /// </summary>
        protected SafeFloat sze = new SafeFloat(1f);
        /// <summary>
        /// super_charge_by_phase sets szf to 0.5, and light_impact sets szf to tfk. With several of
        /// these abilities, the one in the later slot decides szf.
        /// </summary>
        protected SafeFloat szf = new SafeFloat(float.MaxValue);
        protected SafeFloat szg = new SafeFloat(1f);
        protected SafeFloat szl = new SafeFloat(0f);
        /// <summary>
        /// super_first_shot's second value. It keeps 9999999 when the ability is absent.
        /// </summary>
        protected SafeFloat szm = new SafeFloat(9999999f);

        protected SafeFloat szp = new SafeFloat(0f);
        protected SafeFloat szq = new SafeFloat(0f);
        protected SafeFloat szr = new SafeFloat(0f);
        protected SafeFloat szs = new SafeFloat(0f);
        protected SafeFloat szt = new SafeFloat(0f);
        protected SafeFloat szu = new SafeFloat(0f);
        protected SafeFloat szv = new SafeFloat(0f);
        protected SafeFloat szw = new SafeFloat(0f);
        protected SafeFloat szx = new SafeFloat(0f);
        protected SafeFloat szy = new SafeFloat(0f);
        protected SafeFloat szz = new SafeFloat(0f);

        protected SafeFloat taa = new SafeFloat(0f);
        protected SafeFloat tab = new SafeFloat(0f);
        protected SafeFloat tac = new SafeFloat(0f); //羊化概率
        protected SafeFloat tad = new SafeFloat(0f); //羊化持续时间

        protected SafeFloat taf = new SafeFloat(0f);
        protected SafeFloat tag = new SafeFloat(0f);
        protected SafeFloat tah = new SafeFloat(0f);
        protected SafeFloat tai = new SafeFloat(0f);
        protected SafeFloat taj = new SafeFloat(0f);
        protected SafeFloat tak = new SafeFloat(0f); //雷击概率
        protected SafeFloat tal = new SafeFloat(0f);

        protected SafeFloat tam = new SafeFloat(0f); //基础即死概率

        protected SafeFloat tan = new SafeFloat(0f);
        protected SafeFloat tao = new SafeFloat(0f);

        protected SafeFloat tap = new SafeFloat(0f);
        protected SafeFloat taq = new SafeFloat(0f);

        protected SafeFloat tar = new SafeFloat(0f);

        protected SafeFloat tas = new SafeFloat(0f);
        protected SafeFloat tat = new SafeFloat(0f);
        protected SafeFloat tau = new SafeFloat(0f);

        protected SafeFloat tav = new SafeFloat(0f);

        protected SafeFloat taw = new SafeFloat(0f);

        protected SafeFloat tax = new SafeFloat(0f);
        protected SafeFloat tay = new SafeFloat(0f);

        protected SafeFloat taz = new SafeFloat(0f);
        protected SafeFloat tba = new SafeFloat(0f);
        protected SafeFloat tbb = new SafeFloat(0f); //麻痹概率
        protected SafeFloat tbc = new SafeFloat(0f);
        protected SafeFloat tbd = new SafeFloat(1f);
        protected SafeFloat tbe = new SafeFloat(1f);
        protected SafeFloat tbf = new SafeFloat(1f);
        /// <summary>
        /// Holds the weapon type name from the last *_hit_up ability, for example "throw" for
        /// thrower_hit_up. __n79c2a5503350b435a0038d95 passes it to uap.
        /// </summary>
        protected string tbg = string.Empty; //武器类型记录
        protected SafeFloat tbh = new SafeFloat(0f);
        protected SafeFloat tbi = new SafeFloat(0f);
        protected SafeFloat tbj = new SafeFloat(0f);
        protected SafeFloat tbk = new SafeFloat(0f);
        protected SafeFloat tbl = new SafeFloat(0f);

        /// <summary>
        /// Threshold compared with GetAliveNPCNetCount(). The less-enemy bonus and its particle
        /// apply only while the count is below it.
        /// </summary>
        protected SafeInt tbo = new SafeInt(0);
        protected SafeFloat tbp = new SafeFloat(0f);
        protected SafeFloat tbq = new SafeFloat(0f);
        protected SafeFloat tbv = new SafeFloat(0f);
        protected SafeFloat tbw = new SafeFloat(0f);
        protected SafeFloat tbx = new SafeFloat(0f);
        protected SafeFloat tby = new SafeFloat(0f);
        protected SafeFloat tbz = new SafeFloat(0f);
        protected SafeFloat tca = new SafeFloat(0f);
        protected SafeFloat tcb = new SafeFloat(0f);
        protected SafeFloat tcc = new SafeFloat(0f);
        protected SafeFloat tcd = new SafeFloat(0f);
        protected SafeFloat tce = new SafeFloat(0f);
        protected SafeFloat tcf = new SafeFloat(0f);
        protected SafeFloat tcg = new SafeFloat(0f);
        protected SafeFloat tch = new SafeFloat(0f);
        protected SafeFloat tci = new SafeFloat(0f);
        protected SafeFloat tcj = new SafeFloat(0f);
        protected SafeFloat tck = new SafeFloat(0f);
        protected SafeFloat tcl = new SafeFloat(0f);
        protected SafeFloat tcm = new SafeFloat(0f);
        protected SafeFloat tcn = new SafeFloat(0f);
        protected SafeFloat tco = new SafeFloat(0f);
        protected SafeFloat tcp = new SafeFloat(0f);
        protected SafeFloat tcq = new SafeFloat(0f);
        protected SafeFloat tcr = new SafeFloat(0f);
        protected SafeFloat tcs = new SafeFloat(0f);
        protected SafeFloat tct = new SafeFloat(0f);
        protected SafeFloat tcu = new SafeFloat(0f);
        protected SafeFloat tcv = new SafeFloat(0f);
        protected SafeFloat tcw = new SafeFloat(0f);
        protected SafeFloat tcx = new SafeFloat(0f);
        protected SafeInt tcy = new SafeInt(0);
        protected SafeInt tcz = new SafeInt(0);
        protected SafeFloat tda = new SafeFloat(0f);
        protected SafeInt tdb = new SafeInt(0);
        protected SafeFloat tdc = new SafeFloat(0f);
        protected SafeFloat tdd = new SafeFloat(0f);
        protected SafeFloat tde = new SafeFloat(1f);
        protected SafeFloat tdf = new SafeFloat(0f);
        protected SafeFloat tdg = new SafeFloat(0f);
        protected SafeFloat tdh = new SafeFloat(0f);
        protected SafeFloat tdi = new SafeFloat(0f);
        protected SafeFloat tdj = new SafeFloat(0f);

        protected SafeFloat tdl = new SafeFloat(0f);
        protected SafeFloat tdm = new SafeFloat(0f);
        protected SafeFloat tdn = new SafeFloat(0f);
        protected SafeFloat tdo = new SafeFloat(0f);
        protected SafeFloat tdp = new SafeFloat(0f);
        protected SafeFloat tdq = new SafeFloat(0f);
        protected SafeFloat tdr = new SafeFloat(0f);
        protected SafeFloat tds = new SafeFloat(0f);
        protected SafeFloat tdt = new SafeFloat(0f);
        protected SafeFloat tdu = new SafeFloat(0f);
        protected SafeFloat tdv = new SafeFloat(0f);
        protected SafeFloat tdw = new SafeFloat(0f);
        protected SafeFloat tdx = new SafeFloat(0f);
        protected SafeFloat tdy = new SafeFloat(0f);
        protected SafeFloat tdz = new SafeFloat(0f);
        protected SafeFloat tea = new SafeFloat(0f);
        protected SafeFloat teb = new SafeFloat(0f);
        protected SafeFloat tec = new SafeFloat(0f);
        protected SafeFloat ted = new SafeFloat(0f);
        protected SafeFloat tee = new SafeFloat(0f);
        protected SafeFloat teh = new SafeFloat(0f);
        protected SafeFloat tei = new SafeFloat(0f);
        protected SafeFloat tej = new SafeFloat(0f);
        protected SafeFloat tek = new SafeFloat(0f);
        protected SafeFloat tel = new SafeFloat(0f);
        protected SafeFloat tem = new SafeFloat(0f);
        protected SafeFloat ten = new SafeFloat(0f);
        protected SafeFloat teo = new SafeFloat(0f);
        protected SafeFloat tep = new SafeFloat(0f);
        /// <summary>
        /// blood_overrule value. Without that ability it stays at float.MaxValue.
        /// </summary>
        protected SafeFloat teq = new SafeFloat(float.MaxValue);
        protected SafeFloat ter = new SafeFloat(0f);
        protected SafeFloat tes = new SafeFloat(0f);
        protected SafeFloat tet = new SafeFloat(0f);
        /// <summary>
        /// sacrifice_exchange value. Without that ability it stays at float.MaxValue.
        /// </summary>
        protected SafeFloat teu = new SafeFloat(float.MaxValue);
        protected SafeFloat tev = new SafeFloat(0f);
        protected SafeFloat tew = new SafeFloat(0f);

        protected SafeFloat tex = new SafeFloat(0f);

        protected SafeFloat tey = new SafeFloat(0f);

        protected SafeFloat tez = new SafeFloat(0f);
        protected SafeFloat tfa = new SafeFloat(0f);

        protected SafeFloat tfb = new SafeFloat(0f);

        protected SafeFloat tfc = new SafeFloat(0f);
        protected SafeFloat tfd = new SafeFloat(0f);

        protected SafeFloat tfe = new SafeFloat(0f);
        protected SafeFloat tff = new SafeFloat(0f);
        protected SafeFloat tfg = new SafeFloat(0f);
        protected SafeFloat tfh = new SafeFloat(0f);
        protected SafeFloat tfi = new SafeFloat(0f);

        protected SafeFloat tfj = new SafeFloat(0f);
        /// <summary>
        /// light_impact value. Without that ability it stays at float.MaxValue; when present it is
        /// also copied into szf.
        /// </summary>
        protected SafeFloat tfk = new SafeFloat(float.MaxValue);
        protected SafeFloat tfl = new SafeFloat(0f);
        protected SafeFloat tfm = new SafeFloat(0f);
        protected SafeFloat tfn = new SafeFloat(0f);
        protected SafeFloat tfo = new SafeFloat(0f);
        protected SafeFloat tfp = new SafeFloat(0f);
        protected SafeFloat tfr = new SafeFloat(0f);
        protected SafeFloat tfs = new SafeFloat(0f);
        protected SafeFloat tft = new SafeFloat(0f);
        protected SafeFloat tfu = new SafeFloat(0f);
        protected SafeFloat tfv = new SafeFloat(0f);
        protected SafeFloat tfx = new SafeFloat(0f);
        protected SafeFloat tfy = new SafeFloat(0f);
        protected SafeFloat tfz = new SafeFloat(0f);
        protected SafeFloat tga = new SafeFloat(0f);
        protected SafeFloat tgb = new SafeFloat(0f);
        protected SafeFloat tgc = new SafeFloat(0f);
        protected SafeFloat tgd = new SafeFloat(0f);

        /// <summary>
        /// Multiplier count for sza in the fire damage __n6ba40e04705cb7ccfcaeb378. It starts at 0,
        /// so fire_sputtering adds nothing until tgg rises.
        /// </summary>
        protected SafeInt tgg = new SafeInt(0);
        #endregion Field

        #region Method

        /// <summary>
        /// Computes every ability number of the slot once. a is the animation, b the model
        /// transform, g the owner and i the slot index; x, r and w identify the weapon, and y and z
        /// are parallel arrays of ability ids and levels. Later code reads these numbers and only
        /// changes a few, through tgk(float) and the syw setter.
        /// </summary>
        public BasePlayerState(Animation a, Transform b, BasicPlayer g, int i, int r, int w, int x, int[] y, int[] z)
        {
            swy = g;
            swz = a;
            sxa = b;
            sxd = i;
            sxe = new SafeInt(x);
            sxf = new SafeInt(r);
            sxg = new SafeInt(w);
            // The one-argument aarw overload returns a string array, which apne hands back
            // unchanged.
            sxm = WeaponGeneralLogicV2.aarw(x);
            sxn = new List<int>();
            sxo = new List<int>();
            sxh = new SafeInt(WeaponGeneralLogicV2.aarw(x, r, w));
            sxi = new SafeInt(WeaponGeneralLogicV2.aarx(x, r, w));
            // Scales the magazine value by the player's bonus with truncation, so 30 with a bonus
            // of 0.15 gives (int)34.5 = 34.
            sxi.value = (int)(sxi.value * (1f + swy.__n91eec9f9e2ad2a65cee124b7()));
            // y drives the loop and z is read at the same index. A z shorter than y throws at
            // z[k].
            for (int k = 0; k < y.Length; k++)
            {
                int mm = y[k];
                // An id of 0 marks an empty slot. It is skipped before the key lookup, so
                // abilityKeys holds only filled slots, in slot order.
                if (mm == 0)
                {
                    continue;
                }
                string abilityKey = EquipmentGeneralLogicData.GetAttributeName(mm);
                this.abilityKeys.Add(abilityKey);
                int yy = z[k];
                // Each known key writes its fields from aarx with the same id and level. An
                // unknown key is still recorded in abilityKeys but sets nothing. When two slots
                // write the same field the later slot wins, and codes are appended to sxn even if
                // already present.
                switch (abilityKey)
                {
                    case "penetrate":
                        sxp.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "wide_fire":
                        sxu.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        sxv.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        sxw.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "black_hole":
                        sxx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        sxy.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        sxz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "blackhole_time_charge":
                        sxn.Add(37);
                        sya.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "cluster_bomb":
                        syb.value = (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        syc.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "decapitate":
                        sxn.Add(38);
                        syd.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        sye.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        syf.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "area_hp_regen":
                        tap.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        taq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tar.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "area_stimulate":
                        tas.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tat.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tau.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "critical_rate":
                        syp.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "retreat":
                        syq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "charge_time_reduce":
                        syr.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "ammo_regen":
                        syt.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "ammo_infinite":
                        // Any nonzero first value turns on syw. The second value is truncated and
                        // added to base attack sxh, so 12.7 adds 12.
                        syw = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg) != 0f;
                        sxh.value += (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "ammo_leech_weapon":
                        szp.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "life_leech_weapon":
                        szq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "freeze":
                        sxn.Add(5);
                        sxq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        sxr.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "heal":
                        sxn.Add(9);
                        sxt.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "ratio_damage":
                        // ratio_damage only applies when GetNeedsForceToAat() allows it. Otherwise neither the
                        // code nor syh is set.
                        if (LevelGeneralLogicV2.GetNeedsForceToAat())
                        {
                            sxn.Add(2);
                            syh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        }
                        break;
                    case "immobilize":
                        sxn.Add(4);
                        syi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        syj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "summon":
                        sxn.Add(3);
                        syk.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        syl.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        sym.value = (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        // summon and induce_summon write the same chance, duration and cap fields
                        // and differ only in syo. syo is true here and false for induce_summon,
                        // and the later slot decides.
                        syo = true;
                        break;
                    case "induce_summon":
                        sxn.Add(3);
                        syk.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        syl.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        sym.value = (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        syo = false;
                        break;
                    case "slow":
                        sxn.Add(15);
                        szr.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        szs.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        szt.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "fire":
                        sxn.Add(14);
                        syx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        syy.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        syz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "bleed":
                        sxn.Add(21);
                        tag.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tah.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tai.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "weak":
                        sxn.Add(16);
                        szu.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        szv.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        szw.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "fragile":
                        sxn.Add(17);
                        szx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        szy.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        szz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "instant_kill":
                        // instant_kill is gated the same way by GetNeedsMonsterStealthOnVisit(). Note that code 24 can
                        // still be added later from the player's tmk stat.
                        if (LevelGeneralLogicV2.GetNeedsMonsterStealthOnVisit())
                        {
                            sxn.Add(24);
                            tam.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        }
                        break;
                    case "remove_elite":
                        sxn.Add(22);
                        taj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "thunder":
                        sxn.Add(23);
                        tak.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tal.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "transform_to_thief":
                        sxn.Add(20);
                        taf.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "kill_explode":
                        sxn.Add(25);
                        tan.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tao.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        break;
                    case "super_charge":
                        sze.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        szf.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        szg.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "super_first_shot":
                        szl.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        szm.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "triple_bullets":
                        szb.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "shield_dam_ratio":
                        sxn.Add(13);
                        sys.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "blind":
                        sxn.Add(18);
                        taa.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tab.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "sheep":
                        sxn.Add(19);
                        tac.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tad.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        // sheep and danko_wish share code 19 and the fields tac and tad. Only the
                        // SheepType stored in tae tells them apart.
                        tae = NPCSheepBuff.SheepType.Normal;
                        break;
                    case "danko_wish":
                        sxn.Add(19);
                        tac.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tad.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tae = NPCSheepBuff.SheepType.DankoWish;
                        break;
                    case "spd_reduce":
                        tav.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        break;
                    case "all_damage_increase":
                        taw.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "melee_block":
                        tax.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tay.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "zhanduan_zi":
                        sxn.Add(34);
                        taz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "zhanduan_hong":
                        sxn.Add(35);
                        tba.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "enhanceKLK":
                        tbd.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbe.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbf.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "pistol_hit_up":
                        // All *_hit_up keys write the same tbh, tbi and tbj, and differ only in
                        // the type name stored in tbg. A later *_hit_up slot therefore replaces an
                        // earlier one entirely.
                        tbg = "pistol";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "shotgun_hit_up":
                        tbg = "shotgun";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "near_hit_up":
                        tbg = "near";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "autogun_hit_up":
                        tbg = "autogun";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "sniper_hit_up":
                        tbg = "sniper";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "rpg_hit_up":
                        tbg = "rpg";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "thrower_hit_up":
                        tbg = "throw";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "place_hit_up":
                        tbg = "place";
                        tbh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tbi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tbj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        break;
                    case "more_health_more_atk":
                        tbk.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tbl.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "less_enemy_more_atk":
                        tbo.value = (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tbp.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tbq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "more_combo_more_atk":
                        tbu = true;
                        tbv.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tbw.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tbx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "paralyze":
                        sxn.Add(8);
                        tbb.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tbc.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "light_field":
                        tby.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tbz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "curse_field":
                        tca.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "blade_wave":
                        tcb.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tcc.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tcd.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "ratio_range_explosion":
                        tce.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tcf.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tcg.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "kuuhaku_power":
                        {
                            sxn.Add(58);
                            tch.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                            tci.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                            tcj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                            float kuuhakuBase = tch.value;
                            // tch becomes the first value plus the second when swy.apnh() is true
                            // at construction, for example 0.2 + 0.1 = 0.3. The check is not
                            // repeated later in the game.
                            tch.value = (!swy.apnh()) ? kuuhakuBase : (kuuhakuBase + tci.value);
                            break;
                        }
                    case "sacrifice":
                        tck.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tcl.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tcm.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "chain_lightning":
                        tcn.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tco.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "frosty_armor":
                        tcp.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tcq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "frosty_field":
                        tcr.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tcs.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "fire_sputtering":
                        sza.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "induce_explode":
                        tct.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tcu.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tcv.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "induce_fragile":
                        sxn.Add(17);
                        // induce_fragile, like stalker further down, fills the same code 17 and
                        // the fields szx, szy and szz as fragile, so the later of these slots
                        // decides the values.
                        szx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        szy.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        szz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "penetrate_independente":
                        tcw.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "penetrate_attack_up":
                        tcx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "black_fire_buff":
                        sxn.Add(42);
                        // black_fire_buff adds two codes, 42 and 44. Its first two values are
                        // truncated to whole numbers, so 2.9 becomes 2.
                        tcy.value = (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tcz.value = (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        sxn.Add(44);
                        tda.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "black_fire_blade":
                        sxn.Add(43);
                        tdb.value = (int)WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tdc.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "black_sacrifice":
                        tdd.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "dark_sanction":
                        tde.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "long_range_strike":
                        tdf.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "weakness_acquiring":
                        sxn.Add(50);
                        tdg.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "purify":
                        tdh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "iceberg":
                        tdi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "inside_power":
                        tdj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "element_power":
                        // element_power only sets tdk, without reading any value, and from then on
                        // switches off critical hits.
                        tdk = true;
                        break;
                    case "awe_bomb":
                        tdl.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tdm.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "awe_bouns":
                        sxn.Add(55);
                        tdn.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "lure_bouns":
                        sxn.Add(57);
                        tdo.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "immunity_love":
                        sxn.Add(59);
                        tdp.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swg);
                        tdq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swh);
                        tdr.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, swi);
                        // tdq gains tdr only when swy.apnm() is true at construction, for example
                        // 1 + 0.5 = 1.5.
                        tdq.value = ((!swy.apnm()) ? tdq.value : (tdq.value + tdr.value));
                        break;
                    case "pain_kiss":
                        sxn.Add(60);
                        tds.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tdt.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "holy_sanction":
                        tdu.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "fire_route":
                        tdv.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tdw.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "cherry_blossoms_dancing_world":
                        tdx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tdy.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "paralyze_bunes":
                        sxn.Add(61);
                        tdz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "last_world":
                        tea.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        teb.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tec.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "stalker":
                        sxn.Add(17);
                        szx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        szy.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        szz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "arousal_effect":
                        tef = true;
                        ted.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tee.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "sakura_dance":
                        teh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        // Scaled by 1 plus tsk only when tsk is positive, so 0.2 with tsk 0.5
                        // gives 0.3. __n681952bf0a0f7ca811b5e07c later adds this to the ammo_leech
                        // value szp.
                        teh.value *= 1f + ((!(swy.tsk.value > 0f)) ? 0f : swy.tsk.value);
                        break;
                    case "purify_earth":
                        tei.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tej.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "disaster_outbreak":
                        tek.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tel.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "gene_ball":
                        tem.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        ten.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        teo.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                    case "blood_power":
                        tep.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "blood_overrule":
                        sxn.Add(65);
                        teq.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "kagami_break":
                        sxn.Add(68);
                        ter.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tes.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "iced_bouns":
                        sxn.Add(69);
                        tet.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "sacrifice_exchange":
                        teu.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "incubator":
                        sxn.Add(66);
                        tev.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tew.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "super_heal":
                        sxn.Add(9);
                        // super_heal adds code 9, as heal does, but writes sxs instead of sxt.
                        // idol_summon also writes sxs but adds no code.
                        sxs.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "seele_hungry":
                        tex.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tey.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "seele_cut":
                        tez.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tfa.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "ratio_hp_reduce_by_attack":
                        tfb.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "seven_trial":
                        tfc.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tfd.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "super_charge_by_phase":
                        tff.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tfg.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tfh.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        // super_charge_by_phase forces szf to 0.5 whatever super_charge set,
                        // unless light_impact in a later slot overwrites it again.
                        szf.value = 0.5f;
                        break;
                    case "seele_hope":
                        tfi.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "light_catch":
                        tfj.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "light_impact":
                        tfk.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tfl.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        // light_impact makes the super_charge value szf equal to its own first
                        // value.
                        szf.value = tfk.value;
                        break;
                    case "curse_bomb":
                        tfm.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tfn.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "golden_dite":
                        tfo.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "accurate_reverse":
                        tfp.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "idol_summon":
                        sxs.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "idol_light":
                        tfr.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        break;
                    case "dark_light":
                        tfs.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tft.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "dark_shot_line":
                        tfu.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tfv.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "chain_bomb":
                        tfx.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tfy.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "miss_attack":
                        tfz.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tga.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        break;
                    case "miss_chaos":
                        tgb.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swg);
                        tgc.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swh);
                        tgd.value = WeaponGeneralLogicV2.aarx(sxe.value, sxf.value, mm, yy, (int)swi);
                        break;
                }
            }

            // After the abilities, player stats can add codes with no matching ability: tmk adds
            // 24, tmv adds 40 unless aapc is spray_1, tsm adds 63 and tsq adds 64. A weapon with
            // instant_kill and tmk above 0 ends up with two 24s.
            if (swy.tmk.value > 0f)
            {
                sxn.Add(24);
            }
            if (swy.tmv.value > 0f)
            {
                if (WeaponGeneralLogicV2.aapc[this.sxe.value] != "spray_1")
                {
                    sxn.Add(40);
                }
            }
            if (swy.tsm.value > 0f)
            {
                sxn.Add(63);
            }
            if (swy.tsq.value > 0f)
            {
                sxn.Add(64);
            }


            // Code 53 is added unconditionally, whatever the equipment.
            sxn.Add(53);
            if (tbk.value > 0f && tbl.value > 0f)
            {
                // The attack-up particle is loaded, drawn at render queue 3100 and parented to the
                // player's hips at local z 5, with emission off. __n9227dbfb7b5d2c275b2413a3 first
                // rechecks it after tbn's 0.5 seconds.
                tbm = GameObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUp1Particle")) as GameObject;
                tbm.renderer.materials[0].renderQueue = 3100;
                tbm.transform.parent = swy.GetPLHips();
                tbm.transform.localPosition = new Vector3(0, 0f, 5f);
                tbm.particleEmitter.emit = false;
                tbn = 0.5f;
            }
            // Same particle setup for the less-enemy bonus, driven by tbs and
            // __n54a4c5f72d2f5905651d1487.
            if (tbo.value > 0f && tbp.value > 0f)
            {
                tbr = GameObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUp1Particle")) as GameObject;
                tbr.renderer.materials[0].renderQueue = 3100;
                tbr.transform.parent = swy.GetPLHips();
                tbr.transform.localPosition = new Vector3(0, 0f, 5f);
                tbr.particleEmitter.emit = false;
                tbs = 0.5f;
            }

            // The three sounds are added in a fixed order. tgn(1) at spawn plays the ready sound,
            // and tgn(0) plays the shot.
            this.sxj = new List<AudioSource>();
            //射击声
            AudioSource shotSound = (GameObject.Instantiate(AssetBundleManager.abl().apbh(AudioData.bgx[x])) as GameObject).GetComponent<AudioSource>();
            shotSound.loop = false;
            this.sxj.Add(shotSound);
            //拉枪栓声
            AudioSource readySound = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/WeaponReady")) as GameObject).GetComponent<AudioSource>();
            readySound.loop = false;
            this.sxj.Add(readySound);
            //空弹
            AudioSource emptySound = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/FireEmpty")) as GameObject).GetComponent<AudioSource>();
            emptySound.loop = false;
            this.sxj.Add(emptySound);

            // Only elect_shot_1 gets the extra electric sound. Any other aapf value leaves
            // electShootSound null.
            switch (WeaponGeneralLogicV2.aapf[this.sxe.value])
            {
                case "elect_shot_1":
                    this.electShootSound = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/WeaponEffect/ElectShoot")) as GameObject)
                        .GetComponent<AudioSource>();
                    this.electShootSound.loop = false;
                    break;
            }
            if (this.tdj.value > 0f)
            {
                if (LevelGeneralLogicV2.IsCurrentLevelSpecialType())
                {
                    // inside_power raises attack by tdj only when IsCurrentLevelSpecialType() allows it. The result is
                    // truncated, so 105 with tdj = 0.1 gives 115.
                    this.sxh.value = (int)(this.sxh.value * (1.0 + this.tdj.value));
                }
            }
            // The inside_power scaling above runs first, so the blood_power and seele_hungry
            // additions below are not multiplied by it.
            if (this.tep.value > 0f)
            {
                // Adds apni() times tep, truncated: with apni() 200 and tep 0.05 the attack gains
                // 10.
                sxh.value += (int)(swy.apni() * tep.value);
            }
            if (this.tex.value > 0f)
            {
                // seele_hungry reads the player's three parallel weapon arrays: ids, then the two
                // level values. It lends this slot a tex share of every other slot's attack and
                // magazine. array2 and array3 must be at least as long as array.
                int[] array = swy.apnk();
                int[] array2 = swy.apno();
                int[] array3 = swy.apns();
                int bonusAttack = 0;
                int bonusAmmo = 0;
                for (int i2 = 0; i2 < array.Length; i2++)
                {
                    // Skips its own slot i, so only the other weapons contribute.
                    if (i2 != i)
                    {
                        if (WeaponGeneralLogicV2.aapc[array[i2]] == "shotgun_1")
                        {
                            // A shotgun_1 counts its attack once per pellet, with aapv treated as
                            // at least 1. Attack 20 with 5 pellets and tex 0.1 adds 10.
                            int val = Mathf.Max(1, WeaponGeneralLogicV2.aapv[array[i2]]);
                            bonusAttack += (int)(WeaponGeneralLogicV2.aarw(array[i2], array2[i2], array3[i2]) * val * tex.value);
                        }
                        else
                        {
                            bonusAttack += (int)(WeaponGeneralLogicV2.aarw(array[i2], array2[i2], array3[i2]) * tex.value);
                        }
                        // The ammo share is truncated per weapon and, unlike the attack share, is
                        // never capped.
                        bonusAmmo += (int)(WeaponGeneralLogicV2.aarx(array[i2], array2[i2], array3[i2]) * tex.value);
                    }
                }
                // Caps the summed attack at tey: shares of 10 and 8 sum to 18, and with tey 15
                // only 15 is added.
                bonusAttack = ((!(bonusAttack > tey.value)) ? bonusAttack : ((int)tey.value));
                sxh.value += bonusAttack;
                sxi.value += bonusAmmo;
            }
            // Needs ted and tee from the arousal_effect case, which tgk(Transform) applies to the
            // new object. It therefore runs after the ability loop.
            if (tef)
            {
                teg = tgk();
            }
        }

        public virtual void __n09514b4ba93fc62f6abf4853()
        {
            this.szi = 0f;
        }

        /// <summary>
        /// Throws unless a subclass overrides it, and Init() forwards here. Any state whose Init()
        /// is called must supply it.
        /// </summary>
        public virtual void __n30f3eb204192f8496e6b3b83()
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        /// <summary>
        /// Makes the arousal effect for this weapon. throw_1, and any type apna maps to an empty
        /// path, return null with no object, which keeps the per-frame effect step idle.
        /// </summary>
        protected GameObject tgk()
        {
            if (WeaponGeneralLogicV2.aapc[sxe.value] == "throw_1")
            {
                return null;
            }
            string text = apna();
            if (text == string.Empty)
            {
                return null;
            }
            return tgk(sxa.Find(text));
        }

        /// <summary>
        /// Loads the effect prefab named by the weapon id, for example weapon 12 loads
        /// ".../ArousalEffect/12", and returns it even when a is missing.
        /// </summary>
        public GameObject tgk(Transform a)
        {
            string text = sxe.value + string.Empty;
            GameObject gameObject = ((GameObject)GameObject.Instantiate(
                AssetBundleManager.abl().apbh(
                    "Effect/PureParticle/ArousalEffect/" + text)));
            // Puts the effect at render queue 3100, the same as the attack-up particles.
            ShurikenParticleManager.zk(gameObject.transform, 3100);
            // Uses Unity's object truth test. If Find found no child, the effect stays unparented
            // at its prefab position and without the ted and tee adjustments.
            if ((bool)a)
            {
                gameObject.transform.parent = a;
                gameObject.transform.position = a.position;
                gameObject.transform.localScale = Vector3.one;
                TransformExtension.aopz(gameObject.transform, ted.value);
                TransformExtension.aoqa(gameObject.transform, tee.value);
            }
            return gameObject;
        }

        /// <summary>
        /// Maps the weapon type from aapc to the child path that carries the arousal effect. rpg_1,
        /// near_3, spray_1, throw_1, an unlisted type or a null entry all give the empty string.
        /// </summary>
        protected string apna()
        {
            string text = string.Empty;
            string text2 = WeaponGeneralLogicV2.aapc[this.sxe.value];
            if (text2 != null)
            {
                switch (text2)
                {
                    case "pistol_1":
                    case "pistol_2":
                        text = "Player_01 1/UpBody/RightArm/RightArmDown/RightHandForPistol/Pistol";
                        break;
                    case "shotgun_1":
                        text = "Player_01 1/UpBody/AutoShotSniperLeftArm/GunWithHand/Shotgun/Shotgun 1";
                        break;
                    case "autogun_1":
                        text = "Player_01 1/UpBody/AutoShotSniperLeftArm/GunWithHand/Autogun/Autogun 1";
                        break;
                    case "autogun_2":
                        text = "Player_01 1/UpBody/AutoShotSniperLeftArm/GunWithHand/MiniGun/MiniGun 1";
                        break;
                    case "sniper_1":
                        text = "Player_01 1/UpBody/AutoShotSniperLeftArm/GunWithHand/Sniper/Sniper 1";
                        break;
                    case "rpg_1":
                        break;
                    case "near_1":
                        text = "Player_01 1/UpBody/RightArm/RightArmDown/NearRightHand/NearRightHand 1";
                        break;
                    case "near_2":
                        text = "Player_01 1/UpBody/AutoShotSniperLeftArm/GunWithHand/ZigZaw/Zigzaw";
                        break;
                    case "near_3":
                    case "spray_1":
                    case "throw_1":
                        break;
                }
            }
            return text;
        }
        /**
		 * 每帧处理各种表现
		 */
        protected virtual void __n8af9015d11cf6d63d0346cbd()
        {
            // Does nothing without an arousal effect object, so weapons without arousal_effect
            // skip this every frame.
            if (teg == null)
            {
                return;
            }
            // True when this slot's index equals the apnc() of the state that swy.apnl() returns.
            // That decides which ShurikenParticleManager pair runs below.
            bool isMyself = (this.apnc()
                             != swy.apnl().apnc()) ? false : true;
            if (!isMyself)
            {
                ShurikenParticleManager.zn(teg.transform);
                ShurikenParticleManager.zq(teg.transform);
            }
            else
            {
                ShurikenParticleManager.zl(teg.transform);
                ShurikenParticleManager.zp(teg.transform);
                // Mirrors the effect by facing: 1 when __n1f18d650d205d71d934c3646 is false, -1
                // when it is true.
                TransformExtension.aoqb(teg.transform, !this.__n1f18d650d205d71d934c3646() ? 1 : -1);
            }
        }

        public float apnb()
        {
            return this.ted.value;
        }

        public float tgl()
        {
            return this.tee.value;
        }

        /// <summary>
        /// Moves the player each frame. It stops at death (sxb 3), gives priority to the appl
        /// timers, then to the udv and ally pushes, and only then reads controller input. Input
        /// movement is slowed, rounded, passed through CollisionManager.kjs and applied with y
        /// following z.
        /// </summary>
        private void UpdateMovement()
        {
            if (sxb == 3) return;
            // While swy.appl() holds, only these timers run. The apor phase ticks uau, and the
            // apot phase ticks uav and lerps toward apoe() at deltaTime/apot per frame. No input
            // movement happens in either case.
            if (swy.appl())
            {
                if (swy.apor() >= 0d)
                {
                    swy.uau(Time.deltaTime);
                }
                else if (this.swy.apot() >= 0d)
                {
                    swy.uav(Time.deltaTime);
                    sxa.position = Vector3.Lerp(sxa.position, swy.apoe(), Time.deltaTime / (float)swy.apot());
                }
                return;
            }
            // Without swy.apnu() the player cannot move this frame, and sxb is left as it was.
            if (!swy.apnu()) return;

            Vector3 endPos;
            if (swy.udv())
            {
                // Moves along swy.tym at 250 units per second, reduced by tvv (tvv 0.2 gives 200).
                // This bypasses input, facing and collision.
                endPos = (this.swy.tym.normalized * 250f * (1f - swy.tvv.value)) * Time.deltaTime;
                TransformExtension.aopq(sxa, sxa.position.x + endPos.x);
                // In this branch y follows endPos.z, the same as the main path.
                TransformExtension.aopr(sxa, sxa.position.y + endPos.z * LevelConstants.agxh);
                TransformExtension.aops(sxa, sxa.position.z + endPos.z);
                return;
            }
            // The ally push moves the same way, but also turns the model and marks it moving.
            if (swy.udy() && swy.IsAlly())
            {
                endPos = (this.swy.tym.normalized * 250f * (1f - swy.tvv.value)) * Time.deltaTime;
                TransformExtension.aopq(sxa, sxa.position.x + endPos.x);
                TransformExtension.aopr(sxa, sxa.position.y + endPos.z * LevelConstants.agxh);
                TransformExtension.aops(sxa, sxa.position.z + endPos.z);
                if (endPos.x > 0f)
                {
                    if (sxa.localEulerAngles.y != 180f)
                    {
                        TransformExtension.aoqs(sxa, 180f);
                    }
                }
                else if (endPos.x < 0f)
                {
                    if (sxa.localEulerAngles.y != 0f)
                    {
                        TransformExtension.aoqs(sxa, 0f);
                    }
                }
                this.sxb = 2;
                return;
            }
            IController controller2 = swy.apnz();
            // Three sources can start movement: the level's arpg(), the controller's
            // __n452ba1ddef80246c48be7690() and the level's wind arnc(). If none is active the
            // player idles.
            bool arkh = MonoBasicLevel.levelManager.arpg();
            bool arkp = controller2.__n452ba1ddef80246c48be7690();

            bool isWindyEffective = MonoBasicLevel.levelManager.arnc();

            float moveX = 0f;
            float moveZ = 0f;
            if (arkh || arkp || isWindyEffective)
            {
                // Multiplies the controller's two ints and converts the product from degrees to
                // radians. 90 times 1 becomes about 1.5708.
                float angle = (float)(controller2.__nca358758f6d27e6cf4527293() * controller2.__ne77b9a9ae9e30b0dbdb6f510()) * 0.017453292f;
                // speed is apow() multiplied by one factor per bonus. tjn minus tjo adds at most
                // 1.25, tle applies while apnr() is at most tlf, tug while apnr() is above tuf,
                // and tog while apoy() is below tof. tvu multiplies and tvv subtracts. With every
                // bonus 0, tvu 1 and tvv 0, speed is just apow().
                float speed = this.swy.apow() * (1f + Mathf.Min(this.swy.tjn.value - this.swy.tjo.value, 1.25f)) * (1f + this.swy.tlc.value + this.swy.tra) * (1f + ((this.swy.apnr() <= this.swy.tlf.value) ? this.swy.tle.value : 0f)) * (1f + ((this.swy.apnr() <= this.swy.tuf.value) ? 0f : this.swy.tug.value)) * (1f + ((this.swy.apoy() >= this.swy.tof.value) ? 0f : this.swy.tog.value)) * (1f + this.swy.tyz.value) * (1f + this.swy.tzb.value) * (1f + this.swy.tus.value) * this.swy.tvu.value * (1f - swy.tvv.value);
                float dirX = 0f;
                float dirZ = 0f;

                //风
                if (isWindyEffective)
                {
                    // Wind overrides the input: direction is ±1 on x only, chosen by comparing
                    // swy's id with a fixed value, and speed is forced to 1, so every multiplier
                    // above is dropped.
                    dirX = (this.swy.__ndbc1b4c900ffe48d575b5da5() != 1073742336) ? 1f : -1f;
                    dirZ = 0f;
                    speed = 1f;
                }
                else if (arkh)
                {
                    // arpg() always moves rightward. The controller can only add z, at 1.4 times
                    // sin(angle).
                    dirX = 1f;
                    dirZ = (!arkp) ? 0f : (Mathf.Sin(angle) * 1.4f);
                }
                else if (arkp)
                {
                    dirX = Mathf.Cos(angle);
                    dirZ = Mathf.Sin(angle);
                }

                moveX = dirX * Time.deltaTime * swy.apop() * speed;
                moveZ = dirZ * Time.deltaTime * swy.apop() * speed;

                // Slow blends the ratio with resistance tjv: ratio 0.4 and tjv 0.5 give 1 - 0.6 ×
                // 0.5 = 0.7 of the move.
                if (swy.apoq())
                {
                    float slowRatio = swy.apnv();
                    moveX *= 1f - (1f - slowRatio) * (1f - this.swy.tjv.value);
                    moveZ *= 1f - (1f - slowRatio) * (1f - this.swy.tjv.value);
                }
                // Rounds x to four decimals, so 0.123456 becomes 0.1235 and any drift below
                // 0.00005 becomes 0. Such drift therefore cannot flip facing. z is not rounded.
                moveX = (float)(float.Parse(moveX.ToString("F4")));
                // Positive x faces y-angle 180 and negative x faces 0. An x of exactly 0 keeps the
                // current facing.
                if (moveX > 0f)
                {
                    if (sxa.localEulerAngles.y != 180f)
                    {
                        TransformExtension.aoqs(sxa, 180f);
                    }
                }
                else if (moveX < 0f)
                {
                    if (sxa.localEulerAngles.y != 0f)
                    {
                        TransformExtension.aoqs(sxa, 0f);
                    }
                }
                this.sxb = 2;
            }
            else
            {
                // No input source: the state becomes idle and nothing moves.
                this.sxb = 1;
                return;
            }
            // When appj() holds, facing and the moving state are already set but the position does
            // not change.
            if (this.swy.appj())
            {
                return;
            }
            int[] collisionTypes = new int[]
            {
                271581184,
                269484032,
                274726912
            };
            int[] array2 = new int[]
            {
                271581952
            };
            // kjs gets the player, two lists of collision type codes and the wanted move, and
            // returns the move it allows. Only x and z of the result are used.
            Vector3 resolved = CollisionManager.kjs((ICollision)this.swy, collisionTypes, array2, new Vector3(moveX, 0f, moveZ));
            moveX = resolved.x;
            moveZ = resolved.z;
            TransformExtension.aopq(this.sxa, this.sxa.position.x + moveX);
            // y shifts by z times LevelConstants.agxh, so moving in depth also moves height on
            // screen.
            TransformExtension.aopr(this.sxa, this.sxa.position.y + moveZ * LevelConstants.agxh);
            TransformExtension.aops(this.sxa, this.sxa.position.z + moveZ);
        }

        /// <summary>
        /// The members from here that throw AbstractFunctionException have no base behaviour; a
        /// subclass must override each one it calls.
        /// </summary>
        public virtual int __n1347c120e654db31caff99d4()
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        public virtual int __ndce37f3512b6337d27290436()
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        public virtual void __n01da380a2b8585b596309066(int a)
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        public virtual void __n730cf5cef8fe9097fe1f450c(float a)
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        public virtual void __n7d2862621c8bd4880d60e30b()
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        /// <summary>
        /// Distance-scaled chance: returns false at or below ilm.x and uses the full chance at or
        /// beyond ilm.y, with tnr reducing it. With ilm (10, 20), a = 15, b = 0.5 and tnr 0.2: b =
        /// 0.4 × 0.5 = 0.2.
        /// </summary>
        public virtual bool __n43882baa21a7479ae6990c2a(float a, float b)
        {
            if (a <= PlayerData.ilm.x)
            {
                return false;
            }
            float value = UnityEngine.Random.value;
            b *= 1f - this.swy.tnr.value;
            if (a >= PlayerData.ilm.y)
            {
                return value < b;
            }
            b *= (a - PlayerData.ilm.x) / (PlayerData.ilm.y - PlayerData.ilm.x);
            return value < b;
        }

        /// <summary>
        /// Critical roll. The base a plus weapon and player bonuses is compared with Random.value,
        /// and element_power (tdk) turns it off completely.
        /// </summary>
        public virtual bool __n218dce40be32f613cff79013(float a)
        {
            if (this.tdk)
            {
                return false;
            }
            // Sums syp with twi, tlw, tlx and tsv. toe is added while apoy() is below tod, and
            // appi() is added while tsq is positive.
            float num = a + this.syp.value + this.swy.twi.value + this.swy.tlw.value + this.swy.tlx.value + this.swy.tsv.value + ((this.swy.apoy() >= this.swy.tod.value) ? 0f : this.swy.toe.value);
            float num2;
            if (this.swy.tsq.value > 0f)
            {
                num2 = swy.appi();
            }
            else
            {
                num2 = 0f;
            }
            float num3 = num + num2 + this.swy.tqu.value;
            // sniper, shotgun and near add their own player bonus. The other listed types keep the
            // full sum, and any other type falls back to a alone with every bonus dropped.
            string weaponType = WeaponGeneralLogicV2.aapb[this.sxe.value];
            switch (weaponType)
            {
                case "sniper":
                    num3 += this.swy.too.value;
                    break;
                case "shotgun":
                    num3 += this.swy.tqg.value;
                    break;
                case "near":
                    num3 += this.swy.tut.value;
                    break;
                case "pistol":
                case "autogun":
                case "rpg":
                case "special":
                case "throw":
                case "place":
                    break;
                default:
                    num3 = a;
                    break;
            }
            return UnityEngine.Random.value < num3;
        }

        /// <summary>
        /// Moves the model to z -10000 and stops its animation, leaving x and y as they are.
        /// </summary>
        public virtual void __nb9962538acb6bacba419740c()
        {
            TransformExtension.aops(this.sxa, -10000f);
            this.swz.Stop();
        }

        /**
		 * 出生
		 */
        public virtual void __n58f7b0780592032e4d8602a3(Vector3 a, bool b)
        {
            // Spawn: marks sxc, places the model at a, faces y-angle 0 when b is true and 180
            // otherwise, plays the ready sound and refreshes the arousal effect at once.
            this.sxc = true;
            this.sxa.position = a;
            this.swz.Stop();
            if (b)
            {
                TransformExtension.aoqs(this.sxa, 0f);
            }
            else
            {
                TransformExtension.aoqs(this.sxa, 180f);
            }
            this.tgn(1);
            this.__n8af9015d11cf6d63d0346cbd();
        }

        /// <summary>
        /// Adds this weapon's speed and damage values to the player and sets the block and
        /// enhanceKLK values. The additions stack, so each call must be paired with one call of
        /// __n4378cb6f11e6e49c92102e83.
        /// </summary>
        public virtual void __n4d42da678ad4a71319c4d360()
        {
            this.swy.tjo.value += this.tav.value;
            this.swy.tjs.value += this.taw.value;
            this.swy.tll.value = this.tax.value;
            this.swy.tlm.value = this.tay.value;
            this.swy.tmc.value = this.tbd.value;
            this.swy.tmf.value = this.tbe.value;
            this.swy.tmj.value = this.tbf.value;
        }

        /// <summary>
        /// Reverses __n4d42da678ad4a71319c4d360: subtracts the same tav and taw, resets the set
        /// values to 0 or 1, and stops both attack-up particles.
        /// </summary>
        public virtual void __n4378cb6f11e6e49c92102e83()
        {
            this.swy.tjo.value -= this.tav.value;
            this.swy.tjs.value -= this.taw.value;
            this.swy.tll.value = 0f;
            this.swy.tlm.value = 0f;
            this.swy.tmc.value = 1f;
            this.swy.tmf.value = 1f;
            this.swy.tmj.value = 1f;
            if (this.tbm != null)
            {
                this.tbm.transform.particleEmitter.emit = false;
            }
            if (this.tbr != null)
            {
                this.tbr.transform.particleEmitter.emit = false;
            }
        }

        public virtual void __nd29dfe7bb7eb1aaa31a2df1f()
        {
            if (this.tge != null)
            {
                this.tge.nl();
            }
        }

        public int apnc()
        {
            return this.sxd;
        }

        public virtual int __n17ad7c180b87fe33a4031ee9()
        {
            return this.sxe.value;
        }

        /// <summary>
        /// a must be 0 to 2 to match the order of sxj. Other playing sounds are left alone.
        /// </summary>
        protected void tgk(int a)
        {
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                // Stops the sound at index a if it is playing. It does nothing while IsSoundMute() holds.
                for (int i = 0; i < this.sxj.Count; i++)
                {
                    if (this.sxj[i].isPlaying && i == a)
                    {
                        this.sxj[i].Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Plays sound a alone. It stops every other playing sound in sxj and restarts a
        /// non-looping sound from the start, but a looping sound that is already playing is left
        /// running. Muted sound skips all of this, including stopping the others.
        /// </summary>
        protected void tgn(int a)
        {

            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                for (int i = 0; i < this.sxj.Count; i++)
                {
                    if (this.sxj[i].isPlaying && i != a)
                    {
                        this.sxj[i].Stop();
                    }
                }
                if (!this.sxj[a].loop)
                {
                    if (this.sxj[a].isPlaying)
                    {
                        this.sxj[a].Stop();
                    }
                    this.sxj[a].Play();
                }
                else if (!this.sxj[a].isPlaying)
                {
                    this.sxj[a].Play();
                }
                // The shot sound (index 0) also plays the electric sound for elect_shot_1. Its
                // inner mute test repeats the outer one.
                if (a == 0)
                {
                    switch (WeaponGeneralLogicV2.aapf[this.sxe.value])
                    {
                        case "elect_shot_1":
                            if (!AudioGeneralLogicV2.IsSoundMute())
                            {
                                this.electShootSound.Play();
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels whatever swy.apok() returns, if anything, then calls agyd with this slot's
        /// index.
        /// </summary>
        protected virtual void __nb526b58ea54eb5e51923aaa2()
        {
            if (this.swy.apok() != null)
            {
                this.swy.apok().Cancel();
            }
            MonoBasicLevel.levelManager.arnf().agyd(this.sxd);
        }

        /// <summary>
        /// Returns early when swy.apos() holds or when both black_sacrifice (tdd) and
        /// ratio_hp_reduce_by_attack (tfb) are 0. Otherwise it calls ucf, then uay and uaz for
        /// whichever value is positive, and ubr if apos() became true during these calls.
        /// </summary>
        protected void apnd()
        {
            if (this.swy.apos() || (this.tdd.value == 0f && this.tfb.value == 0f))
            {
                return;
            }
            this.swy.ucf();
            if (this.tdd.value > 0f)
            {
                this.swy.uay(this.tdd.value);
            }
            if (this.tfb.value > 0f)
            {
                this.swy.uaz(this.tfb.value);
            }
            if (this.swy.apos())
            {
                this.swy.ubr();
            }
        }
        /**
		 * 消亡
		 */
        public virtual void __na06c8553813cf53188d73c1b()
        {
            // Death: calls ubx, sets sxb to 3 so movement stops, and refreshes the arousal effect.
            this.swy.ubx();
            this.sxb = 3;
            this.__n8af9015d11cf6d63d0346cbd();
        }

        /// <summary>
        /// Resets sxb to 1 unless it is 3 and swy.apos() still holds. A state that is 3 without
        /// apos() is reset as well.
        /// </summary>
        public virtual void __nea7fdfd6d2012ffacd12ee8d()
        {
            if (this.sxb != 3)
            {
                this.sxb = 1;
            }
            else if (!this.swy.apos())
            {
                this.sxb = 1;
            }
        }

        /**
		 * 每帧行为处理
		 */
        public virtual void __n6ab26e5d14ad455b0508f428()
        {
            // Runs the ammo_regen step only while levelManager.arpa() and swy.appo() are both
            // false. The effect refresh runs every time.
            if (!MonoBasicLevel.levelManager.arpa())
            {
                if (!this.swy.appo())
                {
                    this.__nf904fc98684571dae80b719e();
                }
            }
            this.__n8af9015d11cf6d63d0346cbd();
        }

        /**
		 * 斩首计时器时间经过
		 */
        public virtual void __n429656d3ef216beed8389f42()
        {
            // Counts down only while at or above 0, so it stops just below zero and does not keep
            // going more negative.
            if (this.syg >= 0f)
            {
                this.syg -= Time.deltaTime;
            }
        }

        /// <summary>
        /// ammo_regen tick. It calls the abstract __n730cf5cef8fe9097fe1f450c with syt, resets syu
        /// to syv (3) and calls uca(3, 5). __n6ab26e5d14ad455b0508f428 and the per-frame step both
        /// call it, so a frame that runs both counts it down twice.
        /// </summary>
        public virtual void __nf904fc98684571dae80b719e()
        {
            if (this.syu >= 0f)
            {
                if (syt.value > 0f)
                {
                    this.syu -= Time.deltaTime;
                    // Triggers only after syu drops below zero, so at least syv seconds pass
                    // between two gains.
                    if (this.syu < 0.0)
                    {
                        this.__n730cf5cef8fe9097fe1f450c(this.syt.value);
                        this.syu = syv.value;
                        this.swy.uca(3, 5);
                    }
                }
            }
        }

        /// <summary>
        /// Rechecks the more-health particle every 0.5 seconds and mirrors it by facing each frame.
        /// It returns early when the particle was never made.
        /// </summary>
        public virtual void __n9227dbfb7b5d2c275b2413a3()
        {
            if (this.tbm == null)
            {
                return;
            }
            this.tbn -= Time.deltaTime;
            if (this.tbn <= 0f)
            {
                this.tbn = 0.5f;
                // Emits only while apnr() is above tbk and apos() is false, the same health test
                // __n0b427acd4088d248408e38b3 uses for the tbl bonus.
                if (this.tbl.value > 0f && this.swy.apnr() > this.tbk.value && !this.swy.apos())
                {
                    this.tbm.transform.particleEmitter.emit = true;
                }
                else
                {
                    this.tbm.transform.particleEmitter.emit = false;
                }
            }
            // Flips the particle by facing, using 5 or -5 like the less-enemy particle.
            TransformExtension.aoqb(this.tbm.transform, (!this.swy.__n1f18d650d205d71d934c3646()) ? 5 : -5);
        }

        public virtual void __n54a4c5f72d2f5905651d1487()
        {
            if (this.tbr == null)
            {
                return;
            }
            this.tbs -= Time.deltaTime;
            if (this.tbs <= 0f)
            {
                this.tbs = 0.5f;
                // It emits only while GetAliveNPCNetCount() is below tbo, the same condition as the less-enemy
                // attack bonus.
                if ((this.tbp.value > 0f) && MonoBasicLevel.levelManager.arnm().GetAliveNPCNetCount() < this.tbo.value && !this.swy.apos())
                {
                    this.tbr.transform.particleEmitter.emit = true;
                }
                else
                {
                    this.tbr.transform.particleEmitter.emit = false;
                }
            }
            TransformExtension.aoqb(this.tbr.transform, (!this.swy.__n1f18d650d205d71d934c3646()) ? 5 : -5);
        }

        /// <summary>
        /// When swy.appu() holds, checks button sxd + 1 and passes it to uat. The controller must
        /// be a SimpleController here.
        /// </summary>
        public virtual void __n7bbf3d30ce40a6175e078d7e()
        {
            if (!this.swy.appu())
            {
                return;
            }
            IController controller = this.swy.apnz();
            SimpleController simpleController = controller as SimpleController;
            if (simpleController.IsButtonActive(this.sxd + 1))
            {
                this.swy.uat(this.sxd + 1);
            }
        }

        public Vector3 __nbd4fc42a21f1f860a1030e6e()
        {
            return this.sxa.position;
        }

        /// <summary>
        /// Controller-shaped members from the interfaces. This class always throws
        /// InvalidStateException from them, so they must be overridden or not called.
        /// </summary>
        public int __nca358758f6d27e6cf4527293()
        {
            throw new global::MoleExceptions.InvalidStateException();
        }

        public int __n452ba1ddef80246c48be7690()
        {
            throw new global::MoleExceptions.InvalidStateException();
        }

        public int __ne77b9a9ae9e30b0dbdb6f510()
        {
            throw new global::MoleExceptions.InvalidStateException();
        }

        public int __n2f0fd1e89b8de1d57292742e()
        {
            throw new global::MoleExceptions.InvalidStateException();
        }

        public virtual int __n2b4c342f5433ebe591a1da77()
        {
            throw new global::MoleExceptions.InvalidStateException();
        }

        public virtual float __n01ba4719c80b6fe911b091a7()
        {

            return 1f;
        }

        public int __ndbc1b4c900ffe48d575b5da5()
        {
            return this.sxe.value;
        }

        public virtual bool __ne7cf46a078fed4fafd0b5e3a()
        {
            return true;
        }

        /// <summary>
        /// Facing of the owner. When swy is null it counts as true.
        /// </summary>
        public virtual bool __n1f18d650d205d71d934c3646()
        {
            return (this.swy != null) ? this.swy.__n1f18d650d205d71d934c3646() : true;
        }

        public IEntity __n52b8ce9529783f5de541b487()
        {
            return this.swy;
        }

        public int __na768f894220cdae2ac798d95()
        {
            return this.swy.__nce43ee4403938454977cd110();
        }

        public string[] apne()
        {
            return this.sxm;
        }

        /// <summary>The keys of the weapon's equipped abilities, which its shots look through.</summary>
        public List<string> GetSkillRaarityControlMap()
        {
            // Returns the list itself rather than a copy, so a caller that changes it changes this
            // state's ability keys.
            return this.abilityKeys;
        }

        public List<int> apnf()
        {
            // Returns a new copy each call, so callers cannot change sxn through it.
            return new List<int>(this.sxn);
        }

        public virtual AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
        {
            IEntity entity = this.__n52b8ce9529783f5de541b487();
            float damageRatio = 0f;

            // The plain bullet attack carries a damage ratio of 0 and only the direction toward
            // the target.
            return new AttackData(entity, damageRatio, this.__na37473f76d4814e67eb34285(a), false, 0f, 0f, AttackData.AttackFeature.Default, AttackData.AttackType.Normal, AttackData.AttackSource.Bullet, AttackData.AttackRange.Reaching, AttackData.AttackMode.None, AttackData.AttackLevel.Normal);
        }

        public virtual float __n39ba007e4f3123afdea23f20()
        {
            // Freeze value: sxr plus the player's tkp, for example 1.5 + 0.5 = 2.
            return this.sxr.value + this.swy.tkp.value;
        }

        public virtual float __n60734cbaf376719209137b4a()
        {
            return this.sxq.value;
        }

        public virtual float __n60a74ccd9a3eeb9ee39d0fbd()
        {
            return this.sxs.value;
        }

        public virtual float __ne48ad1d01f74999036479911()
        {
            return this.sxt.value;
        }

        /// <summary>
        /// Multiplies sxs, sxt and tfr in place, so repeated calls compound: 0.5 twice leaves a
        /// quarter. SetSpeedFactor forwards here.
        /// </summary>
        public void tgk(float a)
        {
            this.sxs.value *= a;
            this.sxt.value *= a;
            this.tfr.value *= a;
        }

        /**
		 * 攻击判定是不是LEFT
		 */
        public virtual bool __na37473f76d4814e67eb34285(ICollision a)
        {

            float num;

            // Compares the target's x with this model's x. A target at smaller x gives true. An
            // exact tie follows the owner's facing, with true from __n1f18d650d205d71d934c3646
            // giving true.
            Vector3 vector = a.__nbd4fc42a21f1f860a1030e6e();
            num = vector.x - sxa.position.x;
            if (num == 0f)
            {
                if (this.swy.__n1f18d650d205d71d934c3646())
                {
                    num = -1f;
                }
                else
                {
                    num = 1f;
                }
            }
            return num < 0f;
        }

        public virtual AttackData __nafd335e41d3bbca938bfd9e1(float damageRatio, ICollision target)
        {
            IEntity entity = this.__n52b8ce9529783f5de541b487();
            float num = damageRatio;
            float an = this.syh.value;
            float final1 = num * an;
            bool isVecLeft = this.__na37473f76d4814e67eb34285(target);
            // Ratio damage is the incoming ratio times syh. syh stays 0 unless ratio_damage was
            // accepted by GetNeedsForceToAat() during construction, and then this attack deals ratio 0.
            AttackData atk = DataLogicV2.abif(new AttackData(entity, final1, isVecLeft, false, 0f, 0f, AttackData.AttackFeature.HPAttack, AttackData.AttackType.Harf, AttackData.AttackSource.Bullet, AttackData.AttackRange.Reaching, AttackData.AttackMode.None, AttackData.AttackLevel.Normal));

            return atk;
        }

        public virtual float __n8a7581186cce91bfcb258c81()
        {
            return this.syh.value;
        }

        public virtual float __nf54b6bd467e5893e66a69e5e()
        {
            // Immobilize duration syj scaled by the player's tlg: 2 × (1 + 0.5) = 3.
            return this.syj.value * (1f + this.swy.tlg.value);
        }

        public virtual float __ncf9727309c457cc9ea76b82f()
        {
            return this.syi.value + this.swy.tli.value;
        }

        public virtual float __n3e6b344042971bc7334681df()
        {
            return this.swy.tlh.value;
        }

        /**
		 * 定身概率判定
		 */
        public virtual bool __nd68f7bf845d67f3870c38017(float a)
        {
            // Immobilize chance syi plus the player's tli, reduced by the target's resistance a:
            // 0.3 + 0.1 - 0.15 = 0.25. In PvP it is capped at PvPGeneralLogic.aaee.
            float num = this.syi.value + this.swy.tli.value - a;
            float value = UnityEngine.Random.value;
            if (MonoBasicLevel.levelManager.arpf())
            {
                num = Mathf.Min(num, PvPGeneralLogic.aaee);
            }
            return value <= num;
        }

        public virtual bool __n18950c8fb8da7e567b5db7cd(float a)
        {
            // Summon chance syk minus the resistance a. A result at or below 0 passes only if
            // Random.value returns exactly 0.
            float num = this.syk.value - a;
            float value = UnityEngine.Random.value;
            return value <= num;
        }

        public virtual float __na5b4ea356459799e7a686f0e()
        {
            return this.syk.value;
        }

        public virtual bool __n433b4a8a8f6146424ec91f28()
        {
            return this.syo;
        }

        public virtual float __n0c296b7a09a3625de8b2f018()
        {
            return this.syl.value + this.swy.tlj.value;
        }

        public virtual float __n2981239c2245de27d531e29c()
        {
            return 1f + this.swy.tlk.value;
        }

        /// <summary>
        /// Adds a summon and enforces the cap sym. It first drops dead or null entries, then adds a
        /// only if it reports alive, then kills the oldest entries until the count fits. A cap of 0
        /// kills each new summon at once.
        /// </summary>
        public virtual void __n488dd18b3472bf98987028cf(ISummonee a)
        {
            if (this.syn == null)
            {
                this.syn = new List<ISummonee>();
            }
            else
            {
                int num = 0;
                // Removes an entry when it is null, is not an ICollision, or reports not alive.
                // num-- then num++ keeps the index on the element that moved into place.
                while (num < this.syn.Count)
                {
                    ISummonee item = this.syn[num];
                    if (item == null || !(this.syn[num] is ICollision) || !(this.syn[num] as ICollision).__ne7cf46a078fed4fafd0b5e3a())
                    {
                        this.syn.RemoveAt(num);
                        num--;
                    }
                    num++;
                }
            }
            if (a is ICollision && (a as ICollision).__ne7cf46a078fed4fafd0b5e3a())
            {
                this.syn.Add(a);
            }

            // Each extra summon receives a KillEnemy-level attack from the owner and is removed
            // from index 0. The entry must also be an IAttackeeV2.
            while (this.syn.Count > this.sym.value)
            {
                IEntity entity = this.__n52b8ce9529783f5de541b487();
                float damageRatio = 1f;
                ISummonee target = this.syn[0];
                bool isVecLeft = !(target as ICollision).__n1f18d650d205d71d934c3646();
                AttackData atk = new AttackData(entity, damageRatio, isVecLeft, false, 0f, 0f, AttackData.AttackFeature.Default, AttackData.AttackType.Normal, AttackData.AttackSource.Bullet, AttackData.AttackRange.Reaching, AttackData.AttackMode.None, AttackData.AttackLevel.KillEnemy);
                (this.syn[0] as IAttackeeV2).__nccbc7e295b64b8522d1a9776(this.swy, atk);
                this.syn.RemoveAt(0);
            }
        }

        public virtual float __n7fac881506fcb40e1779538a()
        {
            return this.szr.value;
        }

        public virtual float __nc7b99f1c681eaad2096f54c0()
        {
            return this.szs.value;
        }

        public virtual float __n8f11b05da785e43e713d0377()
        {
            return this.szt.value;
        }

        public virtual float __n86e3ab3f13112044c9290547()
        {
            return this.swy.twe.value;
        }

        public virtual float __ne11b7559ab8336da8d60c725()
        {
            return this.swy.twf.value;
        }

        public virtual float __n8bac5e2264527776efce144e()
        {
            return this.swy.twg.value;
        }

        public int __n0bccb20c1e6954898629a4af()
        {
            return 0;
        }

        public virtual float __nb519be874447e0f0a38ee8ec()
        {
            return this.syx.value;
        }

        public virtual float __nd841846d6188b78e06fc16db()
        {
            return this.syy.value;
        }

        public virtual float __n6ba40e04705cb7ccfcaeb378()
        {
            // Fire damage is (syy + tgg × sza) times base attack: (0.2 + 3 × 0.05) × 100 = 35.
            return (this.syy.value + (float)this.tgg.value * this.sza.value) * (float)this.sxh.value;
        }

        public virtual float __nc56cf3565dd36e5ea09e8473()
        {
            return this.syz.value + this.swy.tkq.value;
        }

        public virtual float __nfa3b026410137a2445d8b01e()
        {
            return this.tag.value;
        }

        public virtual float __n73907589101a7e8ab83178e7()
        {
            // Bleed damage per tick is tah times base attack, for example 0.1 × 100 = 10.
            return this.tah.value * (float)this.sxh.value;
        }

        public virtual float __ncb496541ddb528b03ee3e2b5()
        {
            return this.tai.value;
        }

        public virtual float __nd164c52bd61f51fbc290533b()
        {
            return this.szu.value;
        }

        public virtual float __nae1a37cd03b1a14adcd21616()
        {
            return this.szv.value;
        }

        public virtual float __n57589bce2c19b8f1fe68accf()
        {
            return this.szw.value;
        }

        public virtual float __na54ea6ca6463b21207d1c74c()
        {
            return this.szx.value;
        }

        public virtual float __n5692a83b2b71e9efce4fa23a()
        {
            return this.szy.value;
        }

        public virtual float __n7b8cedd02dc269dabcb39249()
        {
            return this.szz.value;
        }

        public virtual float __n9eef1d31f476d5414aeb8817()
        {
            // The instant_kill chance is the higher of the weapon's tam and the player's ucy(),
            // not their sum.
            return Mathf.Max(this.tam.value, swy.ucy());
        }

        public virtual float __n8d2f1d8d885a4c3c0c449e12()
        {
            return this.taj.value;
        }

        public virtual float __nf918ca3d6b45b2043d35560a()
        {
            return this.tak.value;
        }

        public virtual float __n8e15300c2135fcc9ce567a25()
        {
            return this.tal.value;
        }

        public virtual float __n26c02866b1827f1ba1448496()
        {
            return this.taf.value;
        }

        public virtual float __n5e24b50a31417174455a31c1()
        {
            // Kill-explode damage is tan times base attack. __nb9540e7f07b10cab6fdfd23c returns
            // tan itself.
            return this.tan.value * (float)this.sxh.value;
        }

        public virtual float __nb9540e7f07b10cab6fdfd23c()
        {
            return this.tan.value;
        }

        public virtual float __nc292bfe6d12ec9a0ff845649()
        {
            return this.tao.value;
        }

        public virtual float __n0dcf836e8c7001d0faf4a4b2()
        {
            return this.sys.value;
        }

        public AttackData __nfbc5bc32805d29f815000497(ICollision target)
        {
            return this.__n3b1b07a15d2ef91320f5ba77(target);
        }

        public virtual float __n5afca95c7d5190420fa373fe()
        {
            return this.tac.value;
        }

        public virtual float __n4a35ad75f928b2364bae7003()
        {
            return this.tad.value;
        }

        public virtual NPCSheepBuff.SheepType __nee3747da99ef96634d147b4b()
        {
            return this.tae;
        }

        public virtual float __nd41ab920863795a707bd1797()
        {
            return this.taa.value;
        }

        public virtual float __n7991e5727f4e5f4d6d8e679e()
        {
            return this.tab.value;
        }

        public virtual float GetBaseATK()
        {
            return this.sxh.value;
        }

        public AttackData __n167fa3bd837a7c1db48f1fdd(ICollision target)
        {
            // zhanduan_zi attack using taz as the damage ratio, sent through DataLogicV2.abif like
            // the other special hits.
            AttackData atk = DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), this.taz.value, this.__na37473f76d4814e67eb34285(target), false, 0f, 0f, AttackData.AttackFeature.Default, AttackData.AttackType.Normal, AttackData.AttackSource.Bullet, AttackData.AttackRange.Reaching, AttackData.AttackMode.None, AttackData.AttackLevel.Normal));

            return atk;
        }

        public AttackData __n6cd1a1a840a03e7e590161f9(ICollision target)
        {
            IEntity entity = this.__n52b8ce9529783f5de541b487();
            bool isVecLeft = this.__na37473f76d4814e67eb34285(target);
            AttackData atk = DataLogicV2.abif(new AttackData(entity, this.tba.value, isVecLeft, false, 0f, 0f, AttackData.AttackFeature.Default, AttackData.AttackType.Normal, AttackData.AttackSource.Bullet, AttackData.AttackRange.Reaching, AttackData.AttackMode.None, AttackData.AttackLevel.Normal));

            return atk;
        }

        /// <summary>
        /// Rolls the *_hit_up chance tbh plus the player's tvr, for example 0.2 + 0.05. On success
        /// it passes the type tbg and the two values with the player's tvs and tvt added to uap.
        /// </summary>
        public virtual void __n79c2a5503350b435a0038d95()
        {
            if (this.tbh.value > 0f)
            {
                if (UnityEngine.Random.value < (this.tbh.value + this.swy.tvr.value))
                {
                    this.swy.uap(this.tbg, this.tbi.value + this.swy.tvs.value, this.tbj.value + this.swy.tvt.value);
                }
            }
        }

        public int __nb03d131b284ae9559b9c9434()
        {
            return this.tcy.value;
        }

        public int __n1d2e36c0b4cdd850e7b387b3()
        {
            return this.tcz.value;
        }

        public int __n2fa1b377bf67309f65e5e7bc()
        {
            return swy.tox.value;
        }

        public virtual float __n9fb9d223021739797a567e44()
        {
            return this.swy.toy.value;
        }

        public virtual float __nd10c8375d0a88efd1bb0fa1a()
        {
            return this.tda.value;
        }

        public int __n34a6225b83a638ed08f01ecd()
        {
            return this.tdb.value;
        }

        public AttackData __n75a11da44c802486bc6f6564(ICollision target)
        {
            IEntity entity = this.__n52b8ce9529783f5de541b487();
            bool isVecLeft = this.__na37473f76d4814e67eb34285(target);
            // black_fire_blade hit: an HPAttack of type Charge with tdc as the ratio.
            // __nb219cc6e1d7e306763d96546 returns the same tdc.
            AttackData atk = DataLogicV2.abif(new AttackData(entity, this.tdc.value, isVecLeft, false, 0f, 0f, AttackData.AttackFeature.HPAttack, AttackData.AttackType.Charge, AttackData.AttackSource.Bullet, AttackData.AttackRange.Reaching, AttackData.AttackMode.None, AttackData.AttackLevel.Normal));

            return atk;
        }

        public float tgo()
        {
            return this.tei.value;
        }

        public float tgp()
        {
            return this.tej.value;
        }

        public float tgq()
        {
            return this.tek.value;
        }

        public float tgr()
        {
            return this.tel.value;
        }

        public virtual float __n4d0ee73ed74e8041e76e8998()
        {
            return this.sxp.value;
        }

        public virtual float __n07589b8f4ca8f3637634d614()
        {
            return this.sxu.value;
        }

        public virtual float __n92de4f26e58b78f2326b1093()
        {
            return this.sxv.value;
        }

        public virtual float __nc24025b9242182ff1ca35ba5()
        {
            return this.sxw.value;
        }

        public virtual float __n843c31b0edd6b40adaecd13c()
        {
            // Black-hole damage: 0.5 × 100 attack × (1 + 0.2 from tmn) = 60.
            return this.sxx.value * (float)this.sxh.value * (1f + this.swy.tmn.value);
        }

        public virtual float __ne422890f83df8359158dde7b()
        {
            return this.sxy.value * (1f + this.swy.tml.value);
        }

        public virtual float __n7c755af07bf07d49e6e2361b()
        {
            return this.sxz.value * (1f + this.swy.tmm.value);
        }

        public virtual float __nd7b7af63870551553faf46d2()
        {
            return this.sya.value;
        }

        public virtual float __n2e79bce0ab075da3ea0aaa8a()
        {
            return this.szq.value;
        }

        public virtual float __n681952bf0a0f7ca811b5e07c()
        {
            // Ammo leech returns szp plus the sakura_dance value teh, which was already scaled by
            // tsk at construction.
            return this.szp.value + this.teh.value;
        }

        public virtual float __n5df7504bc193ee4c3deadede()
        {
            return this.tap.value;
        }

        public virtual float __naebd54197f941f2940dc67e5()
        {
            return this.tar.value;
        }

        public virtual float __nf0d945d170deefb36bf8b325()
        {
            return this.taq.value;
        }

        public virtual float __n02f4d0509942c6181f37f081()
        {
            return this.tas.value;
        }

        public virtual float __n1fe99f1f78a1d73ef3e7a6f9()
        {
            return this.tat.value;
        }

        public virtual float __n1bcee686893caf3ffcff659a()
        {
            return this.tau.value;
        }

        public virtual float __ne227583c5361db25dfb8999e()
        {
            return this.taz.value;
        }

        public virtual float __n57919815ac602d27936064c4()
        {
            return this.tba.value;
        }

        public virtual float __ned84881810218c8698a054fd()
        {
            return this.tbb.value;
        }

        public virtual float __nbe6554d953b60391e44550af()
        {
            return this.tbc.value;
        }

        /**
		 * 麻痹判定
		 */
        public virtual bool __nd388221116240aed3ee378a5(float a)
        {
            // Paralyze chance tbb minus the target's resistance a, with no player bonus and no PvP
            // cap.
            float num = this.tbb.value - a;
            float value = UnityEngine.Random.value;
            return value <= num;
        }

        public int apng()
        {
            return this.syb.value;
        }

        public virtual float __necb43e37e6d9a1fe4ea61cb8()
        {
            return this.syc.value;
        }

        public virtual bool __ne16f1596201850fd4a63680b()
        {
            // Compares the abstract __ndce37f3512b6337d27290436 with the decapitate value sye, for
            // example 20 < 25 gives true.
            return this.__ndce37f3512b6337d27290436() < this.sye.value;
        }

        public virtual float __n08914aef826f83b4857f8943()
        {
            return this.syd.value;
        }

        public virtual bool __n1e2eadba7fb98449151906ce()
        {
            // Ready once the countdown has passed below zero. It is not ready at the starting 0
            // until the first tick.
            return this.syg < 0f;
        }

        public virtual void __nb80d00ff2021d295c1d7ac48()
        {
            // Restarts the decapitate cooldown at syf seconds, after which
            // __n429656d3ef216beed8389f42 counts it down.
            this.syg = this.syf.value;
        }

        /// <summary>
        /// The weapon's cooldown countdown (the decapitate timer, in seconds), whose peak the
        /// level's data collector records; below zero when ready.
        /// </summary>
        public float GetDownFallCD()
        {
            return this.syg;
        }

        /// <summary>
        /// How far that cooldown has run: 0 just after it restarts, 1 once it is ready (or when the
        /// weapon has none).
        /// </summary>
        public float GetBloomReadyPercent()
        {
            // With syf 10 and syg 4 it returns 1 - 0.4 = 0.6. A syf of 0 or less returns 1 without
            // dividing.
            return (this.syg < 0f || this.syf.value <= 0f) ? 1f : Mathf.Clamp01(1f - this.syg / this.syf.value);
        }

        public virtual void __n465a2bc90d4b81f7bbea3071()
        {
        }

        public virtual float __ne2c768157fdf9d0fd11f3de2()
        {
            return 1f;
        }

        public virtual float __n575c6426fbb4ffcb5b4dc32f()
        {
            return 1f;
        }

        public virtual float __n75046585de3d1d05fdf793a3()
        {
            return 1f;
        }

        public virtual float __n4fa6a745891da8c465f62189()
        {
            return 1f;
        }

        public virtual float __n39d286a801db89a2f9790778()
        {
            return this.tby.value;
        }

        public virtual float __n6d768cf0e3cb5ca8a6dc92e0()
        {
            return this.tbz.value;
        }

        public virtual float __nc9fa0f374b0817113c811bd1()
        {
            return this.tca.value;
        }

        public virtual float __n080b7f877def42fe90731289()
        {
            float result;
            // Only gives tbq while fewer than tbo counted entities remain per GetAliveNPCNetCount(). Otherwise it
            // is 0. This is the same condition the tbr particle toggle uses.
            if (this.tbq.value > 0f && MonoBasicLevel.levelManager.arnm().GetAliveNPCNetCount() < this.tbo.value)
            {
                result = this.tbq.value;
            }
            else
            {
                result = 0f;
            }
            return result;
        }

        /// <summary>
        /// Multiplies together the attack factors whose conditions hold: health above tbk, living
        /// count below tbo, combo tier and tqt. With 1.2, 1.1 and 1.15 the result is 1.518, and
        /// with none it is 1.
        /// </summary>
        public virtual float __n0b427acd4088d248408e38b3()
        {
            float num = 1f;
            if (this.tbl.value > 0f && this.swy.apnr() > this.tbk.value)
            {
                num *= 1f + this.tbl.value;
            }
            if (this.tbp.value > 0f && MonoBasicLevel.levelManager.arnm().GetAliveNPCNetCount() < this.tbo.value)
            {
                num *= 1f + this.tbp.value;
            }
            // A combo of exactly 3 passes the gate but matches no tier, so its factor stays 1. A
            // combo of 7 uses tbw and a combo of 13 uses tbx.
            if (this.tbu && MonoBasicLevel.levelManager.arpb() >= tbt[1])
            {
                float num2 = 0f;
                int num3 = MonoBasicLevel.levelManager.arpb();
                if (num3 > tbt[3])
                {
                    num2 = this.tbx.value;
                }
                else if (num3 > tbt[2])
                {
                    num2 = this.tbw.value;
                }
                else if (num3 > tbt[1])
                {
                    num2 = this.tbv.value;
                }
                num *= 1f + num2;
            }
            // tqt applies only to weapons whose aaot entry is 4 or less.
            if (this.swy.tqt.value > 0f && WeaponGeneralLogicV2.aaot[this.sxe.value] <= 4)
            {
                num *= 1f + this.swy.tqt.value;
            }
            return num;
        }

        /// <summary>
        /// Picks a count from a and b. With syw it is 0; otherwise it is 1, or szg when szh is set.
        /// With trj above 0 it becomes that base plus trj if a reaches it or the tlz ratio test
        /// passes, and a otherwise. Base 1 with trj 2 gives 3 for a = 5 and 2 for a = 2 when tlz is
        /// 0.
        /// </summary>
        protected int tgo(int a, int b)
        {
            int num = (int)(this.syw ? 0f : ((!this.szh) ? 1f : this.szg.value));
            if (this.swy.trj.value > 0 && !this.syw)
            {
                int num2 = num + this.swy.trj.value;
                // The second test divides the new count times apni()/100 by b and tlz and compares
                // the result with apnn(). It is skipped while tlz is 0, so it never divides by
                // zero.
                bool flag = a >= num2 || (this.swy.tlz.value > 0f && (double)num2 * (double)this.swy.apni() / 100.0 / (double)b / (double)this.swy.tlz.value < (double)this.swy.apnn());
                if (flag)
                {
                    num = num2;
                }
                else
                {
                    num = a;
                }
            }
            return num;
        }

        public virtual void __n12200e3db252eac7e87be072(float a)
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        public virtual float __n471c3cec4a5849072570e14a()
        {

            throw new global::MoleExceptions.AbstractFunctionException();
        }

        public virtual bool __n6456cfef01e1298d66c83f01()
        {
            return syw;
        }

        public virtual void __ne46547bc05b1d4fd1cba7bae(bool a)
        {
            this.syw = a;
        }

        public virtual float __n57bfd1cb0adda3d94315053f()
        {
            return 1f;
        }

        public virtual float __n203ad326f3bcd6e301274d19()
        {
            return this.tce.value;
        }

        public virtual float __n95c55e3cd9596c0154c2ec4f()
        {
            return this.tcf.value;
        }

        public virtual float __ne943419b8fb3d5804468fa99()
        {
            return this.tcg.value;
        }

        public AttackData __n56b0b5c83946730ecf5ab1ec(ICollision target)
        {
            IEntity entity = this.__n52b8ce9529783f5de541b487();
            // Uses the player's tmv as the ratio, the same stat that added code 40 in the
            // constructor, as a SmallShort HPAttack.
            float damageRatio = this.swy.tmv.value;
            bool isVecLeft = this.__na37473f76d4814e67eb34285(target);
            AttackData atk = DataLogicV2.abif(new AttackData(entity, damageRatio, isVecLeft, false, 0f, 0f, AttackData.AttackFeature.HPAttack, AttackData.AttackType.SmallShort, AttackData.AttackSource.Bullet, AttackData.AttackRange.Reaching, AttackData.AttackMode.None, AttackData.AttackLevel.Normal));

            return atk;
        }

        public bool __n67df21b268fabeed13b2f2e4(ICollision target)
        {
            // Succeeds only when Random.value is below the player's tsl and the target is a
            // BaseNPC whose apjk() is true. Any other target fails even on a winning roll.
            float num = UnityEngine.Random.value;
            float num2 = this.__n9a3fbafcc66820020707730a();
            bool result;
            if (num < num2)
            {
                bool flag;
                if (target is BaseNPC)
                {
                    flag = (target as BaseNPC).apjk();
                }
                else
                {
                    flag = false;
                }
                result = flag;
            }
            else
            {
                result = false;
            }
            return result;
        }

        public float __n9a3fbafcc66820020707730a()
        {
            return (swy != null) ? swy.tsl.value : 0f;
        }

        public virtual float __n500b528834a565cfc128e199()
        {
            return this.tct.value;
        }

        public virtual float __n0150db2f57f465a132223652()
        {
            return this.tcu.value;
        }

        public virtual float __n21634cd9cfbd7ab76043c203()
        {
            return this.tcv.value;
        }

        public virtual float __nb219cc6e1d7e306763d96546()
        {
            return this.tdc.value;
        }

        public virtual float __n300bc3eb319350e27c74e5e2()
        {
            return this.tde.value;
        }

        public virtual float __nce175b867a1e88f9a5799858()
        {
            return this.tdg.value;
        }

        public virtual bool __nfd43c46a32827174ded67c66()
        {
            return true;
        }

        public virtual float __nb59853b60c2016ea3ce197b2()
        {
            return this.tdi.value;
        }

        public float __n6d7b54f0ec7443b5090dc85a()
        {
            return this.tdn.value;
        }

        public void __n34a6d9e79e0e668b4d0283fa()
        {
            // Passes lure_bouns's tdo to the player with false as the second argument.
            this.swy.__n951a5261ad98036aba4de65a(this.tdo.value, false);
        }

        public float __n119ff5c74427f49a44cb3fac()
        {
            return this.tch.value;
        }

        public float __nab2491c3b754d3ba49e93fb0()
        {
            return this.tcj.value;
        }

        public float __na352b1a99ea9f8e7a2db9014()
        {
            return this.tdp.value;
        }

        public float __nb7586d310e5efb1b7d10a917()
        {
            return this.tdq.value;
        }

        public float __n7a53cc5deb60512f3dacacc7()
        {
            return 5f;
        }

        public float __n7e80fcd9a404d52be6cb6a0e()
        {
            return this.tds.value;
        }

        public float __nb7b0c5dca5a8b7a81780b5e0()
        {
            return this.tdt.value;
        }

        public float tgs()
        {
            return 2.653125f;
        }

        public float tgt()
        {
            return this.tdx.value;
        }

        public float tgu()
        {
            return this.tdy.value;
        }

        public float __n7ca19a2994e0f667ba5e504e()
        {
            return this.tdz.value;
        }

        public float tgv()
        {
            return this.tea.value;
        }

        public float tgw()
        {
            return this.tec.value;
        }

        public float tgx()
        {
            return this.teb.value;
        }

        public float __na12871fee210fb8619291eae()
        {
            return this.swy.tsm.value;
        }

        public float __nf94d7226f46fe9ddfec9f135()
        {
            return this.swy.tsn.value;
        }

        public bool __n4e354948009000152409650b()
        {
            return this.swy.ued();
        }

        public void __n4a095b18e3bbcbddb68389e0()
        {
            this.swy.uee();
        }

        public float __nd243d708714f4b44c7bcd4db()
        {
            return this.swy.__nd243d708714f4b44c7bcd4db();
        }

        public float __nbe626255b985e345f5d5e023()
        {
            return this.teq.value;
        }

        public float __n7a45afc107896daa762b4939()
        {
            return this.tev.value;
        }

        public float __n2bc88c94aea0ca2beb655111()
        {
            return this.tew.value;
        }

        public float __n845865ec5b63c2631b312794()
        {
            return this.tet.value;
        }

        public float __nfe5cd61f2088b17ead633ff8()
        {
            return this.ter.value;
        }

        public float __n616ce4aa8a5d46a317c452af()
        {
            return this.tes.value;
        }

        public float tgy()
        {
            return this.tfm.value;
        }

        public float tgz()
        {
            return this.tfn.value;
        }

        #endregion Method

        // The state's members as the player and the weapons call them, handing on to the ones written.
        public void Init() { __n30f3eb204192f8496e6b3b83(); }
        /// <summary>
        /// These short names forward to the members above without adding logic. GetWeaponId and
        /// getItemID both return the weapon id.
        /// </summary>
        public void Enter(Vector3 position, bool withAnimation) { __n58f7b0780592032e4d8602a3(position, withAnimation); }
        public void Activate() { __n4d42da678ad4a71319c4d360(); }
        public int GetWeaponId() { return __n17ad7c180b87fe33a4031ee9(); }
        public int getItemID() { return __n17ad7c180b87fe33a4031ee9(); }
        public void SetSpeedFactor(float factor) { tgk(factor); }

        // The weapon's slow (its "slow" ability: chance, duration, ratio), ratio damage and
        // lightning block, as their interfaces name them.
        public float GetSlowChance() { return szr.value; }
        /// <summary>
        /// The same values as __n7fac881506fcb40e1779538a, __nc7b99f1c681eaad2096f54c0,
        /// __n8f11b05da785e43e713d0377 and __n8a7581186cce91bfcb258c81. GetLightningBlockRatio
        /// always returns 0.
        /// </summary>
        public float GetSlowDuration() { return szs.value; }
        public float GetSlowRatio() { return szt.value; }
        public float GetAttackRatio() { return syh.value; }
        public float GetLightningBlockRatio() { return 0f; }

        // Values a thrower copies from its state at the throw (BaseThrower) that no ability of the
        // weapon table sets in this version; they keep their starting 0.
        protected SafeFloat instantKillThreshold = new SafeFloat(0f);
        protected SafeFloat instantKillResistance = new SafeFloat(0f);
        protected SafeFloat healerStickTime = new SafeFloat(0f);
        protected SafeFloat healReduceTime = new SafeFloat(0f);
        protected SafeFloat healReduceIntensity = new SafeFloat(0f);
        protected SafeFloat healReduceResistance = new SafeFloat(0f);
        protected SafeFloat healVanishTime = new SafeFloat(0f);
        protected SafeFloat healVanishResistance = new SafeFloat(0f);
        protected SafeFloat weakApplyTime = new SafeFloat(0f);
        protected SafeFloat weakReplaceApplyTime = new SafeFloat(0f);
        protected SafeFloat weakResistance = new SafeFloat(0f);
        protected SafeFloat weakDefReduce = new SafeFloat(0f);
        protected SafeFloat weakAttack = new SafeFloat(0f);
        public float getInstantKillThreshold() { return this.instantKillThreshold.value; }
        public float getInstantKillResistance() { return this.instantKillResistance.value; }
        public float getHealerStickTime() { return this.healerStickTime.value; }
        public float getHealReduceTime() { return this.healReduceTime.value; }
        public float getHealReduceIntensity() { return this.healReduceIntensity.value; }
        public float getHealReduceResistance() { return this.healReduceResistance.value; }
        public float getHealVanishTime() { return this.healVanishTime.value; }
        public float getHealVanishResistance() { return this.healVanishResistance.value; }
        public float getWeakApplyTime() { return this.weakApplyTime.value; }
        public float getWeakReplaceApplyTime() { return this.weakReplaceApplyTime.value; }
        public float getWeakResistance() { return this.weakResistance.value; }
        public float getWeakDefReduce() { return this.weakDefReduce.value; }
        public float getWeakAttack() { return this.weakAttack.value; }

        // The state's fields under the names the weapon states use for them.
        protected BasicPlayer player { get { return swy; } set { swy = value; } }
        /// <summary>
        /// Several names map to one field: sxh has three, sxd four, swz five and tgf three. A write
        /// through any alias changes all the others, and none of them adds logic.
        /// </summary>
        protected BasicPlayer _entity { get { return swy; } set { swy = value; } }
        protected Animation animationInstance { get { return swz; } set { swz = value; } }
        protected Animation mothStateSet { get { return swz; } set { swz = value; } }
        protected Animation _animation { get { return swz; } set { swz = value; } }
        protected Animation animation { get { return swz; } set { swz = value; } }
        protected Animation charAnimation { get { return swz; } set { swz = value; } }
        protected Transform transform { get { return sxa; } set { sxa = value; } }
        protected Transform modelTransform { get { return sxa; } set { sxa = value; } }
        protected Transform muzzleTransform { get { return sxa; } set { sxa = value; } }
        protected int weaponStance { get { return sxb; } set { sxb = value; } }
        protected int moveState { get { return sxb; } set { sxb = value; } }
        protected int currentStatus { get { return sxb; } set { sxb = value; } }
        protected bool isHitReacting { get { return sxc; } set { sxc = value; } }
        protected bool isHit { get { return sxc; } set { sxc = value; } }
        protected int playerIndex { get { return sxd; } set { sxd = value; } }
        protected int _playerIndex { get { return sxd; } set { sxd = value; } }
        protected int playerId { get { return sxd; } set { sxd = value; } }
        protected int weaponSlot { get { return sxd; } set { sxd = value; } }
        protected SafeInt weaponTableNumber { get { return sxe; } set { sxe = value; } }
        protected SafeInt _weaponId { get { return sxe; } set { sxe = value; } }
        protected SafeInt weaponLevel { get { return sxf; } set { sxf = value; } }
        protected SafeInt weaponEvolveLevel { get { return sxg; } set { sxg = value; } }
        protected SafeInt ammunition { get { return sxh; } set { sxh = value; } }
        protected SafeInt attackDamage { get { return sxh; } set { sxh = value; } }
        protected SafeInt _attackPower { get { return sxh; } set { sxh = value; } }
        protected SafeInt baseMagazineSize { get { return sxi; } set { sxi = value; } }
        protected SafeInt maxBullet { get { return sxi; } set { sxi = value; } }
        protected SafeInt _maxAmmoBeforeReload { get { return sxi; } set { sxi = value; } }
        protected List<AudioSource> _playerSoundList { get { return sxj; } set { sxj = value; } }
        protected List<AudioSource> audioList { get { return sxj; } set { sxj = value; } }
        protected float randomDuration { get { return sxl; } set { sxl = value; } }
        protected float idleSoundTimer { get { return sxl; } set { sxl = value; } }
        protected float _idleTimer { get { return sxl; } set { sxl = value; } }
        protected bool isFreeBullet { get { return syw; } set { syw = value; } }
        protected GunFirer gunFirer { get { return tge; } set { tge = value; } }
        protected GunFirer _fireHelper { get { return tge; } set { tge = value; } }
        protected bool animationLocked { get { return tgf; } set { tgf = value; } }
        protected bool isAnimationLocked { get { return tgf; } set { tgf = value; } }
        protected bool _animationLocked { get { return tgf; } set { tgf = value; } }

        /// <summary>The state's per-frame step: the move, its effects, then each of its timers.</summary>
        public virtual void __nc555eab45d08845ae9f10d45()
        {
            // The order is fixed: move, refresh the arousal effect, tick the decapitate timer,
            // tick ammo_regen, then update both attack-up particles. The ammo_regen tick here runs
            // without the arpa and appo checks of __n6ab26e5d14ad455b0508f428.
            UpdateMovement();
            __n8af9015d11cf6d63d0346cbd();
            __n429656d3ef216beed8389f42();
            __nf904fc98684571dae80b719e();
            __n9227dbfb7b5d2c275b2413a3();
            __n54a4c5f72d2f5905651d1487();
        }
    }
}
