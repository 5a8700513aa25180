/*
 * Tallies one level's results in two ways: per-instance counters for defeats, score parts,
 * servants, health and damage, kept in SafeInt and SafeFloat, and static parallel lists with one
 * entry per power pickup. The constructor rebuilds the static lists and the bonus state, so it
 * must run before any static record method, and each new instance drops the previous pickup
 * records. RecordPlayerGetPower adds one entry to every list on each call, which keeps the arrays
 * from the Get readers aligned by index. The short-named members near the end forward to the
 * longer-named ones or reach the extra play time, coin and enemy skill tallies.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelScorer
    {
        private int critCount;
        private SafeInt numEnemiesDefeat;
        private int xCount;
        private SafeInt elimiBulletCount;
        private SafeFloat scoreStep;
        private SafeFloat scoreColor;
        private SafeFloat servantFinalHp;
        private SafeInt npcHitCount;
        private SafeFloat playerDanger;
        private SafeInt playerDamageByZero;
        private SafeInt playerDamageByNpc;
        private SafeFloat currHealth;
        private SafeFloat lowestHealth;
        private SafeInt servantDefeatCount;
        private SafeInt servantSummonCount;
        private SafeFloat playerDamageByNpcSpecial;
        private const float DefaultBonusChance = 0.5f;
        private const float BonusChanceStep = 0.2f;
        /// <summary>
        /// These lists are static and shared by every instance. Each constructor call replaces them
        /// with fresh lists, and until one runs they are null, so static calls made before the
        /// first constructor throw.
        /// </summary>
        private static SafeList<int> csobjRecords;
        private static SafeList<int> powerCsobjRecords;
        private static SafeList<int> handleRecords;
        private static SafeList<int> numAvRecords;
        private static List<bool> isEquipRecords;
        /// <summary>
        /// The bonus state sits beside the lists, but PowerfulRecordClear leaves it alone; only the
        /// constructor resets the remaining count and the chance.
        /// </summary>
        private static int remainingBonusCount;
        private static float bonusChance;

        public LevelScorer(int bonusCount, bool fullChance)
        {
            csobjRecords = new SafeList<int>();
            powerCsobjRecords = new SafeList<int>();
            handleRecords = new SafeList<int>();
            numAvRecords = new SafeList<int>();
            isEquipRecords = new List<bool>();
            // The chance starts at 0.5, or at 1 when fullChance is set, and RecordPlayerGetPower
            // raises it by 0.2 for each bonus it grants.
            bonusChance = !fullChance ? 0.5f : 1f;
            remainingBonusCount = bonusCount;
            this.critCount = 0;
            this.numEnemiesDefeat = new SafeInt(0, 0f);
            this.xCount = 0;
            this.elimiBulletCount = new SafeInt(0, 0f);
            this.scoreStep = new SafeFloat(0f, 0f);
            this.scoreColor = new SafeFloat(0f, 0f);
            this.servantFinalHp = new SafeFloat(0f, 0f);
            this.servantSummonCount = new SafeInt(0, 0f);
            this.servantDefeatCount = new SafeInt(0, 0f);
            this.npcHitCount = new SafeInt(0, 0f);
            this.playerDanger = new SafeFloat(0f, 0f);
            this.playerDamageByZero = new SafeInt(0, 0f);
            this.playerDamageByNpc = new SafeInt(0, 0f);
            this.playerDamageByNpcSpecial = new SafeFloat(0f, 0f);
            this.currHealth = new SafeFloat(0f);
            // Lowest health starts at the maximum, so the first UpdateCurHealth value below it
            // becomes the new minimum.
            this.lowestHealth = new SafeFloat(SanManager.MaxSan);
        }

        /// <summary>
        /// Empties all five pickup lists together so they stay the same length; the bonus count and
        /// chance carry over.
        /// </summary>
        public static void PowerfulRecordClear()
        {
            csobjRecords.Clear();
            powerCsobjRecords.Clear();
            handleRecords.Clear();
            isEquipRecords.Clear();
            numAvRecords.Clear();
        }

        /// <summary>
        /// Adds exactly one entry to each of the five lists on every path, so index i of every Get
        /// array describes the same pickup.
        /// </summary>
        public static void RecordPlayerGetPower(int csobj, int lvl, int hndl, int numav)
        {
            csobjRecords.Add(csobj);
            powerCsobjRecords.Add(lvl);
            handleRecords.Add(hndl);
            // Only csobj 1, 2 or 3 can carry a numav value; any other csobj stores 0.
            if ((csobj == 1) || ((csobj == 3) || (csobj == 2)))
            {
                if (numav > 0)
                {
                    numAvRecords.Add(numav);
                }
                else
                {
                    // A zero or negative numav triggers a random bonus roll while bonuses remain.
                    // Example: with bonusCount 2 and chance 0.5, a roll of 0.3 sets numav to 1,
                    // leaves one bonus and raises the chance to 0.7; a roll of 0.8 stores numav
                    // unchanged; once two bonuses are granted, no more rolls happen.
                    if (remainingBonusCount > 0)
                    {
                        if (UnityEngine.Random.value < bonusChance)
                        {
                            numav = 1;
                            remainingBonusCount--;
                            bonusChance += 0.2f;
                        }
                    }
                    numAvRecords.Add(numav);
                }
            }
            else
            {
                numAvRecords.Add(0);
            }
            // The equip state is captured at pickup time, and it is lvl, not csobj, that is
            // checked against the equipped power ids.
            HashSet<int> set = EquipmentGeneralLogic.GetEquippedPowerIds();
            isEquipRecords.Add(set.Contains(lvl));
        }

        /// <summary>
        /// Each reader copies its list into a new array, so a caller can keep the result while
        /// recording goes on.
        /// </summary>
        public static int[] GetCsobj()
        {
            return csobjRecords.ToArray();
        }

        public static int[] GetPowerCsobj()
        {
            return powerCsobjRecords.ToArray();
        }

        /// <summary>The ids of the items picked up in the level, one per pickup.</summary>
        public static int[] GetInventoryInLevel()
        {
            // Returns the same values as GetPowerCsobj: the lvl argument of each
            // RecordPlayerGetPower call.
            return GetPowerCsobj();
        }

        public static int[] GetHandle()
        {
            return handleRecords.ToArray();
        }

        public static int[] GetNumAv()
        {
            return numAvRecords.ToArray();
        }

        public static bool[] GetIsEquip()
        {
            return isEquipRecords.ToArray();
        }

        public void AddCritCnt(int xCnt)
        {
            this.critCount += xCnt;
        }

        public int GetCritCnt()
        {
            return this.critCount;
        }

        public void SetElemCntElitePt(int elemCnt, int elitePt)
        {
            // The values read first are overwritten. The net effect is scoreStep = elemCnt and
            // scoreColor = elitePt, which replaces anything OnEliminate or SetColorChangePoint had
            // added.
            float num = this.scoreStep.value;
            float num2 = this.scoreColor.value;
            num = elemCnt;
            num2 = elitePt;
            this.scoreStep.value = num;
            this.scoreColor.value = num2;
        }

        public void OnEliminate(int SCORE_ENEMY, bool isElite)
        {
            int num = this.numEnemiesDefeat.value;
            float num2 = this.scoreStep.value;
            num2 += SCORE_ENEMY;
            // Both branches add one, so elite and plain defeats count the same; every call adds
            // SCORE_ENEMY to scoreStep.
            if (isElite)
            {
                num++;
            }
            else
            {
                num++;
            }
            this.numEnemiesDefeat.value = num;
            this.scoreStep.value = num2;
        }

        public void OnElimiBullet()
        {
            this.elimiBulletCount.value = this.elimiBulletCount.value + 1;
        }

        public void SetColorChangePoint(float point, bool isFail, BasicPlayer player)
        {
            float num = this.scoreColor.value;
            // The point is doubled when the level doubles color points, then multiplied by 1 plus
            // the player's tur value, and it is added only when isFail is true. Example: 10
            // doubled to 20, with tur 0.5, adds 30.
            if (LevelGeneralLogicV2.IsDoubleColorPoint())
            {
                point *= 2f;
            }
            point *= 1f + player.tur.value;
            if (isFail)
            {
                num += point;
            }
            this.scoreColor.value = num;
        }

        public int GetNumEnemiesDefeat()
        {
            return this.numEnemiesDefeat.value;
        }

        public int Getxcnt()
        {
            return this.xCount;
        }

        /// <summary>
        /// Counts objects destroyed in a run, such as barriers the player crashes into.
        /// </summary>
        public void AddDestroyCount(int count)
        {
            this.xCount += count;
        }

        public float GetScoreStep()
        {
            return this.scoreStep.value;
        }

        public float GetScoreColor()
        {
            return this.scoreColor.value;
        }

        /// <summary>
        /// Returns the count kept by OnElimiBullet, not a score step value.
        /// </summary>
        public int GetScoreElem()
        {
            return this.elimiBulletCount.value;
        }

        /// <summary>
        /// Adds defeats, scoreStep and scoreColor, truncating after each addition, and only logs
        /// the total; no field changes. Example: 3 + 2.7 gives 5, then + 1.9 gives 6.
        /// </summary>
        public void SetColor255Count()
        {
            int num = this.numEnemiesDefeat.value;
            num = (int) (num + this.scoreStep.value);
            num = (int) (num + this.scoreColor.value);
            SuperDebug.Log(0, string.Empty + num);
        }

        /// <summary>
        /// The defeat count plus xCount, the objects destroyed in a run (AddDestroyCount).
        /// </summary>
        public int GetScore()
        {
            return (this.numEnemiesDefeat.value + this.xCount);
        }

        public void SetServantFinalHp(float v)
        {
            this.servantFinalHp.value = v;
        }

        public float GetServantFinalHp()
        {
            return this.servantFinalHp.value;
        }

        public void IncServantDefeatCnt()
        {
            this.servantDefeatCount.value += 1;
        }

        public void IncServantSummonCnt()
        {
            this.servantSummonCount.value += 1;
        }

        /// <summary>Counts the spells the level's bosses have used, forced ones included.</summary>
        public void OnEnemyTypeSkill(int entityId, bool isForced)
        {
            // Neither entityId nor isForced affects the tally; enemySkillCount is declared among
            // the fields further down.
            this.enemySkillCount.value += 1;
        }

        /// <summary>
        /// True only when at least one servant was summoned and one defeated and the two counts
        /// match. Three summoned and three defeated passes; zero and zero fails, and so do three
        /// and two.
        /// </summary>
        public bool CheckAllServantSummonSucceed()
        {
            if ((this.servantDefeatCount.value > 0) && (this.servantSummonCount.value > 0))
            {
                return (this.servantDefeatCount.value == this.servantSummonCount.value);
            }
            return false;
        }

        public void IncNpcHitCnt(int c)
        {
            this.npcHitCount.value += c;
        }

        public void IncPlayerDanger(float length)
        {
            this.playerDanger.value += length;
        }

        public void IncPlayerDamageByZero(int c)
        {
            this.playerDamageByZero.value += c;
        }

        public void IncPlayerDamageByNpc(int c)
        {
            this.playerDamageByNpc.value += c;
        }

        public void IncPlayerDamageByNpcSpecial(float c)
        {
            this.playerDamageByNpcSpecial.value += c;
        }

        public int GetNpcHitCnt()
        {
            return this.npcHitCount.value;
        }

        public float GetPlayerDanger()
        {
            return this.playerDanger.value;
        }

        public int GetPlayerDamageByZero()
        {
            return this.playerDamageByZero.value;
        }

        public int GetPlayerDamageByNpc()
        {
            return this.playerDamageByNpc.value;
        }

        public float GetPlayerDamageByNpcSpecial()
        {
            return this.playerDamageByNpcSpecial.value;
        }

        /// <summary>
        /// Returns the lowest health recorded by UpdateCurHealth, clamped to 0..MaxSan; it stays at
        /// MaxSan until a lower value arrives.
        /// </summary>
        public float GetMaxHealth()
        {
            return this.lowestHealth.value;
        }

        public float GetCurrHealth()
        {
            return this.currHealth.value;
        }

        public float UpdateCurHealth(float val)
        {
            // currHealth keeps val unclamped, while lowestHealth follows the minimum and is then
            // clamped into 0..MaxSan. For example, a val of -5 stores -5 as current and 0 as
            // lowest.
            this.currHealth.value = val;
            if (val < this.lowestHealth.value)
            {
                this.lowestHealth.value = val;
            }
            this.lowestHealth.value = Mathf.Clamp(this.lowestHealth.value, 0f, SanManager.MaxSan);
            return this.currHealth.value;
        }

        // Call forms: the level, its items and its dialogs reach the tallies under these names.
        private SafeFloat playTime = new SafeFloat(0f, 0f);
        /// <summary>
        /// The play time, coin and enemy skill tallies are read and written only by the members
        /// below and by OnEnemyTypeSkill.
        /// </summary>
        private SafeInt runCoinCount = new SafeInt(0, 0f);
        private SafeInt enemySkillCount = new SafeInt(0, 0f);

        public static void ahda() { PowerfulRecordClear(); }
        /// <summary>
        /// The two static ahdb overloads differ by parameters: the one taking four ints records a
        /// pickup, and the one taking none returns the lvl values of GetPowerCsobj.
        /// </summary>
        public static void ahdb(int csobj, int lvl, int hndl, int numav) { RecordPlayerGetPower(csobj, lvl, hndl, numav); }
        public static int[] ahdb() { return GetPowerCsobj(); }
        public static int[] ahdc() { return GetHandle(); }
        /// <summary>
        /// These instance overloads reuse the static names, and the parameter list decides which
        /// method runs: ahdb(float) adds play time and ahdb(int) adds coins.
        /// </summary>
        public void ahda(float point, bool isFail, BasicPlayer player) { this.SetColorChangePoint(point, isFail, player); }
        /// <summary>Time spent running the level; the finish packet sends it in whole seconds.</summary>
        public void ahdb(float deltaTime) { this.playTime.value += deltaTime; }
        /// <summary>Coins picked up in a run level.</summary>
        public void ahdb(int coins) { this.runCoinCount.value += coins; }
        public void ahdc(int c) { this.IncNpcHitCnt(c); }
        public float arpp() { return this.GetScoreColor(); }
        /// <summary>
        /// Turns the servant success check into 1 or 0 for callers that read float values.
        /// </summary>
        public float arpu() { return this.CheckAllServantSummonSucceed() ? 1f : 0f; }
        /// <summary>
        /// Widens the integer score and the servant defeat count to float.
        /// </summary>
        public float arpx() { return this.GetScore(); }
        public float arpy() { return this.servantDefeatCount.value; }
        public int arqb() { return this.runCoinCount.value; }
        public float arqe() { return this.playTime.value; }
        public int getKillCount() { return this.GetNumEnemiesDefeat(); }
        /// <summary>The kills the stage asks for; no stage sets a kill goal, and 0 means none.</summary>
        public int getKillNeed() { return 0; }
        // The enemies the level still holds back (queued and not yet created), and whether the
        // player broke open no more than three boxes, as the inside world challenges check them.
        public int GetTotalCntOfRemainingReservedEnemy() { return MonoBasicLevel.levelManager.GetNPCManager().GetToCreateNPCCount(); }
        public bool IsPlayerOnlyOpenedThreeBoxes() { return MonoBasicLevel.levelManager.GetChestManager().GetOpenedContainerCount() <= 3; }
        /// <summary>
        /// The share of the level's enemies put out of action: those defeated among the defeated,
        /// the living and those still to come; 0 before any enemy.
        /// </summary>
        public double GetMainEnemyIneffectivePercentage()
        {
            // The whole is defeated plus alive plus still-to-create, and the cast to double keeps
            // the fraction. Example: 6 defeated, 3 alive and 1 queued give 0.6.
            NPCManager npcManager = MonoBasicLevel.levelManager.GetNPCManager();
            int total = this.GetNumEnemiesDefeat() + npcManager.GetAliveNPCNetCount() + npcManager.GetToCreateNPCCount();
            return total > 0 ? (double)this.GetNumEnemiesDefeat() / total : 0d;
        }
    }
}
