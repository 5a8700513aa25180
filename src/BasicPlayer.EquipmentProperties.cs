/*
 * Folds a player's costume properties, passive properties and eligible pet skills into
 * BasicPlayer's stat fields, then creates the particle effects, passive-skill objects and buffs
 * that those totals call for. Each costume or passive property is an id plus a roll. Its name is
 * mapped through a string table, built once on first use, to a switch case, and
 * CostumeGeneralLogicV2.yno or PossiveGeneralLogicV2.aadm turns it into numbers. Numbers combine
 * by summing, by keeping the larger or smaller value, or by multiplying reduction factors that
 * become final fractions only after all three sources are read. Local flags set during the loops
 * then decide which skills and buffs get built.
 */
namespace QuavaVan
{
    public partial class BasicPlayer : IAttackerList, IAttackeeV2, IAttackerV2, IBackStabee, IBehitRegener, IBehitSummoner, IBlackFireBuffer, IBlackHolee, IBleedee, IBlindee, IBlocker, IChaosee, ICollision, IDeFragileDamagee, IDeWeakDamagee, IDeadlyPoisonee, IDirectRatioAttackee, IEntity, IFightingee, IFiree, IFragilee, IFreezee, IFreezer, IHaltee, IHealee, IIceBreakee, IIceShielder, IImmobilizee, IImmobilizer, IImprisonee, IIncAmmoee, ILightFieldee, ILightningBlocker, IMindRobee, IMortalStrikee, IProtectingee, IPullee, IRatioAttackee, ISanHealthee, ISanHitee, ISheepee, ISlowee, IStimulatee, ISummoner, ISuperConductorer, ISwordSwirler, IThunderee, IUntouchabler, IWeakee, IWeaponAbusee, IWeaponWeakee
    {
        /// <summary>
        /// Reads its three sources in a fixed order: costume slots, then passive slots, then pet
        /// skills. Only after that does it derive the combined fields and build effects. The id,
        /// level and roll arrays run in parallel by slot, and each rolls array is indexed [slot,
        /// property index], so its second dimension must cover the property count of every id used
        /// or an IndexOutOfRangeException follows. An unknown or null property name throws
        /// InvalidStateException partway through and leaves fields partly updated. No field is
        /// reset here: every +=, Max and Min combines with whatever value the field held on entry.
        /// </summary>
        private void uap(int[] passiveIds, int[] passiveLevels, int[,] passiveRolls, int[] costumeIds, int[] costumeLevels, int[,] costumeRolls)
        {
            int propIndex, slot;
            // Each has-flag records that at least one costume or passive roll of a given property
            // was seen. Repeated rolls only set it again, and the costume and passive passes share
            // the same flags. The flags are read only after every pass has finished, to decide
            // which passive-skill objects, buffs and particle effects to create. A property whose
            // case sets no flag therefore produces numbers in fields but never an object of its
            // own.
            bool hasUntouchable = false;
            bool hasSwordSwirl = false;
            bool hasKillFury = false;
            bool hasEvilKingsEye = false;
            bool hasFireAura = false;
            bool hasLowHpFury = false;
            bool hasLessEnemyLessDamage = false;
            bool hasSneak = false;
            bool hasAutoMissile = false;
            bool hasLightningShield = false;
            bool hasBlackHoleStack = false;
            bool hasDragonBorn = false;
            bool hasIceBlessing = false;
            bool hasFireBlessing = false;
            bool hasLiveMusic = false;
            bool hasMoreHpStrongerSniper = false;
            bool hasLessHpFasterAutogun = false;
            bool hasChristmasSnow = false;
            bool hasHalloweenPumpkin = false;
            bool hasNewYearSheep = false;
            bool hasIceHalo = false;
            bool hasMajestic = false;
            bool hasLure = false;
            bool hasLureSniper = false;
            bool hasDawnNova = false;
            bool hasMagneticAttraction = false;
            bool hasKokoroField = false;
            bool hasZettaiKing = false;
            bool hasSecondEternalEngine = false;
            bool hasZeroOne = false;
            bool hasSakuraEffect = false;
            bool hasCrossEffect = false;
            bool hasSeeleManner = false;
            bool hasBloodRevenge = false;
            bool hasSneakPlus = false;
            bool hasMusicEffect = false;
            // Reduction factors start at 1, the identity for multiplication. Each roll v
            // multiplies a factor by 1 - v, and the final field is 1 minus the product, so
            // reductions stack with diminishing returns. For example, rolls of 0.2 and 0.3 give
            // 0.8 × 0.7 = 0.56 and a total reduction of 0.44, not 0.5. rangedDamageBoost works the
            // other way and grows by a factor of 1 + v per roll.
            float evadeFactor = 1f;
            float allDamageFactor = 1f;
            float meleeDamageFactor = 1f;
            float rangedDamageFactor = 1f;
            float rangedDamageBoost = 1f;
            float controlTimeFactor = 1f;
            float accurateFactor = 1f;
            float accurateSecondFactor = 1f;
            float enemyCountDamageFactor = 1f;
            // slot is shared by the costume, passive and pet loops and is set back to 0 before
            // each of them. propIndex, propId, propRoll and propName are likewise reused by both
            // equipment passes.
            slot = 0;
            int propId;
            int propRoll;
            string propName;
            int costumeId;
            int costumeLevel;
            int passiveId;
            int passiveLevel;
            PetMeta pet;
            int petSkillType;
            int equippedCount;
            int seeleCount;
            float seeleEvade;
            int fieldCount;
            UnityEngine.GameObject glyph;
            int wingmanIndex;
            string propKey;
            System.Collections.Generic.Dictionary<string, int> table;
            int propCase;
            // Costume pass: every slot with a positive id contributes each of its listed
            // properties in order.
            for ( ; slot < costumeIds.Length; slot++)
            {
                // An id of 0 or below marks an empty costume slot. That slot is skipped without
                // reading its level or its row of rolls, so those entries may hold anything.
                if (costumeIds[slot] > 0)
                {
                    propIndex = 0;
                    // yng gives how many properties the costume id carries and ynh lists their ids
                    // in order. propIndex walks that list and also picks the column of
                    // costumeRolls. It advances only on the matched path after the switch, so this
                    // while loop ends either after the last property or by throwing. A costume id
                    // with a count of 0 contributes nothing.
                    while (propIndex < CostumeGeneralLogicV2.yng[costumeIds[slot]])
                    {
                        // Id and level are reassigned for every property even though they stay the
                        // same within one slot. The switch cases read them through these locals
                        // when they call yno.
                        costumeId = costumeIds[slot];
                        costumeLevel = costumeLevels[slot];
                        propId = CostumeGeneralLogicV2.ynh[costumeIds[slot]][propIndex];
                        // The property id resolves to a name, and that name is the key for the
                        // case table. A null name skips the table and the switch and reaches the
                        // throw at the end of the loop body.
                        propName = EquipmentGeneralLogicData.GetAttributeName(propId);
                        propRoll = costumeRolls[slot, propIndex];
                        propKey = propName;
                        if (propKey != null)
                        {
                            // The costume lookup table is built once, on the first non-null name,
                            // and cached in uaj. Later properties and later calls reuse it. Its
                            // case numbers must stay in step with the switch below and with the
                            // separate passive table in uak, which lists the same keys under the
                            // same numbers.
                            if ((object)uaj == null)
                            {
                                // The capacity of 154 equals the number of entries added.
                                // Dictionary.Add throws ArgumentException on a repeated key, so
                                // each name must appear exactly once; adding a new property means
                                // a new unique key and a new case number.
                                table = new System.Collections.Generic.Dictionary<string, int>(154);
                                table.Add("pistol_attack_increase", 0);
                                table.Add("shotgun_attack_increase", 1);
                                table.Add("near_attack_increase", 2);
                                table.Add("autogun_attack_increase", 3);
                                table.Add("sniper_attack_increase", 4);
                                table.Add("rpg_attack_increase", 5);
                                table.Add("thrower_attack_increase", 6);
                                table.Add("place_attack_increase", 7);
                                table.Add("all_attack_increase", 8);
                                table.Add("elite_attack_increase", 9);
                                table.Add("spd_increase", 10);
                                table.Add("spd_reduce", 11);
                                table.Add("ammo_increase", 12);
                                table.Add("ammo_reduce", 13);
                                table.Add("hp_increase", 14);
                                table.Add("all_damage_reduce", 15);
                                table.Add("all_damage_increase", 16);
                                table.Add("melee_damage_reduce", 17);
                                table.Add("ranged_damage_reduce", 18);
                                table.Add("control_time_reduce", 19);
                                table.Add("supply_increase", 20);
                                table.Add("hatred_increase", 21);
                                table.Add("evade", 22);
                                table.Add("gold_increase", 23);
                                table.Add("hp_regen", 24);
                                table.Add("behit_hp_regen", 25);
                                table.Add("pick_range_increase", 26);
                                table.Add("general_leech", 27);
                                table.Add("melee_leech", 28);
                                table.Add("ice_mastery", 29);
                                table.Add("fire_mastery", 30);
                                table.Add("untouchable", 31);
                                table.Add("ice_shield", 32);
                                table.Add("behit_summon", 33);
                                table.Add("kill_fury", 34);
                                table.Add("lowhp_fury", 35);
                                table.Add("immobilize_mastery", 36);
                                table.Add("immobilize_mastery2", 37);
                                table.Add("summon_mastery", 38);
                                table.Add("fire_aura", 39);
                                table.Add("ice_halo", 40);
                                table.Add("frostbite", 41);
                                table.Add("evil_kings_eye", 42);
                                table.Add("knockback_increase", 43);
                                table.Add("critical_chance_increase", 44);
                                table.Add("critical_damage_increase", 45);
                                table.Add("critical_damage_down", 46);
                                table.Add("hp_to_ammo", 47);
                                table.Add("near_attack_speed", 48);
                                table.Add("xianxuejifeng", 49);
                                table.Add("zhanweisangshi", 50);
                                table.Add("renyiyadao", 51);
                                table.Add("xuanfengzhanjian", 52);
                                table.Add("bansizhanduo", 53);
                                table.Add("shengmingzhanwei", 54);
                                table.Add("blackhole_energy_increase", 55);
                                table.Add("blackhole_damage_increase", 56);
                                table.Add("blackhole_stack", 57);
                                table.Add("damage_protect", 58);
                                table.Add("lightning_shield", 59);
                                table.Add("sneak", 60);
                                table.Add("accurate", 61);
                                table.Add("auto_missle", 62);
                                table.Add("qiangnu_up", 63);
                                table.Add("qishi_up", 64);
                                table.Add("gongbing_up", 65);
                                table.Add("knight_of_owner", 66);
                                table.Add("hit_chance_up", 67);
                                table.Add("hit_time_up", 68);
                                table.Add("hit_effect_up", 69);
                                table.Add("less_weight_more_atk", 70);
                                table.Add("less_enemy_less_dmg", 71);
                                table.Add("dragon_born", 72);
                                table.Add("ammo_regen_with_cd", 73);
                                table.Add("less_weight_more_critical", 74);
                                table.Add("less_weight_more_speed", 75);
                                table.Add("fire_blessing", 76);
                                table.Add("fire_explosion", 77);
                                table.Add("ice_blessing", 78);
                                table.Add("ice_explosion", 79);
                                table.Add("lightning_block", 80);
                                table.Add("ranged_block", 81);
                                table.Add("killer_revive", 82);
                                table.Add("live_music", 83);
                                table.Add("lightning_block_mei", 84);
                                table.Add("ranged_block_bronya", 85);
                                table.Add("killer_revive_kiana", 86);
                                table.Add("kill_regen", 87);
                                table.Add("less_hp_more_defence_black_fire_enhance", 88);
                                table.Add("hp_increase_black_fire_enhance", 89);
                                table.Add("sniper_critical_attack_increase", 90);
                                table.Add("more_hp_stronger_sniper", 91);
                                table.Add("less_hp_faster_autogun_shot", 92);
                                table.Add("immunity_1", 93);
                                table.Add("autogun_critical_range_damage", 94);
                                table.Add("black_fire_explode", 95);
                                table.Add("christmas_snow", 96);
                                table.Add("halloween_pumpkin", 97);
                                table.Add("newyear_sheep", 98);
                                table.Add("cane_astrict", 99);
                                table.Add("damage_reflex", 100);
                                table.Add("near_block", 101);
                                table.Add("block_counter", 102);
                                table.Add("turret_master", 103);
                                table.Add("rpg_master", 104);
                                table.Add("rpg_blastwave", 105);
                                table.Add("all_attack_reduce", 106);
                                table.Add("majestic", 107);
                                table.Add("lure", 108);
                                table.Add("lure_sniper", 109);
                                table.Add("dawn_nova", 110);
                                table.Add("magnetic_attraction", 111);
                                table.Add("berserker", 112);
                                table.Add("lucky_shoujo", 113);
                                table.Add("heavy_break", 114);
                                table.Add("kokoro_field", 115);
                                table.Add("the_weak_willed", 116);
                                table.Add("overcome_the_world", 117);
                                table.Add("zettai_king", 118);
                                table.Add("zetubou_shoujo", 119);
                                table.Add("second_eternal_engine", 120);
                                table.Add("zero_one", 121);
                                table.Add("limiter_removal", 122);
                                table.Add("hp_ratio_regen", 123);
                                table.Add("mad_sacrifice", 124);
                                table.Add("heart_crash", 125);
                                table.Add("ice_shield_break", 126);
                                table.Add("cherry_burnning_night", 127);
                                table.Add("royal_sacrifice", 128);
                                table.Add("weird_killer", 129);
                                table.Add("data_analyse", 130);
                                table.Add("enhace_sakura", 131);
                                table.Add("ice_cheat", 132);
                                table.Add("immobilize_explode", 133);
                                table.Add("superconductor", 134);
                                table.Add("sakura_effect", 135);
                                table.Add("cross_effect", 136);
                                table.Add("light_tree", 137);
                                table.Add("blood_revenge", 138);
                                table.Add("seele_manner", 139);
                                table.Add("seele_heart", 140);
                                table.Add("light_hug", 141);
                                table.Add("dualwielding_shot", 142);
                                table.Add("die_cut", 143);
                                table.Add("sneak_plus", 144);
                                table.Add("nh_nd", 145);
                                table.Add("three_explode", 146);
                                table.Add("ns_nd", 147);
                                table.Add("muder_rush", 148);
                                table.Add("uta_maho", 149);
                                table.Add("doll_recover", 150);
                                table.Add("doll_skin", 151);
                                table.Add("illusion", 152);
                                table.Add("soul_eater", 153);
                                // uaj is assigned only after every entry has been added. If
                                // construction throws, uaj stays null and the table is rebuilt on
                                // the next attempt, instead of a half-filled table being cached.
                                uaj = table;
                            }
                            // A name missing from the table skips the switch and falls through to
                            // the throw. Every property name the costume data can produce must
                            // therefore have an entry here, or equipping it aborts the whole
                            // method.
                            if (uaj.TryGetValue(propKey, out propCase))
                            {
                                // In every case the last argument to yno picks which value of the
                                // property to read: 0 for the first, 1 and 2 for the second and
                                // third. Values combine in one of three ways. += stacks rolls, Max
                                // keeps the strongest single roll, and Min keeps the smallest.
                                // Costume cases end with break, and the increment after the switch
                                // then moves on to the next property.
                                switch (propCase)
                                {
                                    case 0:
                                        {
                                            // Additive stat: every costume roll of this property
                                            // adds its first value to tjc. Two rolls of 0.1 leave
                                            // tjc 0.2 higher than it was on entry, and passive
                                            // rolls add on top later.
                                            tjc.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 1:
                                        {
                                            tjd.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 2:
                                        {
                                            tje.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 3:
                                        {
                                            tjf.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 4:
                                        {
                                            tjg.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 5:
                                        {
                                            tjh.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 6:
                                        {
                                            tji.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 7:
                                        {
                                            tjj.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 8:
                                        {
                                            tjk.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 9:
                                        {
                                            tjl.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 10:
                                        {
                                            // tjn is also raised by cases 49, 51, 93 and 148, so
                                            // several properties feed one total. The total is read
                                            // again after the pet pass, when tuc is derived from
                                            // it.
                                            tjn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 11:
                                        {
                                            tjo.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 12:
                                        {
                                            tjp.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 13:
                                        {
                                            // Shares tjp with case 12 but subtracts. A roll of 5
                                            // from case 12 and a roll of 3 from case 13 net +2 on
                                            // tjp.
                                            tjp.value -= CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 14:
                                        {
                                            tjq.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 15:
                                        {
                                            // Multiplies a reduction into allDamageFactor. The
                                            // fraction is written to tjr only after the pet pass:
                                            // a single roll of 0.25 makes the factor 0.75 and tjr
                                            // 0.25.
                                            allDamageFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 16:
                                        {
                                            tjs.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 17:
                                        {
                                            // Same multiplicative scheme as case 15, applied to
                                            // the melee factor that ends up in tjt.
                                            meleeDamageFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 18:
                                        {
                                            // Feeds rangedDamageFactor, which is multiplied by
                                            // rangedDamageBoost before tju is written. A roll of
                                            // 0.2 with no boost gives tju 0.2.
                                            rangedDamageFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 19:
                                        {
                                            // Control-time rolls stack multiplicatively and become
                                            // tjv at the end. Rolls of 0.5 and 0.5 give a factor
                                            // of 0.25 and tjv 0.75.
                                            controlTimeFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 20:
                                        {
                                            tkc.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    // Costume rolls of this property change nothing. The case
                                    // exists so the name is recognised and no exception is thrown.
                                    // The passive pass adds the same property to tkd.
                                    case 21:
                                        {
                                        }
                                        break;

                                    case 22:
                                        {
                                            // Evade rolls multiply evadeFactor. The pet pass and
                                            // the seele step multiply that same factor before tke
                                            // is written, so all of these sources stack
                                            // multiplicatively into one evade value.
                                            evadeFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 23:
                                        {
                                            tkf.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 24:
                                        {
                                            tkg.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 25:
                                        {
                                            // Reads three values. The first keeps the largest seen
                                            // in tkh, the second sums into tki, and the third
                                            // keeps the smallest in tkj. Case 54 writes the same
                                            // three fields the same way, so both properties merge
                                            // into one shared set of numbers.
                                            tkh.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tkh.value);
                                            tki.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            tkj.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tkj.value);
                                        }
                                        break;

                                    case 26:
                                        {
                                            // The roll is cast to int before it is added, so
                                            // fractions are dropped for each roll separately. Two
                                            // rolls of 1.7 add 1 + 1 = 2, not 3.
                                            tkl.value += (int) CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 27:
                                        {
                                            tkn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 28:
                                        {
                                            tko.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 29:
                                        {
                                            tkp.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 30:
                                        {
                                            tkr.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 31:
                                        {
                                            // Only the strongest first and third values are kept,
                                            // while the second value sums across rolls. The flag
                                            // makes the end of the method create an
                                            // UnTouchPossiveSkill.
                                            tks.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tks.value);
                                            tkt.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            tku.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tku.value);
                                            hasUntouchable = true;
                                        }
                                        break;

                                    case 32:
                                        {
                                            // Keeps the largest of each of two values and sets no
                                            // flag, so this property yields numbers in tkv and tkw
                                            // but creates no object here.
                                            tkv.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tkv.value);
                                            tkw.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tkw.value);
                                        }
                                        break;

                                    case 33:
                                        {
                                            tkx.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tkx.value);
                                            tky.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tky.value);
                                            // tkz holds an int. The max is taken in float and then
                                            // truncated, so a roll of 2.9 against a stored 2
                                            // leaves 2.
                                            tkz.value = (int) UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), (float) tkz.value);
                                        }
                                        break;

                                    case 34:
                                        {
                                            // Both values sum across rolls. At the end they are
                                            // handed to FuryPossiveSkill and then zeroed, so after
                                            // this method the totals live only inside that skill.
                                            tlb.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tlc.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            hasKillFury = true;
                                        }
                                        break;

                                    case 35:
                                        {
                                            // Sums two values and keeps the largest third. Its
                                            // flag only creates a hidden particle effect at the
                                            // end; it builds neither a skill nor a buff.
                                            tld.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tle.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            tlf.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tlf.value);
                                            hasLowHpFury = true;
                                        }
                                        break;

                                    case 36:
                                        {
                                            // tlg keeps the largest first value and tlh sums the
                                            // second. No flag is set.
                                            tlg.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tlg.value);
                                            tlh.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 37:
                                        {
                                            // A single additive value into tli; nothing else in
                                            // this method reads it.
                                            tli.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 38:
                                        {
                                            // Two sums, tlj and tlk, with no flag.
                                            tlj.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tlk.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 39:
                                        {
                                            // The first value sums into tln and the second keeps
                                            // the largest in tlo. Both go to the FireAuraBuff
                                            // created at the end, and the argument order there is
                                            // tln then tlo.
                                            tln.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tlo.value = UnityEngine.Mathf.Max(tlo.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            hasFireAura = true;
                                        }
                                        break;

                                    case 40:
                                        {
                                            // tlq holds an int and takes a truncated max. tlp
                                            // keeps the smallest second value and tlr the largest
                                            // third. IceHaloBuff later receives tlp before tlq.
                                            tlq.value = (int) UnityEngine.Mathf.Max((float) tlq.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tlp.value = UnityEngine.Mathf.Min(tlp.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tlr.value = UnityEngine.Mathf.Max(tlr.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasIceHalo = true;
                                        }
                                        break;

                                    case 41:
                                        {
                                            // Two independent maxima, tls and tlt; repeated rolls
                                            // never add together.
                                            tls.value = UnityEngine.Mathf.Max(tls.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tlt.value = UnityEngine.Mathf.Max(tlt.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 42:
                                        {
                                            // The property only takes effect when GetNeedsAllMonstersPanicAfterAat() holds for
                                            // the current level. Otherwise it is silently ignored
                                            // and the buff flag stays false.
                                            if (LevelGeneralLogicV2.GetNeedsAllMonstersPanicAfterAat())
                                            {
                                                // Keeps the smallest value in tlu, which
                                                // EvilKingEyeBuff receives at the end.
                                                tlu.value = UnityEngine.Mathf.Min(tlu.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                                hasEvilKingsEye = true;
                                            }
                                        }
                                        break;

                                    case 43:
                                        {
                                            // tlv sums across all rolls.
                                            tlv.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 44:
                                        {
                                            // tlw sums across all rolls.
                                            tlw.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 45:
                                        {
                                            // Raises tly. Case 46 lowers the same field, so the
                                            // two properties offset each other.
                                            tly.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 46:
                                        {
                                            // Lowers the tly that case 45 raises. A +0.5 and a
                                            // -0.2 roll leave tly 0.3 higher than on entry.
                                            tly.value -= CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 47:
                                        {
                                            // tlz sums across all rolls.
                                            tlz.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 48:
                                        {
                                            // tma also receives the second value of case 49, so
                                            // both properties raise it together.
                                            tma.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 49:
                                        {
                                            // One property feeds three fields: tmb, tma (also
                                            // raised by case 48) and tjn. A positive tmb after all
                                            // passes adds a PlayerBleedBuff at the end.
                                            tmb.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tma.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            tjn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2);
                                        }
                                        break;

                                    case 50:
                                        {
                                            // tmd keeps the strongest first value and tme sums the
                                            // second.
                                            tmd.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tmd.value);
                                            tme.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 51:
                                        {
                                            // The first value enlarges rangedDamageBoost, which is
                                            // multiplied into the ranged factor at the end. A
                                            // ranged reduction of 0.2 (factor 0.8) and a boost of
                                            // 0.25 (1.25) give 0.8 × 1.25 = 1 and tju 0. The
                                            // second value adds to tjn.
                                            rangedDamageBoost *= 1f + CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tjn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 52:
                                        {
                                            // tmg and tmh keep the largest, tmi sums, and the flag
                                            // creates a SwordSwirlPossiveSkill at the end.
                                            tmg.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tmg.value);
                                            tmh.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tmh.value);
                                            tmi.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2);
                                            hasSwordSwirl = true;
                                        }
                                        break;

                                    case 53:
                                        {
                                            // Only applied when GetNeedsMonsterStealthOnVisit() holds for the current
                                            // level.
                                            if (LevelGeneralLogicV2.GetNeedsMonsterStealthOnVisit())
                                            {
                                                // Keeps the largest first value in tmk; no flag
                                                // follows from it.
                                                tmk.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tmk.value);
                                            }
                                        }
                                        break;

                                    case 54:
                                        {
                                            // Writes exactly the fields that case 25 writes, with
                                            // the same Max, sum and Min rules, so the two
                                            // properties pool.
                                            tkh.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tkh.value);
                                            tki.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            tkj.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tkj.value);
                                        }
                                        break;

                                    case 55:
                                        {
                                            // tml and tmm both sum across rolls.
                                            tml.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tmm.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 56:
                                        {
                                            // tmn sums across rolls.
                                            tmn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 57:
                                        {
                                            // tmo sums and tmp keeps the largest. The flag creates
                                            // a BlackHoleStackPossiveSkill at the end.
                                            tmo.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tmp.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tmp.value);
                                            hasBlackHoleStack = true;
                                        }
                                        break;

                                    case 58:
                                        {
                                            // tmr keeps the smallest first value and tms the
                                            // largest second.
                                            tmr.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tmr.value);
                                            tms.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tms.value);
                                        }
                                        break;

                                    case 59:
                                        {
                                            // tnl sums while tnm and tnn keep their largest. All
                                            // three go to the LightningShieldBuff created at the
                                            // end.
                                            tnl.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tnm.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tnm.value);
                                            tnn.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tnn.value);
                                            hasLightningShield = true;
                                        }
                                        break;

                                    case 60:
                                        {
                                            // tno keeps the smallest first value, tnp the largest
                                            // second, and tnq sums the third. Case 144 also writes
                                            // tnp and tnq, so the two sneak properties pool into
                                            // the same fields.
                                            tno.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tno.value);
                                            tnp.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tnp.value);
                                            tnq.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2);
                                            hasSneak = true;
                                        }
                                        break;

                                    case 61:
                                        {
                                            // Two separate reduction factors, written at the end
                                            // as tnr and tns. Each stacks multiplicatively like
                                            // the other reductions.
                                            accurateFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            accurateSecondFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 62:
                                        {
                                            // Each roll appends one entry to tnt and one to tnu
                                            // instead of combining them, so the lists grow by one
                                            // per roll. When wingmen are added at the end, only
                                            // the count of tnt is used, capped at three.
                                            tnt.Add(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tnu.Add(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            hasAutoMissile = true;
                                        }
                                        break;

                                    case 63:
                                        {
                                            // One value, read three times, is added to tjc, tjf
                                            // and tjg alike. A roll of 0.1 raises each of the
                                            // three by 0.1.
                                            tjc.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tjf.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tjg.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 64:
                                        {
                                            // The same first value is added to both tjd and tje.
                                            tjd.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tje.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 65:
                                        {
                                            // The same first value is added to tjh, tji and tjj.
                                            tjh.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tji.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tjj.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 66:
                                        {
                                            // tjm sums across rolls.
                                            tjm.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 67:
                                        {
                                            // tvr sums across rolls; cases 68 and 69 do the same
                                            // for tvs and tvt.
                                            tvr.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 68:
                                        {
                                            tvs.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 69:
                                        {
                                            tvt.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 70:
                                        {
                                            // tnv keeps the largest first value and tnw sums the
                                            // second.
                                            tnv.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tnv.value);
                                            tnw.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 71:
                                        {
                                            // tnx holds an int with the truncated largest first
                                            // value. The second value is a reduction stacked into
                                            // enemyCountDamageFactor and written to tny at the
                                            // end. The third sums into tnz. The flag later creates
                                            // a hidden particle effect and sets tyo.
                                            tnx.value = (int) UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), (float) tnx.value);
                                            enemyCountDamageFactor *= 1f - CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            tnz.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2);
                                            hasLessEnemyLessDamage = true;
                                        }
                                        break;

                                    case 72:
                                        {
                                            // toc keeps the largest value. The flag only creates
                                            // the shield particle effect at the end.
                                            toc.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), toc.value);
                                            hasDragonBorn = true;
                                        }
                                        break;

                                    case 73:
                                        {
                                            // toa keeps the smallest first value and tob sums the
                                            // second. A positive tob after all passes adds an
                                            // AmmoBuff.
                                            toa.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), toa.value);
                                            tob.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 74:
                                        {
                                            // tod keeps the largest first value and toe sums the
                                            // second.
                                            tod.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tod.value);
                                            toe.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 75:
                                        {
                                            // tof keeps the largest; tog and toh sum. tog is read
                                            // again after the pet pass, when tuc is derived.
                                            tof.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tof.value);
                                            tog.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            toh.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2);
                                        }
                                        break;

                                    case 76:
                                        {
                                            // tmw sums, and the summed value is passed to
                                            // FireBlessingBuff at the end.
                                            tmw.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            hasFireBlessing = true;
                                        }
                                        break;

                                    case 77:
                                        {
                                            // Max, sum, Max across tmx, tmy and tmz.
                                            tmx.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tmx.value);
                                            tmy.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            tmz.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tmz.value);
                                        }
                                        break;

                                    case 78:
                                        {
                                            // tmu sums, and the summed value is passed to
                                            // IceBlessingBuff at the end.
                                            tmu.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            hasIceBlessing = true;
                                        }
                                        break;

                                    case 79:
                                        {
                                            // tmv sums across rolls.
                                            tmv.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 80:
                                        {
                                            // Two maxima; cases 81 and 82 follow the same pattern
                                            // for their own field pairs.
                                            tna.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tna.value);
                                            tnb.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tnb.value);
                                        }
                                        break;

                                    case 81:
                                        {
                                            tnc.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tnc.value);
                                            tnd.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tnd.value);
                                        }
                                        break;

                                    case 82:
                                        {
                                            tne.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tne.value);
                                            tnf.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tnf.value);
                                        }
                                        break;

                                    case 83:
                                        {
                                            // A constant 1 is stored, so any number of rolls gives
                                            // the same result. The flag adds a LiveMusicBuff at
                                            // the end.
                                            tng.value = 1;
                                            hasLiveMusic = true;
                                        }
                                        break;

                                    case 84:
                                        {
                                            // Applies only when RoleSkillSetGeneralLogicV2.aaev
                                            // accepts tzh together with this property name;
                                            // otherwise the roll is ignored without error. Cases
                                            // 85 and 86 use the same check.
                                            if (RoleSkillSetGeneralLogicV2.aaev(tzh, propName))
                                            {
                                                tvf.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tvf.value);
                                            }
                                        }
                                        break;

                                    case 85:
                                        {
                                            // Same aaev gate as case 84; only the largest value is
                                            // kept in tvg.
                                            if (RoleSkillSetGeneralLogicV2.aaev(tzh, propName))
                                            {
                                                tvg.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tvg.value);
                                            }
                                        }
                                        break;

                                    case 86:
                                        {
                                            // Same aaev gate; tvh and tvi each keep their largest
                                            // value.
                                            if (RoleSkillSetGeneralLogicV2.aaev(tzh, propName))
                                            {
                                                tvh.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tvh.value);
                                                tvi.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tvi.value);
                                            }
                                        }
                                        break;

                                    case 87:
                                        {
                                            // toi and toj each keep their largest value.
                                            toi.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), toi.value);
                                            toj.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), toj.value);
                                        }
                                        break;

                                    case 88:
                                        {
                                            // tok keeps the smallest first value; tol and tom keep
                                            // their largest. tom stays apart until the end, where
                                            // it is added into tol if the parameterless uap()
                                            // holds.
                                            tok.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tok.value);
                                            tol.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tol.value);
                                            tom.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tom.value);
                                        }
                                        break;

                                    case 89:
                                        {
                                            // Adds to the same tjq as case 14 and keeps ton at its
                                            // largest. ton is added into tjq only when uap() holds
                                            // at the end.
                                            tjq.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            ton.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), ton.value);
                                        }
                                        break;

                                    case 90:
                                        {
                                            // too sums across rolls.
                                            too.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 91:
                                        {
                                            // top keeps the smallest value and toq and tor the
                                            // largest. The flag creates a hidden particle effect
                                            // at the end.
                                            top.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), top.value);
                                            toq.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), toq.value);
                                            tor.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tor.value);
                                            hasMoreHpStrongerSniper = true;
                                        }
                                        break;

                                    case 92:
                                        {
                                            // tos and tot keep the largest values. The flag
                                            // creates a hidden particle effect at the end.
                                            tos.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tos.value);
                                            tot.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tot.value);
                                            hasLessHpFasterAutogun = true;
                                        }
                                        break;

                                    case 93:
                                        {
                                            // Adds to tjn and sets tou to the constant 1, so
                                            // repeated rolls only add more to tjn.
                                            tjn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tou.value = 1;
                                        }
                                        break;

                                    case 94:
                                        {
                                            tov.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tov.value);
                                            tow.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tow.value);
                                        }
                                        break;

                                    case 95:
                                        {
                                            // tox holds an int with the truncated smallest first
                                            // value. toz is added into toy later, under the same
                                            // uap() condition as tom and ton.
                                            tox.value = (int) UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), (float) tox.value);
                                            toy.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), toy.value);
                                            toz.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), toz.value);
                                        }
                                        break;

                                    case 96:
                                        {
                                            // Each of cases 96, 97 and 98 stores a constant 1 and
                                            // sets a flag that adds a matching buff at the end.
                                            tnh.value = 1;
                                            hasChristmasSnow = true;
                                        }
                                        break;

                                    case 97:
                                        {
                                            tni.value = 1;
                                            hasHalloweenPumpkin = true;
                                        }
                                        break;

                                    case 98:
                                        {
                                            tnj.value = 1;
                                            hasNewYearSheep = true;
                                        }
                                        break;

                                    case 99:
                                        {
                                            // tpa keeps the largest first value and tpb the
                                            // smallest second. An AstrictBuff is added at the end
                                            // whenever tpb differs from 1.
                                            tpa.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tpa.value);
                                            tpb.value = UnityEngine.Mathf.Min(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tpb.value);
                                        }
                                        break;

                                    case 100:
                                        {
                                            // Three independent maxima, tpc, tpd and tpe.
                                            tpc.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tpc.value);
                                            tpd.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tpd.value);
                                            tpe.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tpe.value);
                                        }
                                        break;

                                    case 101:
                                        {
                                            // tpg is a plain bool rather than a .value holder, and
                                            // this method only ever sets it to true.
                                            tpg = true;
                                        }
                                        break;

                                    case 102:
                                        {
                                            // tph, tpi and tpj each keep their largest value.
                                            tph.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tph.value);
                                            tpi.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tpi.value);
                                            tpj.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tpj.value);
                                        }
                                        break;

                                    case 103:
                                        {
                                            // tpm holds an int with the truncated largest first
                                            // value; tpn and tpo keep their largest.
                                            tpm.value = (int) UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), (float) tpm.value);
                                            tpn.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tpn.value);
                                            tpo.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2), tpo.value);
                                        }
                                        break;

                                    case 104:
                                        {
                                            // tpp and tpq keep their largest values; case 105 does
                                            // the same for tpr and tps.
                                            tpp.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tpp.value);
                                            tpq.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tpq.value);
                                        }
                                        break;

                                    case 105:
                                        {
                                            tpr.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0), tpr.value);
                                            tps.value = UnityEngine.Mathf.Max(CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1), tps.value);
                                        }
                                        break;

                                    case 106:
                                        {
                                            // tpt sums across rolls.
                                            tpt.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 107:
                                        {
                                            // tpu keeps the smallest first value, while tpv and
                                            // tpw keep the largest. All three go to MajesticBuff
                                            // in that order.
                                            tpu.value = UnityEngine.Mathf.Min(tpu.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tpv.value = UnityEngine.Mathf.Max(tpv.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tpw.value = UnityEngine.Mathf.Max(tpw.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasMajestic = true;
                                        }
                                        break;

                                    case 108:
                                        {
                                            // Same Min, Max, Max pattern as case 107 for tpx, tpy
                                            // and tpz, which feed LureHaloBuff.
                                            tpx.value = UnityEngine.Mathf.Min(tpx.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tpy.value = UnityEngine.Mathf.Max(tpy.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tpz.value = UnityEngine.Mathf.Max(tpz.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasLure = true;
                                        }
                                        break;

                                    case 109:
                                        {
                                            // Same pattern again for tqa, tqb and tqc, which feed
                                            // LureSniperBuff.
                                            tqa.value = UnityEngine.Mathf.Min(tqa.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tqb.value = UnityEngine.Mathf.Max(tqb.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tqc.value = UnityEngine.Mathf.Max(tqc.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasLureSniper = true;
                                        }
                                        break;

                                    case 110:
                                        {
                                            // Max, Max, Min across tqd, tqe and tqf. DawnNovaBuff
                                            // is created at the end without receiving these
                                            // fields.
                                            tqd.value = UnityEngine.Mathf.Max(tqd.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tqe.value = UnityEngine.Mathf.Max(tqe.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tqf.value = UnityEngine.Mathf.Min(tqf.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasDawnNova = true;
                                        }
                                        break;

                                    case 111:
                                        {
                                            // tqi and tqj keep their largest values and go to
                                            // MagneticAttractionBuff.
                                            tqi.value = UnityEngine.Mathf.Max(tqi.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tqj.value = UnityEngine.Mathf.Max(tqj.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            hasMagneticAttraction = true;
                                        }
                                        break;

                                    case 112:
                                        {
                                            // tqk and tql keep their largest values, tqm the
                                            // smallest.
                                            tqk.value = UnityEngine.Mathf.Max(tqk.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tql.value = UnityEngine.Mathf.Max(tql.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tqm.value = UnityEngine.Mathf.Min(tqm.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 113:
                                        {
                                            // tqo and tqp keep their largest values, tqq the
                                            // smallest.
                                            tqo.value = UnityEngine.Mathf.Max(tqo.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tqp.value = UnityEngine.Mathf.Max(tqp.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tqq.value = UnityEngine.Mathf.Min(tqq.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 114:
                                        {
                                            // tqs sums across rolls.
                                            tqs.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 115:
                                        {
                                            // tqw keeps the smallest first value. The second goes
                                            // to tqy and the third to tqx, and KokoroFieldBuff
                                            // receives them in the order tqw, tqy, tqx.
                                            tqw.value = UnityEngine.Mathf.Min(tqw.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tqy.value = UnityEngine.Mathf.Max(tqy.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tqx.value = UnityEngine.Mathf.Max(tqx.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasKokoroField = true;
                                        }
                                        break;

                                    case 116:
                                        {
                                            // tqt keeps the largest value.
                                            tqt.value = UnityEngine.Mathf.Max(tqt.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                        }
                                        break;

                                    case 117:
                                        {
                                            // tqu and tqv keep their largest values, but after the
                                            // pet pass one or both are cleared, depending on
                                            // uap(5).
                                            tqu.value = UnityEngine.Mathf.Max(tqu.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tqv.value = UnityEngine.Mathf.Max(tqv.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 118:
                                        {
                                            // trb keeps the smallest value, while trc and trd keep
                                            // the largest. All three go to ZettaiKingBuff.
                                            trb.value = UnityEngine.Mathf.Min(trb.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            trc.value = UnityEngine.Mathf.Max(trc.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            trd.value = UnityEngine.Mathf.Max(trd.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasZettaiKing = true;
                                        }
                                        break;

                                    case 119:
                                        {
                                            // tre and trf keep their largest values.
                                            tre.value = UnityEngine.Mathf.Max(tre.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            trf.value = UnityEngine.Mathf.Max(trf.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 120:
                                        {
                                            // Min, Max, Min across trg, trh and tri, which go to
                                            // SecondEternalEngineBuff.
                                            trg.value = UnityEngine.Mathf.Min(trg.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            trh.value = UnityEngine.Mathf.Max(trh.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tri.value = UnityEngine.Mathf.Min(tri.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasSecondEternalEngine = true;
                                        }
                                        break;

                                    case 121:
                                        {
                                            // A constant 1 is stored and a flag set; the flag adds
                                            // a ZeroOneBuff at the end.
                                            tnk.value = 1;
                                            hasZeroOne = true;
                                        }
                                        break;

                                    case 122:
                                        {
                                            // trj counts the rolls of this property, one per roll
                                            // whatever its value, while trk sums the first value.
                                            trj.value += 1;
                                            trk.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                        }
                                        break;

                                    case 123:
                                        {
                                            // trm keeps the smallest first value and trn sums the
                                            // second. A positive trn after all passes adds a
                                            // MedicRatioBuff.
                                            trm.value = UnityEngine.Mathf.Min(trm.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            trn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                        }
                                        break;

                                    case 124:
                                        {
                                            // tro sums, trp keeps the smallest and trq the
                                            // largest.
                                            tro.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            trp.value = UnityEngine.Mathf.Min(trp.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            trq.value = UnityEngine.Mathf.Max(trq.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 125:
                                        {
                                            // Three independent maxima, trs, trt and tru.
                                            trs.value = UnityEngine.Mathf.Max(trs.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            trt.value = UnityEngine.Mathf.Max(trt.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tru.value = UnityEngine.Mathf.Max(tru.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 126:
                                        {
                                            // trv keeps the smallest value, while trw and trx keep
                                            // the largest.
                                            trv.value = UnityEngine.Mathf.Min(trv.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            trw.value = UnityEngine.Mathf.Max(trw.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            trx.value = UnityEngine.Mathf.Max(trx.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 127:
                                        {
                                            // tsa keeps the smallest value. tsb and tsc are ints,
                                            // and each roll is truncated before the Max, so 2.9
                                            // counts as 2. tsc is added into tsb later when uap()
                                            // holds.
                                            tsa.value = UnityEngine.Mathf.Min(tsa.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tsb.value = UnityEngine.Mathf.Max(tsb.value, (int) CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tsc.value = UnityEngine.Mathf.Max(tsc.value, (int) CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 128:
                                        {
                                            // tse, tsf and tsg keep their largest values.
                                            tse.value = UnityEngine.Mathf.Max(tse.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tsf.value = UnityEngine.Mathf.Max(tsf.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tsg.value = UnityEngine.Mathf.Max(tsg.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 129:
                                        {
                                            // Cases 129 to 132 each keep the largest value in a
                                            // single field.
                                            tsh.value = UnityEngine.Mathf.Max(tsh.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                        }
                                        break;

                                    case 130:
                                        {
                                            tsi.value = UnityEngine.Mathf.Max(tsi.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tsj.value = UnityEngine.Mathf.Max(tsj.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 131:
                                        {
                                            tsk.value = UnityEngine.Mathf.Max(tsk.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                        }
                                        break;

                                    case 132:
                                        {
                                            tsl.value = UnityEngine.Mathf.Max(tsl.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                        }
                                        break;

                                    case 133:
                                        {
                                            // tsm and tsn keep their largest values, tso the
                                            // smallest.
                                            tsm.value = UnityEngine.Mathf.Max(tsm.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tsn.value = UnityEngine.Mathf.Max(tsn.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tso.value = UnityEngine.Mathf.Min(tso.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 134:
                                        {
                                            // tsq and tsr keep their largest values.
                                            tsq.value = UnityEngine.Mathf.Max(tsq.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tsr.value = UnityEngine.Mathf.Max(tsr.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 135:
                                        {
                                            // Cases 135 and 136 store a constant 1 and set flags
                                            // that add their buffs at the end.
                                            tsx.value = 1;
                                            hasSakuraEffect = true;
                                        }
                                        break;

                                    case 136:
                                        {
                                            tsy.value = 1;
                                            hasCrossEffect = true;
                                        }
                                        break;

                                    case 137:
                                        {
                                            // tsz keeps the smallest value and tta the largest.
                                            tsz.value = UnityEngine.Mathf.Min(tsz.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tta.value = UnityEngine.Mathf.Max(tta.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 138:
                                        {
                                            // ttc, ttd and tte keep their largest values. The flag
                                            // only creates a hidden particle effect at the end.
                                            ttc.value = UnityEngine.Mathf.Max(ttc.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            ttd.value = UnityEngine.Mathf.Max(ttd.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tte.value = UnityEngine.Mathf.Max(tte.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasBloodRevenge = true;
                                        }
                                        break;

                                    case 139:
                                        {
                                            // tti, ttj and ttk are the base, the step per extra
                                            // count and the cap used by the seele evade step after
                                            // the pet pass. The flag is what enables that step.
                                            tti.value = UnityEngine.Mathf.Max(tti.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            ttj.value = UnityEngine.Mathf.Max(ttj.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            ttk.value = UnityEngine.Mathf.Max(ttk.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasSeeleManner = true;
                                        }
                                        break;

                                    case 140:
                                        {
                                            // ttl is a plain bool that this method only sets to
                                            // true.
                                            ttl = true;
                                        }
                                        break;

                                    case 141:
                                        {
                                            // ttm keeps the largest value.
                                            ttm.value = UnityEngine.Mathf.Max(ttm.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                        }
                                        break;

                                    case 142:
                                        {
                                            // ttn and tto keep their largest values; case 143 does
                                            // the same for ttq and ttr.
                                            ttn.value = UnityEngine.Mathf.Max(ttn.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tto.value = UnityEngine.Mathf.Max(tto.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 143:
                                        {
                                            ttq.value = UnityEngine.Mathf.Max(ttq.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            ttr.value = UnityEngine.Mathf.Max(ttr.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 144:
                                        {
                                            // Shares tnq and tnp with case 60 and adds tts. Its
                                            // flag takes precedence over the plain sneak flag when
                                            // the SneakPossiveSkill is built.
                                            tnq.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            tnp.value = UnityEngine.Mathf.Max(tnp.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tts.value = UnityEngine.Mathf.Max(tts.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                            hasSneakPlus = true;
                                        }
                                        break;

                                    case 145:
                                        {
                                            // ttt keeps the smallest value and ttu the largest.
                                            // The flag adds a MusicEffectBuff at the end.
                                            ttt.value = UnityEngine.Mathf.Min(ttt.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            ttu.value = UnityEngine.Mathf.Max(ttu.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            hasMusicEffect = true;
                                        }
                                        break;

                                    case 146:
                                        {
                                            // tty is overwritten, not combined, so the last roll
                                            // read wins. Passive rolls are read after costume
                                            // rolls and therefore override them.
                                            tty.value = CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            ttz.value = UnityEngine.Mathf.Max(ttz.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 147:
                                        {
                                            // If either tua or tub ends above zero, they drive tuc
                                            // and add to trl after the pet pass.
                                            tua.value = UnityEngine.Mathf.Max(tua.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tub.value = UnityEngine.Mathf.Max(tub.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 148:
                                        {
                                            // The first value always adds to tjn. The second is
                                            // truncated to int and added to tud only when the
                                            // level manager's arpg() holds.
                                            tjn.value += CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0);
                                            if (MonoBasicLevel.levelManager.arpg())
                                            {
                                                tud.value += (int) CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1);
                                            }
                                        }
                                        break;

                                    case 149:
                                        {
                                            // tue keeps the largest value.
                                            tue.value = UnityEngine.Mathf.Max(tue.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                        }
                                        break;

                                    case 150:
                                        {
                                            // tuh, tui and tuj keep their largest values.
                                            tuh.value = UnityEngine.Mathf.Max(tuh.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tui.value = UnityEngine.Mathf.Max(tui.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tuj.value = UnityEngine.Mathf.Max(tuj.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 151:
                                        {
                                            // tuf keeps the smallest value and tug the largest.
                                            tuf.value = UnityEngine.Mathf.Min(tuf.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tug.value = UnityEngine.Mathf.Max(tug.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                        }
                                        break;

                                    case 152:
                                        {
                                            // tum and tun keep their largest values, tuo the
                                            // smallest.
                                            tum.value = UnityEngine.Mathf.Max(tum.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                            tun.value = UnityEngine.Mathf.Max(tun.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 1));
                                            tuo.value = UnityEngine.Mathf.Min(tuo.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 2));
                                        }
                                        break;

                                    case 153:
                                        {
                                            // tup keeps the smallest value.
                                            tup.value = UnityEngine.Mathf.Min(tup.value, CostumeGeneralLogicV2.yno(costumeId, costumeLevel, propId, propRoll, 0));
                                        }
                                        break;

                                }
                                // Reached only after a matched case. The increment and continue
                                // skip the throw below.
                                propIndex++;
                                continue;
                            }
                        }
                        // Thrown for a null name or a name missing from uaj. Fields already
                        // changed by earlier properties and slots are not rolled back.
                        throw new MoleExceptions.InvalidStateException("Unknown propName:" + propName);
                    }
                }
            }
            // Passive pass: same scheme as the costume pass, but it uses PossiveGeneralLogicV2
            // tables and aadm in place of yno. It writes into the same fields, so passive and
            // costume values pool.
            slot = 0;
            for ( ; slot < passiveIds.Length; slot++)
            {
                // An id of 0 or below marks an empty passive slot, and its level and rolls are not
                // read.
                if (passiveIds[slot] > 0)
                {
                    propIndex = 0;
                    // aade gives the property count for the passive id and aadf the property ids.
                    // Here the for loop itself advances propIndex.
                    for ( ; propIndex < PossiveGeneralLogicV2.aade[passiveIds[slot]]; propIndex++)
                    {
                        passiveId = passiveIds[slot];
                        passiveLevel = passiveLevels[slot];
                        propId = PossiveGeneralLogicV2.aadf[passiveIds[slot]][propIndex];
                        propName = EquipmentGeneralLogicData.GetAttributeName(propId);
                        propRoll = passiveRolls[slot, propIndex];
                        propKey = propName;
                        if (propKey != null)
                        {
                            // Passive lookups use their own cached table, uak, built the same way
                            // as uaj. Adding a property means adding it to both tables and to both
                            // switches.
                            if ((object)uak == null)
                            {
                                table = new System.Collections.Generic.Dictionary<string, int>(154);
                                table.Add("pistol_attack_increase", 0);
                                table.Add("shotgun_attack_increase", 1);
                                table.Add("near_attack_increase", 2);
                                table.Add("autogun_attack_increase", 3);
                                table.Add("sniper_attack_increase", 4);
                                table.Add("rpg_attack_increase", 5);
                                table.Add("thrower_attack_increase", 6);
                                table.Add("place_attack_increase", 7);
                                table.Add("all_attack_increase", 8);
                                table.Add("elite_attack_increase", 9);
                                table.Add("spd_increase", 10);
                                table.Add("spd_reduce", 11);
                                table.Add("ammo_increase", 12);
                                table.Add("ammo_reduce", 13);
                                table.Add("hp_increase", 14);
                                table.Add("all_damage_reduce", 15);
                                table.Add("all_damage_increase", 16);
                                table.Add("melee_damage_reduce", 17);
                                table.Add("ranged_damage_reduce", 18);
                                table.Add("control_time_reduce", 19);
                                table.Add("supply_increase", 20);
                                table.Add("hatred_increase", 21);
                                table.Add("evade", 22);
                                table.Add("gold_increase", 23);
                                table.Add("hp_regen", 24);
                                table.Add("behit_hp_regen", 25);
                                table.Add("pick_range_increase", 26);
                                table.Add("general_leech", 27);
                                table.Add("melee_leech", 28);
                                table.Add("ice_mastery", 29);
                                table.Add("fire_mastery", 30);
                                table.Add("untouchable", 31);
                                table.Add("ice_shield", 32);
                                table.Add("behit_summon", 33);
                                table.Add("kill_fury", 34);
                                table.Add("lowhp_fury", 35);
                                table.Add("immobilize_mastery", 36);
                                table.Add("immobilize_mastery2", 37);
                                table.Add("summon_mastery", 38);
                                table.Add("fire_aura", 39);
                                table.Add("ice_halo", 40);
                                table.Add("frostbite", 41);
                                table.Add("evil_kings_eye", 42);
                                table.Add("knockback_increase", 43);
                                table.Add("critical_chance_increase", 44);
                                table.Add("critical_damage_increase", 45);
                                table.Add("critical_damage_down", 46);
                                table.Add("hp_to_ammo", 47);
                                table.Add("near_attack_speed", 48);
                                table.Add("xianxuejifeng", 49);
                                table.Add("zhanweisangshi", 50);
                                table.Add("renyiyadao", 51);
                                table.Add("xuanfengzhanjian", 52);
                                table.Add("bansizhanduo", 53);
                                table.Add("shengmingzhanwei", 54);
                                table.Add("blackhole_energy_increase", 55);
                                table.Add("blackhole_damage_increase", 56);
                                table.Add("blackhole_stack", 57);
                                table.Add("damage_protect", 58);
                                table.Add("lightning_shield", 59);
                                table.Add("sneak", 60);
                                table.Add("accurate", 61);
                                table.Add("auto_missle", 62);
                                table.Add("qiangnu_up", 63);
                                table.Add("qishi_up", 64);
                                table.Add("gongbing_up", 65);
                                table.Add("knight_of_owner", 66);
                                table.Add("hit_chance_up", 67);
                                table.Add("hit_time_up", 68);
                                table.Add("hit_effect_up", 69);
                                table.Add("less_weight_more_atk", 70);
                                table.Add("less_enemy_less_dmg", 71);
                                table.Add("dragon_born", 72);
                                table.Add("ammo_regen_with_cd", 73);
                                table.Add("less_weight_more_critical", 74);
                                table.Add("less_weight_more_speed", 75);
                                table.Add("fire_blessing", 76);
                                table.Add("fire_explosion", 77);
                                table.Add("ice_blessing", 78);
                                table.Add("ice_explosion", 79);
                                table.Add("lightning_block", 80);
                                table.Add("ranged_block", 81);
                                table.Add("killer_revive", 82);
                                table.Add("live_music", 83);
                                table.Add("lightning_block_mei", 84);
                                table.Add("ranged_block_bronya", 85);
                                table.Add("killer_revive_kiana", 86);
                                table.Add("kill_regen", 87);
                                table.Add("less_hp_more_defence_black_fire_enhance", 88);
                                table.Add("hp_increase_black_fire_enhance", 89);
                                table.Add("sniper_critical_attack_increase", 90);
                                table.Add("more_hp_stronger_sniper", 91);
                                table.Add("less_hp_faster_autogun_shot", 92);
                                table.Add("immunity_1", 93);
                                table.Add("autogun_critical_range_damage", 94);
                                table.Add("black_fire_explode", 95);
                                table.Add("christmas_snow", 96);
                                table.Add("halloween_pumpkin", 97);
                                table.Add("newyear_sheep", 98);
                                table.Add("cane_astrict", 99);
                                table.Add("damage_reflex", 100);
                                table.Add("near_block", 101);
                                table.Add("block_counter", 102);
                                table.Add("turret_master", 103);
                                table.Add("rpg_master", 104);
                                table.Add("rpg_blastwave", 105);
                                table.Add("all_attack_reduce", 106);
                                table.Add("majestic", 107);
                                table.Add("lure", 108);
                                table.Add("lure_sniper", 109);
                                table.Add("dawn_nova", 110);
                                table.Add("magnetic_attraction", 111);
                                table.Add("berserker", 112);
                                table.Add("lucky_shoujo", 113);
                                table.Add("heavy_break", 114);
                                table.Add("kokoro_field", 115);
                                table.Add("the_weak_willed", 116);
                                table.Add("overcome_the_world", 117);
                                table.Add("zettai_king", 118);
                                table.Add("zetubou_shoujo", 119);
                                table.Add("second_eternal_engine", 120);
                                table.Add("zero_one", 121);
                                table.Add("limiter_removal", 122);
                                table.Add("hp_ratio_regen", 123);
                                table.Add("mad_sacrifice", 124);
                                table.Add("heart_crash", 125);
                                table.Add("ice_shield_break", 126);
                                table.Add("cherry_burnning_night", 127);
                                table.Add("royal_sacrifice", 128);
                                table.Add("weird_killer", 129);
                                table.Add("data_analyse", 130);
                                table.Add("enhace_sakura", 131);
                                table.Add("ice_cheat", 132);
                                table.Add("immobilize_explode", 133);
                                table.Add("superconductor", 134);
                                table.Add("sakura_effect", 135);
                                table.Add("cross_effect", 136);
                                table.Add("light_tree", 137);
                                table.Add("blood_revenge", 138);
                                table.Add("seele_manner", 139);
                                table.Add("seele_heart", 140);
                                table.Add("light_hug", 141);
                                table.Add("dualwielding_shot", 142);
                                table.Add("die_cut", 143);
                                table.Add("sneak_plus", 144);
                                table.Add("nh_nd", 145);
                                table.Add("three_explode", 146);
                                table.Add("ns_nd", 147);
                                table.Add("muder_rush", 148);
                                table.Add("uta_maho", 149);
                                table.Add("doll_recover", 150);
                                table.Add("doll_skin", 151);
                                table.Add("illusion", 152);
                                table.Add("soul_eater", 153);
                                uak = table;
                            }
                            if (uak.TryGetValue(propKey, out propCase))
                            {
                                // Every passive case ends with continue, which moves to the next
                                // property. A case that ended with break instead would leave the
                                // switch and reach the throw, so new cases here must also
                                // continue.
                                switch (propCase)
                                {
                                    case 0:
                                        {
                                            // Passive values stack onto fields the costume pass
                                            // has already raised. A costume roll of 0.1 and a
                                            // passive roll of 0.05 leave tjc 0.15 higher than on
                                            // entry.
                                            tjc.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 1:
                                        {
                                            tjd.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 2:
                                        {
                                            tje.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 3:
                                        {
                                            tjf.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 4:
                                        {
                                            tjg.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 5:
                                        {
                                            tjh.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 6:
                                        {
                                            tji.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 7:
                                        {
                                            tjj.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 8:
                                        {
                                            tjk.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 9:
                                        {
                                            tjl.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 10:
                                        {
                                            tjn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 11:
                                        {
                                            tjo.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 12:
                                        {
                                            tjp.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 13:
                                        {
                                            tjp.value -= PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 14:
                                        {
                                            tjq.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 15:
                                        {
                                            allDamageFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 16:
                                        {
                                            tjs.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 17:
                                        {
                                            meleeDamageFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 18:
                                        {
                                            rangedDamageFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 19:
                                        {
                                            controlTimeFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 20:
                                        {
                                            tkc.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 21:
                                        {
                                            // Unlike the costume pass, passive rolls of this
                                            // property add to tkd.
                                            tkd.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 22:
                                        {
                                            evadeFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 23:
                                        {
                                            tkf.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 24:
                                        {
                                            tkg.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 25:
                                        {
                                            tkh.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tkh.value);
                                            tki.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            tkj.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tkj.value);
                                            continue;
                                        }

                                    case 26:
                                        {
                                            // As in the costume pass, each roll is truncated
                                            // before it is added to tkl.
                                            tkl.value += (int) PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 27:
                                        {
                                            tkn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 28:
                                        {
                                            tko.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 29:
                                        {
                                            tkp.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 30:
                                        {
                                            tkr.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 31:
                                        {
                                            tks.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tks.value);
                                            tkt.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            tku.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tku.value);
                                            hasUntouchable = true;
                                            continue;
                                        }

                                    case 32:
                                        {
                                            tkv.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tkv.value);
                                            tkw.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tkw.value);
                                            continue;
                                        }

                                    case 33:
                                        {
                                            tkx.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tkx.value);
                                            tky.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tky.value);
                                            tkz.value = (int) UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), (float) tkz.value);
                                            continue;
                                        }

                                    case 34:
                                        {
                                            tlb.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tlc.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            // The same hasKillFury flag is set from either pass,
                                            // so one FuryPossiveSkill receives the combined
                                            // costume and passive totals.
                                            hasKillFury = true;
                                            continue;
                                        }

                                    case 35:
                                        {
                                            tld.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tle.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            tlf.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tlf.value);
                                            hasLowHpFury = true;
                                            continue;
                                        }

                                    case 36:
                                        {
                                            tlg.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tlg.value);
                                            tlh.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 37:
                                        {
                                            tli.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 38:
                                        {
                                            tlj.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tlk.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 39:
                                        {
                                            tln.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tlo.value = UnityEngine.Mathf.Max(tlo.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            hasFireAura = true;
                                            continue;
                                        }

                                    case 40:
                                        {
                                            tlq.value = (int) UnityEngine.Mathf.Max((float) tlq.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tlp.value = UnityEngine.Mathf.Min(tlp.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tlr.value = UnityEngine.Mathf.Max(tlr.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasIceHalo = true;
                                            continue;
                                        }

                                    case 41:
                                        {
                                            tls.value = UnityEngine.Mathf.Max(tls.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tlt.value = UnityEngine.Mathf.Max(tlt.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 42:
                                        {
                                            // Same level gate as for costumes. Where
                                            // GetNeedsAllMonstersPanicAfterAat() does not hold,
                                            // the roll is dropped and no EvilKingEyeBuff comes
                                            // from it.
                                            if (LevelGeneralLogicV2.GetNeedsAllMonstersPanicAfterAat())
                                            {
                                                tlu.value = UnityEngine.Mathf.Min(tlu.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                                hasEvilKingsEye = true;
                                            }
                                            continue;
                                        }

                                    case 43:
                                        {
                                            tlv.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 44:
                                        {
                                            tlw.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 45:
                                        {
                                            tly.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 46:
                                        {
                                            tly.value -= PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 47:
                                        {
                                            tlz.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 48:
                                        {
                                            tma.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 49:
                                        {
                                            tmb.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tma.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            tjn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2);
                                            continue;
                                        }

                                    case 50:
                                        {
                                            tmd.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tmd.value);
                                            tme.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 51:
                                        {
                                            // Passive boost rolls multiply the same
                                            // rangedDamageBoost as costume rolls: 1.1 from a
                                            // costume and 1.2 from a passive give 1.32.
                                            rangedDamageBoost *= 1f + PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tjn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 52:
                                        {
                                            tmg.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tmg.value);
                                            tmh.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tmh.value);
                                            tmi.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2);
                                            hasSwordSwirl = true;
                                            continue;
                                        }

                                    case 53:
                                        {
                                            // Same level gate as case 53 in the costume pass;
                                            // outside such levels the roll is ignored.
                                            if (LevelGeneralLogicV2.GetNeedsMonsterStealthOnVisit())
                                            {
                                                tmk.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tmk.value);
                                            }
                                            continue;
                                        }

                                    case 54:
                                        {
                                            tkh.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tkh.value);
                                            tki.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            tkj.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tkj.value);
                                            continue;
                                        }

                                    case 55:
                                        {
                                            tml.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tmm.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 56:
                                        {
                                            tmn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 57:
                                        {
                                            tmo.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tmp.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tmp.value);
                                            hasBlackHoleStack = true;
                                            continue;
                                        }

                                    case 58:
                                        {
                                            tmr.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tmr.value);
                                            tms.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tms.value);
                                            continue;
                                        }

                                    case 59:
                                        {
                                            tnl.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tnm.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tnm.value);
                                            tnn.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tnn.value);
                                            hasLightningShield = true;
                                            continue;
                                        }

                                    case 60:
                                        {
                                            tno.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tno.value);
                                            tnp.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tnp.value);
                                            tnq.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2);
                                            hasSneak = true;
                                            continue;
                                        }

                                    case 61:
                                        {
                                            accurateFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            accurateSecondFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 62:
                                        {
                                            // Passive rolls append to the same tnt and tnu lists,
                                            // so costume and passive auto-missile rolls together
                                            // count toward the three-wingman cap.
                                            tnt.Add(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tnu.Add(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            hasAutoMissile = true;
                                            continue;
                                        }

                                    case 63:
                                        {
                                            tjc.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tjf.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tjg.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 64:
                                        {
                                            tjd.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tje.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 65:
                                        {
                                            tjh.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tji.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tjj.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 66:
                                        {
                                            tjm.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 67:
                                        {
                                            tvr.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 68:
                                        {
                                            tvs.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 69:
                                        {
                                            tvt.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 70:
                                        {
                                            tnv.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tnv.value);
                                            tnw.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 71:
                                        {
                                            tnx.value = (int) UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), (float) tnx.value);
                                            enemyCountDamageFactor *= 1f - PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            tnz.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2);
                                            hasLessEnemyLessDamage = true;
                                            continue;
                                        }

                                    case 72:
                                        {
                                            toc.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), toc.value);
                                            hasDragonBorn = true;
                                            continue;
                                        }

                                    case 73:
                                        {
                                            toa.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), toa.value);
                                            tob.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 74:
                                        {
                                            tod.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tod.value);
                                            toe.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 75:
                                        {
                                            tof.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tof.value);
                                            tog.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            toh.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2);
                                            continue;
                                        }

                                    case 76:
                                        {
                                            tmw.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            hasFireBlessing = true;
                                            continue;
                                        }

                                    case 77:
                                        {
                                            tmx.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tmx.value);
                                            tmy.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            tmz.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tmz.value);
                                            continue;
                                        }

                                    case 78:
                                        {
                                            tmu.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            hasIceBlessing = true;
                                            continue;
                                        }

                                    case 79:
                                        {
                                            tmv.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 80:
                                        {
                                            tna.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tna.value);
                                            tnb.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tnb.value);
                                            continue;
                                        }

                                    case 81:
                                        {
                                            tnc.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tnc.value);
                                            tnd.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tnd.value);
                                            continue;
                                        }

                                    case 82:
                                        {
                                            tne.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tne.value);
                                            tnf.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tnf.value);
                                            continue;
                                        }

                                    case 83:
                                        {
                                            tng.value = 1;
                                            hasLiveMusic = true;
                                            continue;
                                        }

                                    case 84:
                                        {
                                            // Same aaev gate as in the costume pass; a rejected
                                            // property name leaves tvf unchanged.
                                            if (RoleSkillSetGeneralLogicV2.aaev(tzh, propName))
                                            {
                                                tvf.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tvf.value);
                                            }
                                            continue;
                                        }

                                    case 85:
                                        {
                                            if (RoleSkillSetGeneralLogicV2.aaev(tzh, propName))
                                            {
                                                tvg.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tvg.value);
                                            }
                                            continue;
                                        }

                                    case 86:
                                        {
                                            if (RoleSkillSetGeneralLogicV2.aaev(tzh, propName))
                                            {
                                                tvh.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tvh.value);
                                                tvi.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tvi.value);
                                            }
                                            continue;
                                        }

                                    case 87:
                                        {
                                            toi.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), toi.value);
                                            toj.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), toj.value);
                                            continue;
                                        }

                                    case 88:
                                        {
                                            tok.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tok.value);
                                            tol.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tol.value);
                                            tom.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tom.value);
                                            continue;
                                        }

                                    case 89:
                                        {
                                            tjq.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            ton.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), ton.value);
                                            continue;
                                        }

                                    case 90:
                                        {
                                            too.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 91:
                                        {
                                            top.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), top.value);
                                            toq.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), toq.value);
                                            tor.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tor.value);
                                            hasMoreHpStrongerSniper = true;
                                            continue;
                                        }

                                    case 92:
                                        {
                                            tos.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tos.value);
                                            tot.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tot.value);
                                            hasLessHpFasterAutogun = true;
                                            continue;
                                        }

                                    case 93:
                                        {
                                            tjn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tou.value = 1;
                                            continue;
                                        }

                                    case 94:
                                        {
                                            tov.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tov.value);
                                            tow.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tow.value);
                                            continue;
                                        }

                                    case 95:
                                        {
                                            // Same truncated Min into the int tox as in the
                                            // costume pass.
                                            tox.value = (int) UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), (float) tox.value);
                                            toy.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), toy.value);
                                            toz.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), toz.value);
                                            continue;
                                        }

                                    case 96:
                                        {
                                            tnh.value = 1;
                                            hasChristmasSnow = true;
                                            continue;
                                        }

                                    case 97:
                                        {
                                            tni.value = 1;
                                            hasHalloweenPumpkin = true;
                                            continue;
                                        }

                                    case 98:
                                        {
                                            tnj.value = 1;
                                            hasNewYearSheep = true;
                                            continue;
                                        }

                                    case 99:
                                        {
                                            tpa.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tpa.value);
                                            tpb.value = UnityEngine.Mathf.Min(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tpb.value);
                                            continue;
                                        }

                                    case 100:
                                        {
                                            tpc.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tpc.value);
                                            tpd.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tpd.value);
                                            tpe.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tpe.value);
                                            continue;
                                        }

                                    case 101:
                                        {
                                            tpg = true;
                                            continue;
                                        }

                                    case 102:
                                        {
                                            tph.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tph.value);
                                            tpi.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tpi.value);
                                            tpj.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tpj.value);
                                            continue;
                                        }

                                    case 103:
                                        {
                                            tpm.value = (int) UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), (float) tpm.value);
                                            tpn.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tpn.value);
                                            tpo.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2), tpo.value);
                                            continue;
                                        }

                                    case 104:
                                        {
                                            tpp.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tpp.value);
                                            tpq.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tpq.value);
                                            continue;
                                        }

                                    case 105:
                                        {
                                            tpr.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0), tpr.value);
                                            tps.value = UnityEngine.Mathf.Max(PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1), tps.value);
                                            continue;
                                        }

                                    case 106:
                                        {
                                            tpt.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 107:
                                        {
                                            tpu.value = UnityEngine.Mathf.Min(tpu.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tpv.value = UnityEngine.Mathf.Max(tpv.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tpw.value = UnityEngine.Mathf.Max(tpw.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasMajestic = true;
                                            continue;
                                        }

                                    case 108:
                                        {
                                            tpx.value = UnityEngine.Mathf.Min(tpx.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tpy.value = UnityEngine.Mathf.Max(tpy.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tpz.value = UnityEngine.Mathf.Max(tpz.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasLure = true;
                                            continue;
                                        }

                                    case 109:
                                        {
                                            tqa.value = UnityEngine.Mathf.Min(tqa.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tqb.value = UnityEngine.Mathf.Max(tqb.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tqc.value = UnityEngine.Mathf.Max(tqc.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasLureSniper = true;
                                            continue;
                                        }

                                    case 110:
                                        {
                                            tqd.value = UnityEngine.Mathf.Max(tqd.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tqe.value = UnityEngine.Mathf.Max(tqe.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tqf.value = UnityEngine.Mathf.Min(tqf.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasDawnNova = true;
                                            continue;
                                        }

                                    case 111:
                                        {
                                            tqi.value = UnityEngine.Mathf.Max(tqi.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tqj.value = UnityEngine.Mathf.Max(tqj.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            hasMagneticAttraction = true;
                                            continue;
                                        }

                                    case 112:
                                        {
                                            tqk.value = UnityEngine.Mathf.Max(tqk.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tql.value = UnityEngine.Mathf.Max(tql.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tqm.value = UnityEngine.Mathf.Min(tqm.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 113:
                                        {
                                            tqo.value = UnityEngine.Mathf.Max(tqo.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tqp.value = UnityEngine.Mathf.Max(tqp.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tqq.value = UnityEngine.Mathf.Min(tqq.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 114:
                                        {
                                            tqs.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 115:
                                        {
                                            tqw.value = UnityEngine.Mathf.Min(tqw.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tqy.value = UnityEngine.Mathf.Max(tqy.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tqx.value = UnityEngine.Mathf.Max(tqx.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasKokoroField = true;
                                            continue;
                                        }

                                    case 116:
                                        {
                                            tqt.value = UnityEngine.Mathf.Max(tqt.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            continue;
                                        }

                                    case 117:
                                        {
                                            tqu.value = UnityEngine.Mathf.Max(tqu.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tqv.value = UnityEngine.Mathf.Max(tqv.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 118:
                                        {
                                            trb.value = UnityEngine.Mathf.Min(trb.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            trc.value = UnityEngine.Mathf.Max(trc.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            trd.value = UnityEngine.Mathf.Max(trd.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasZettaiKing = true;
                                            continue;
                                        }

                                    case 119:
                                        {
                                            tre.value = UnityEngine.Mathf.Max(tre.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            trf.value = UnityEngine.Mathf.Max(trf.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 120:
                                        {
                                            trg.value = UnityEngine.Mathf.Min(trg.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            trh.value = UnityEngine.Mathf.Max(trh.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tri.value = UnityEngine.Mathf.Min(tri.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasSecondEternalEngine = true;
                                            continue;
                                        }

                                    case 121:
                                        {
                                            tnk.value = 1;
                                            hasZeroOne = true;
                                            continue;
                                        }

                                    case 122:
                                        {
                                            // Passive rolls raise the same trj counter by one
                                            // each.
                                            trj.value += 1;
                                            trk.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            continue;
                                        }

                                    case 123:
                                        {
                                            trm.value = UnityEngine.Mathf.Min(trm.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            trn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            continue;
                                        }

                                    case 124:
                                        {
                                            tro.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            trp.value = UnityEngine.Mathf.Min(trp.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            trq.value = UnityEngine.Mathf.Max(trq.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 125:
                                        {
                                            trs.value = UnityEngine.Mathf.Max(trs.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            trt.value = UnityEngine.Mathf.Max(trt.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tru.value = UnityEngine.Mathf.Max(tru.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 126:
                                        {
                                            trv.value = UnityEngine.Mathf.Min(trv.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            trw.value = UnityEngine.Mathf.Max(trw.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            trx.value = UnityEngine.Mathf.Max(trx.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 127:
                                        {
                                            tsa.value = UnityEngine.Mathf.Min(tsa.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tsb.value = UnityEngine.Mathf.Max(tsb.value, (int) PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tsc.value = UnityEngine.Mathf.Max(tsc.value, (int) PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 128:
                                        {
                                            tse.value = UnityEngine.Mathf.Max(tse.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tsf.value = UnityEngine.Mathf.Max(tsf.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tsg.value = UnityEngine.Mathf.Max(tsg.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 129:
                                        {
                                            tsh.value = UnityEngine.Mathf.Max(tsh.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            continue;
                                        }

                                    case 130:
                                        {
                                            tsi.value = UnityEngine.Mathf.Max(tsi.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tsj.value = UnityEngine.Mathf.Max(tsj.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 131:
                                        {
                                            tsk.value = UnityEngine.Mathf.Max(tsk.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            continue;
                                        }

                                    case 132:
                                        {
                                            tsl.value = UnityEngine.Mathf.Max(tsl.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            continue;
                                        }

                                    case 133:
                                        {
                                            tsm.value = UnityEngine.Mathf.Max(tsm.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tsn.value = UnityEngine.Mathf.Max(tsn.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tso.value = UnityEngine.Mathf.Min(tso.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 134:
                                        {
                                            tsq.value = UnityEngine.Mathf.Max(tsq.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tsr.value = UnityEngine.Mathf.Max(tsr.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 135:
                                        {
                                            tsx.value = 1;
                                            hasSakuraEffect = true;
                                            continue;
                                        }

                                    case 136:
                                        {
                                            tsy.value = 1;
                                            hasCrossEffect = true;
                                            continue;
                                        }

                                    case 137:
                                        {
                                            tsz.value = UnityEngine.Mathf.Min(tsz.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tta.value = UnityEngine.Mathf.Max(tta.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 138:
                                        {
                                            ttc.value = UnityEngine.Mathf.Max(ttc.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            ttd.value = UnityEngine.Mathf.Max(ttd.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tte.value = UnityEngine.Mathf.Max(tte.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasBloodRevenge = true;
                                            continue;
                                        }

                                    case 139:
                                        {
                                            tti.value = UnityEngine.Mathf.Max(tti.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            ttj.value = UnityEngine.Mathf.Max(ttj.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            ttk.value = UnityEngine.Mathf.Max(ttk.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasSeeleManner = true;
                                            continue;
                                        }

                                    case 140:
                                        {
                                            ttl = true;
                                            continue;
                                        }

                                    case 141:
                                        {
                                            ttm.value = UnityEngine.Mathf.Max(ttm.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            continue;
                                        }

                                    case 142:
                                        {
                                            ttn.value = UnityEngine.Mathf.Max(ttn.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tto.value = UnityEngine.Mathf.Max(tto.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 143:
                                        {
                                            ttq.value = UnityEngine.Mathf.Max(ttq.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            ttr.value = UnityEngine.Mathf.Max(ttr.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 144:
                                        {
                                            tnq.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            tnp.value = UnityEngine.Mathf.Max(tnp.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tts.value = UnityEngine.Mathf.Max(tts.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            hasSneakPlus = true;
                                            continue;
                                        }

                                    case 145:
                                        {
                                            ttt.value = UnityEngine.Mathf.Min(ttt.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            ttu.value = UnityEngine.Mathf.Max(ttu.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            hasMusicEffect = true;
                                            continue;
                                        }

                                    case 146:
                                        {
                                            // Because this assigns directly, a passive roll
                                            // replaces any costume value of tty.
                                            tty.value = PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            ttz.value = UnityEngine.Mathf.Max(ttz.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 147:
                                        {
                                            tua.value = UnityEngine.Mathf.Max(tua.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tub.value = UnityEngine.Mathf.Max(tub.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 148:
                                        {
                                            tjn.value += PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0);
                                            // Same arpg() gate for tud as in the costume pass.
                                            if (MonoBasicLevel.levelManager.arpg())
                                            {
                                                tud.value += (int) PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1);
                                            }
                                            continue;
                                        }

                                    case 149:
                                        {
                                            tue.value = UnityEngine.Mathf.Max(tue.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            continue;
                                        }

                                    case 150:
                                        {
                                            tuh.value = UnityEngine.Mathf.Max(tuh.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tui.value = UnityEngine.Mathf.Max(tui.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tuj.value = UnityEngine.Mathf.Max(tuj.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 151:
                                        {
                                            tuf.value = UnityEngine.Mathf.Min(tuf.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tug.value = UnityEngine.Mathf.Max(tug.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            continue;
                                        }

                                    case 152:
                                        {
                                            tum.value = UnityEngine.Mathf.Max(tum.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            tun.value = UnityEngine.Mathf.Max(tun.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 1));
                                            tuo.value = UnityEngine.Mathf.Min(tuo.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 2));
                                            continue;
                                        }

                                    case 153:
                                        {
                                            tup.value = UnityEngine.Mathf.Min(tup.value, PossiveGeneralLogicV2.aadm(passiveId, passiveLevel, propId, propRoll, 0));
                                            continue;
                                        }

                                }
                            }
                        }
                        // Thrown for a null name or a name missing from uak. Changes made by the
                        // costume pass and earlier passive properties stay in place.
                        throw new MoleExceptions.InvalidStateException("Unknown propName:" + propName);
                    }
                }
            }
            // The pet comes from PetGeneralLogic.aqol() when tjb is false and from the level's
            // GetPetMeta() when tjb is true. Either may be null, in which case the whole pet pass
            // is skipped.
            pet = !tjb ? PetGeneralLogic.aqol() : LevelGeneralLogicV2.GetPetMeta();
            // A result of 500 from the level manager's arot() also skips the whole pet pass.
            if (pet != null && MonoBasicLevel.levelManager.arot() != 500)
            {
                slot = 0;
                // zzu() bounds the slots checked, and each slot's skill is read on its own.
                for ( ; slot < PetGeneralLogic.zzu(); slot++)
                {
                    petSkillType = pet.GetSkillType(slot);
                    // Only skills of type 5 count, and only once the pet's GetLevel() has reached the
                    // threshold ysd(slot) for that slot.
                    if (petSkillType == 5 && pet.GetLevel() >= pet.ysd(slot))
                    {
                        // The skill name comes from the pet for this slot. Null names and names
                        // missing from ual are skipped silently, unlike in the equipment passes,
                        // which throw.
                        propName = pet.__ne77b9a9ae9e30b0dbdb6f510(slot);
                        propKey = propName;
                        if (propKey != null)
                        {
                            // Pet lookups use a third cached table, ual, holding twelve names with
                            // their own case numbers.
                            if ((object)ual == null)
                            {
                                table = new System.Collections.Generic.Dictionary<string, int>(12);
                                table.Add("p_money_up_p", 0);
                                table.Add("p_speed_up_p", 1);
                                table.Add("p_critical_up_p", 2);
                                table.Add("p_light_damage_up_p", 3);
                                table.Add("p_chance_block_p", 4);
                                table.Add("p_crow_exchange_p", 5);
                                table.Add("p_second_kill_p", 6);
                                table.Add("p_luna_avoid_p", 7);
                                table.Add("p_nuan_travel_p", 8);
                                table.Add("p_sakura_blood_p", 9);
                                table.Add("p_eternal_burning_p", 10);
                                table.Add("p_light_bite_p", 11);
                                ual = table;
                            }
                            if (ual.TryGetValue(propKey, out propCase))
                            {
                                // Pet values are assigned with =, not combined, so when two slots
                                // write the same field, the later slot wins. ysd(slot, n) supplies
                                // the nth value of the slot's skill.
                                switch (propCase)
                                {
                                    case 0:
                                        {
                                            // tur is set outright, replacing whatever it held.
                                            tur.value = pet.ysd(slot, 0);
                                        }
                                        break;

                                    case 1:
                                        {
                                            // tus is also written by case 8, so whichever of those
                                            // skills sits in the later slot decides tus.
                                            tus.value = pet.ysd(slot, 0);
                                        }
                                        break;

                                    case 2:
                                        {
                                            // Two values are set outright, tut and tuu.
                                            tut.value = pet.ysd(slot, 0);
                                            tuu.value = pet.ysd(slot, 1);
                                        }
                                        break;

                                    case 3:
                                        {
                                            // tuv is set outright.
                                            tuv.value = pet.ysd(slot, 0);
                                        }
                                        break;

                                    case 4:
                                        {
                                            // tuw and tux are set outright.
                                            tuw.value = pet.ysd(slot, 0);
                                            tux.value = pet.ysd(slot, 1);
                                        }
                                        break;

                                    case 5:
                                        {
                                            // tuy and tuz are set outright.
                                            tuy.value = pet.ysd(slot, 0);
                                            tuz.value = pet.ysd(slot, 1);
                                        }
                                        break;

                                    case 6:
                                        {
                                            // tva is set outright.
                                            tva.value = pet.ysd(slot, 0);
                                        }
                                        break;

                                    case 7:
                                        {
                                            // The only pet skill that combines. It multiplies
                                            // evadeFactor, stacking with costume and passive evade
                                            // before tke is written: a value of 0.1 on a factor of
                                            // 0.8 gives 0.72 and tke 0.28.
                                            evadeFactor *= 1f - pet.ysd(slot, 0);
                                        }
                                        break;

                                    case 8:
                                        {
                                            // Applies only while GetNumByType(ysl) / GetRemainNum() is at or below
                                            // the pet-derived threshold. For example, 3 / 10 = 0.3
                                            // against a threshold of 0.5 applies the value; 6 / 10
                                            // = 0.6 does not.
                                            if ((float) EquipmentGeneralLogic.GetNumByType(EquipmentGeneralLogic.ysl) / (float) EquipmentGeneralLogic.GetRemainNum() <= pet.__nef6cbd2161eaea7943ce8693(slot, 0, pet.GetLevel(), pet.__n1f18d650d205d71d934c3646(slot)))
                                            {
                                                // Written only when the ratio test passes. If
                                                // GetRemainNum() returns 0, the float division gives
                                                // infinity or NaN, the comparison is false, and tus
                                                // stays as it was.
                                                tus.value = pet.ysd(slot, 1);
                                            }
                                        }
                                        break;

                                    case 9:
                                        {
                                            // The int overload uap(12) is evaluated here. The
                                            // skill value is stored in tvb only when that result
                                            // is at least 4.
                                            equippedCount = uap(12);
                                            if (equippedCount >= 4)
                                            {
                                                tvb.value = pet.ysd(slot, 0);
                                            }
                                        }
                                        break;

                                    case 10:
                                        {
                                            // tvc and tvd are set outright.
                                            tvc.value = pet.ysd(slot, 0);
                                            tvd.value = pet.ysd(slot, 1);
                                        }
                                        break;

                                    case 11:
                                        {
                                            // tve is set outright.
                                            tve.value = pet.ysd(slot, 0);
                                        }
                                        break;

                                }
                            }
                        }
                    }
                }
            }
            // Converts each accumulated factor into its final fraction. This must follow all three
            // passes. Evade is the exception: the seele step can still change evadeFactor, so tke
            // is written further down.
            tjr.value = 1f - allDamageFactor;
            tjt.value = 1f - meleeDamageFactor;
            // Ranged reduction and boost are merged before conversion. A factor of 0.9 and a boost
            // of 1.2 give 1 - 1.08 = -0.08, so tju goes below zero when the boost outweighs the
            // reductions.
            tju.value = 1f - rangedDamageFactor * rangedDamageBoost;
            tjv.value = 1f - controlTimeFactor;
            tnr.value = 1f - accurateFactor;
            tns.value = 1f - accurateSecondFactor;
            tny.value = 1f - enemyCountDamageFactor;
            // These six fields are refreshed from PlayerData for the level manager's arpf() value
            // on every call, independent of costumes, passives and pet.
            tjw.value = PlayerData.imh(MonoBasicLevel.levelManager.arpf());
            tjx.value = PlayerData.imi(MonoBasicLevel.levelManager.arpf());
            tjy.value = PlayerData.imj(MonoBasicLevel.levelManager.arpf());
            tjz.value = PlayerData.imk(MonoBasicLevel.levelManager.arpf());
            tka.value = PlayerData.imm(MonoBasicLevel.levelManager.arpf());
            tkb.value = PlayerData.iml(MonoBasicLevel.levelManager.arpf());
            // If case 147 rolled anything, tuc becomes tua times the sum of tjn and tog, which by
            // now include every source: tua 0.1, tjn 0.3 and tog 0.2 give tuc 0.05. trl then gains
            // tub.
            if (tua.value > 0f || tub.value > 0f)
            {
                tuc.value = tua.value * (tjn.value + tog.value);
                trl.value += tub.value;
            }
            // The seele evade step runs only when a seele property was seen and uap(20) returns at
            // least 2.
            if (hasSeeleManner)
            {
                if (uap(20) >= 2)
                {
                    seeleCount = uap(20);
                    // Evade grows by ttj for each count above 2 and is capped at ttk. With tti
                    // 0.1, ttj 0.05 and a count of 4 it comes to 0.2; if ttk is 0.15 the cap
                    // brings it to 0.15, and evadeFactor is then multiplied by 0.85.
                    seeleEvade = tti.value + (seeleCount - 2) * ttj.value;
                    if (seeleEvade > ttk.value)
                    {
                        seeleEvade = ttk.value;
                    }
                    evadeFactor *= 1f - seeleEvade;
                }
            }
            // Written only now so that pet evade and seele evade are both included.
            tke.value = 1f - evadeFactor;
            // When the parameterless uap() holds, the paired bonuses kept apart during the passes
            // are folded in: tom into tol, ton into tjq, toz into toy and tsc into tsb.
            if (uap())
            {
                tol.value += tom.value;
                tjq.value += ton.value;
                toy.value += toz.value;
                tsb.value += tsc.value;
            }
            // Values from case 117 are kept only if uap(5) is high enough: at least 2 keeps tqu
            // and at least 4 keeps tqv. A result of 3 keeps tqu and clears tqv.
            if (tqu.value > 0f || tqv.value > 0f)
            {
                fieldCount = uap(5);
                if (fieldCount < 2)
                {
                    tqu.value = 0f;
                }
                if (fieldCount < 4)
                {
                    tqv.value = 0f;
                }
            }
            // From here on, the visual effects are created on every call, whatever was equipped.
            // Each prefab comes from AssetBundleManager, is parented to tie so it follows that
            // transform, and starts with emission off.
            twm = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/LeechPlayerParticle")) as UnityEngine.GameObject;
            twn = twm.particleEmitter;
            UnityEngine.ParticleEmitter leechEmitter = twn;
            // Setting both emission bounds to zero keeps the leech particles invisible until other
            // code raises them. two is set to 1 alongside.
            float emission = 0f;
            twn.maxEmission = emission;
            leechEmitter.minEmission = emission;
            two = 1f;
            twm.transform.parent = tie;
            twm.transform.localPosition = PlayerData.ime;
            // Render queue 3100 comes after Unity's Transparent queue of 3000, so these effects
            // draw after ordinary transparent geometry.
            twm.renderer.materials[0].renderQueue = 3100;
            // The glyph prefab holds three child emitters found by name. Transform.Find returns
            // null for a missing child, so a prefab without one of them makes the following member
            // access throw.
            glyph = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/BlessedGlyph")) as UnityEngine.GameObject;
            twp = ((UnityEngine.Component) glyph.transform.Find("LightbeamsUp")).gameObject.particleEmitter;
            twq = ((UnityEngine.Component) glyph.transform.Find("Shimmer")).gameObject.particleEmitter;
            twr = ((UnityEngine.Component) glyph.transform.Find("Uplights")).gameObject.particleEmitter;
            // All three glyph emitters start switched off. Only their references in twp, twq and
            // twr are kept, not the glyph object itself.
            twp.emit = false;
            ((UnityEngine.Component) twp).renderer.materials[0].renderQueue = 3100;
            twq.emit = false;
            ((UnityEngine.Component) twq).renderer.materials[0].renderQueue = 3100;
            twr.emit = false;
            ((UnityEngine.Component) twr).renderer.materials[0].renderQueue = 3100;
            glyph.transform.parent = tie;
            glyph.transform.localPosition = UnityEngine.Vector3.zero;
            // The black smoke effect sits 20 units above its parent with emission off, and twy
            // starts at 0.
            tww = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/BlackSmokeParticle")) as UnityEngine.GameObject;
            twx = tww.particleEmitter;
            twx.emit = false;
            twy = 0f;
            tww.transform.parent = tie;
            tww.transform.localPosition = new UnityEngine.Vector3(0f, 20f, 0f);
            ((UnityEngine.Component) tww.transform).renderer.materials[0].renderQueue = 3100;
            // The run particles sit 60 units above the parent, start without emitting, and txb is
            // reset to 0.
            twz = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/RunGoodParticle")) as UnityEngine.GameObject;
            txa = twz.particleEmitter;
            txa.emit = false;
            txb = 0f;
            ((UnityEngine.Component) txa).transform.parent = tie;
            ((UnityEngine.Component) txa).transform.localPosition = new UnityEngine.Vector3(0f, 60f, 0f);
            ((UnityEngine.Component) ((UnityEngine.Component) txa).transform).renderer.materials[0].renderQueue = 3100;
            // The attack-up particles also sit 60 units up and start without emitting.
            txc = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUp1Particle")) as UnityEngine.GameObject;
            txd = txc.particleEmitter;
            txd.emit = false;
            ((UnityEngine.Component) txd).transform.parent = tie;
            ((UnityEngine.Component) txd).transform.localPosition = new UnityEngine.Vector3(0f, 60f, 0f);
            ((UnityEngine.Component) ((UnityEngine.Component) txd).transform).renderer.materials[0].renderQueue = 3100;
            // RevivePossiveSkill and AttackUpBuffPossiveSkill are created unconditionally; each
            // object after them depends on a flag from the passes.
            txl = new RevivePossiveSkill(tie);
            txq = new AttackUpBuffPossiveSkill(this);
            if (hasUntouchable)
            {
                // UnTouchPossiveSkill receives only tie; the tks, tkt and tku totals are not
                // passed in here.
                txj = new UnTouchPossiveSkill(tie);
            }
            if (hasSwordSwirl)
            {
                // SwordSwirlPossiveSkill likewise receives only tie.
                txk = new SwordSwirlPossiveSkill(tie);
            }
            if (hasKillFury)
            {
                // FuryPossiveSkill gets tlc and tlb before they are cleared, so the order of these
                // three lines matters.
                txi = new FuryPossiveSkill(tlc.value, tlb.value, this);
                tlc.value = 0f;
                tlb.value = 0f;
            }
            if (hasSneakPlus)
            {
                // sneak_plus takes precedence: if both sneak properties were seen, a single
                // SneakPossiveSkill is built with true.
                txn = new SneakPossiveSkill(this, true);
            }
            else if (hasSneak)
            {
                txn = new SneakPossiveSkill(this, false);
            }
            if (hasAutoMissile)
            {
                txo = new WingmanPossiveSkill(this);
                wingmanIndex = 0;
                // One wingman is added per tnt entry, but no more than three. Five auto-missile
                // rolls still add only indices 0, 1 and 2.
                while (wingmanIndex < tnt.Count)
                {
                    if (wingmanIndex >= 3)
                    {
                        break;
                    }
                    txo.AddWingman(wingmanIndex);
                    wingmanIndex++;
                }
                // Wingmen are activated here only when tjb is true, the same flag that chose the
                // pet source.
                if (tjb)
                {
                    txo.ActiveWingmen();
                }
            }
            if (hasBlackHoleStack)
            {
                // Built whenever any black-hole stack roll was seen; it receives only the player.
                txp = new BlackHoleStackPossiveSkill(this);
            }
            if (hasEvilKingsEye)
            {
                // Each flagged buff from here on is registered through tiu.jpd together with the
                // totals gathered in the passes.
                tiu.jpd((BaseBuff) new EvilKingEyeBuff(this, tlu.value));
            }
            if (hasFireAura)
            {
                tiu.jpd((BaseBuff) new FireAuraBuff(this, tln.value, tlo.value));
            }
            if (hasIceHalo)
            {
                // The argument order is tlp then tlq, the reverse of the order in which case 40
                // writes them.
                tiu.jpd((BaseBuff) new IceHaloBuff(this, tlp.value, tlq.value));
            }
            if (hasLightningShield)
            {
                // Receives the summed tnl and the largest tnm and tnn.
                tiu.jpd((BaseBuff) new LightningShieldBuff(this, tnl.value, tnm.value, tnn.value));
            }
            if (hasIceBlessing)
            {
                tiu.jpd((BaseBuff) new IceBlessingBuff(this, tmu.value));
            }
            if (hasFireBlessing)
            {
                tiu.jpd((BaseBuff) new FireBlessingBuff(this, tmw.value));
            }
            if (hasLiveMusic)
            {
                // The buffs for live music and the three seasonal properties take only the player;
                // the constant 1 stored in their fields is not passed.
                tiu.jpd((BaseBuff) new LiveMusicBuff(this));
            }
            if (hasChristmasSnow)
            {
                tiu.jpd((BaseBuff) new ChristmasSnowBuff(this));
            }
            if (hasHalloweenPumpkin)
            {
                tiu.jpd((BaseBuff) new HalloweenPumpkinBuff(this));
            }
            if (hasNewYearSheep)
            {
                tiu.jpd((BaseBuff) new NewYearSheepBuff(this));
            }
            if (hasMusicEffect)
            {
                tiu.jpd((BaseBuff) new MusicEffectBuff(this));
            }
            // Low-HP fury gets only a hidden particle effect placed 5 units along z, with emission
            // off.
            if (hasLowHpFury)
            {
                tyl = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/LowHPFuryParticle")) as UnityEngine.GameObject;
                tyl.renderer.materials[0].renderQueue = 3100;
                tyl.transform.parent = tie;
                tyl.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 5f);
                tyl.particleEmitter.emit = false;
            }
            if (hasLessEnemyLessDamage)
            {
                tyn = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUpParticle02")) as UnityEngine.GameObject;
                // Instead of setting fields directly, the two agoq calls on the level manager's
                // arnj() apply the 3100 queue and false to the effect.
                MonoBasicLevel.levelManager.arnj().agoq(tyn, 3100);
                MonoBasicLevel.levelManager.arnj().agoq(tyn, false);
                tyn.transform.parent = tie;
                tyn.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
                // tyo is set to 0.5 only when the enemy-count property was seen.
                tyo = 0.5f;
            }
            if (hasBloodRevenge)
            {
                // Blood revenge reuses the same AttackUpParticle02 prefab as the enemy-count
                // effect, in a separate instance stored in typ.
                typ = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUpParticle02")) as UnityEngine.GameObject;
                MonoBasicLevel.levelManager.arnj().agoq(typ, 3100);
                MonoBasicLevel.levelManager.arnj().agoq(typ, false);
                typ.transform.parent = tie;
                typ.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
            }
            if (hasMoreHpStrongerSniper)
            {
                // The sniper and autogun effects use different attack-up prefabs, but both sit 5
                // units along z with emission off.
                tyq = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUp3Particle")) as UnityEngine.GameObject;
                tyq.renderer.materials[0].renderQueue = 3100;
                tyq.transform.parent = tie;
                tyq.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 5f);
                tyq.particleEmitter.emit = false;
            }
            if (hasLessHpFasterAutogun)
            {
                tyr = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUp2Particle")) as UnityEngine.GameObject;
                tyr.renderer.materials[0].renderQueue = 3100;
                tyr.transform.parent = tie;
                tyr.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 5f);
                tyr.particleEmitter.emit = false;
            }
            if (hasDragonBorn)
            {
                tys = (object) UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/DragonBornShield")) as UnityEngine.GameObject;
                tys.renderer.materials[0].renderQueue = 3100;
                tys.transform.parent = tie;
                // The dragon-born shield uses a ParticleSystem rather than the legacy emitter,
                // sits at (8, 120, 5), and is switched off through enableEmission.
                tys.transform.localPosition = new UnityEngine.Vector3(8f, 120f, 5f);
                ((UnityEngine.Component) tys.transform).particleSystem.enableEmission = false;
            }
            // The remaining buffs depend mostly on totals rather than flags. A positive tkg adds
            // MedicBuff, a positive tmb adds PlayerBleedBuff, and a positive tob adds AmmoBuff.
            if (tkg.value > 0f)
            {
                tiu.jpd((BaseBuff) new MedicBuff(this));
            }
            if (tmb.value > 0f)
            {
                tiu.jpd((BaseBuff) new PlayerBleedBuff(this));
            }
            if (tob.value > 0f)
            {
                tiu.jpd((BaseBuff) new AmmoBuff(this));
            }
            // tpb is compared with exactly 1. Any result other than 1 after the passes, whether
            // from a case 99 roll or from tpb's value on entry, adds the AstrictBuff.
            if (tpb.value != 1d)
            {
                tiu.jpd((BaseBuff) new AstrictBuff(tpa.value, tpb.value, this));
            }
            if (hasMajestic)
            {
                tiu.jpd((BaseBuff) new MajesticBuff(this, tpu.value, tpv.value, tpw.value));
            }
            if (hasLure)
            {
                tiu.jpd((BaseBuff) new LureHaloBuff(this, tpx.value, tpy.value, tpz.value));
            }
            if (hasLureSniper)
            {
                tiu.jpd((BaseBuff) new LureSniperBuff(this, tqa.value, tqb.value, tqc.value));
            }
            if (hasDawnNova)
            {
                // DawnNovaBuff takes only the player, even though case 110 fills tqd, tqe and tqf.
                tiu.jpd((BaseBuff) new DawnNovaBuff(this));
            }
            if (hasMagneticAttraction)
            {
                tiu.jpd((BaseBuff) new MagneticAttractionBuff(this, tqi.value, tqj.value));
            }
            if (hasKokoroField)
            {
                tiu.jpd((BaseBuff) new KokoroFieldBuff(this, tqw.value, tqy.value, tqx.value));
            }
            if (hasZettaiKing)
            {
                // ZettaiKingBuff is passed a fixed 60f alongside the three case 118 totals.
                tiu.jpd((BaseBuff) new ZettaiKingBuff(this, trb.value, trc.value, trd.value, 60f));
            }
            if (hasSecondEternalEngine)
            {
                tiu.jpd((BaseBuff) new SecondEternalEngineBuff(this, trg.value, trh.value, tri.value));
            }
            // trn is the case 123 sum over both passes; tuning it to zero removes the
            // MedicRatioBuff.
            if (trn.value > 0f)
            {
                tiu.jpd((BaseBuff) new MedicRatioBuff(this, trm.value, trn.value));
            }
            if (hasZeroOne)
            {
                tiu.jpd((BaseBuff) new ZeroOneBuff(this));
            }
            if (hasSakuraEffect)
            {
                tiu.jpd((BaseBuff) new SakuraEffectBuff(this));
            }
            if (hasCrossEffect)
            {
                tiu.jpd((BaseBuff) new CrossEffectBuff(this));
            }
        }
    }
}
