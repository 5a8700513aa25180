namespace QuavaVan
{
    using System;
    using System.Collections.Generic;

    public class NpcCreateInfoV3
    {
        public int acoa;
        public int acob;
        public float acoc;
        public List<int> acod;
        public int acoe;
        public int acnr;
        public int acnz;
        public int acns;
        public List<int> acnt;
        public List<int> acnu;
        public List<int> acnv;
        public List<int> acnw;
        public List<int> acnx;
        public List<int> acny;
        public int acof;
        public int acog;
        public int acoh;
        public int acoi;
        public bool acoj;
        /// <summary>
        /// The NPC whose action is called once this NPC and the rest have died, or the player has;
        /// 0 calls none.
        /// </summary>
        public int _callActionOnNpcId;
        /// <summary>
        /// The super wave design's hooks on the NPC: the hp drop chance and hp damage drop rate at
        /// its death, the seconds to its haste after its birth and after its death, its shield and
        /// the seconds to the shield's removal; 0 sets none.
        /// </summary>
        public float hpDropChance;
        public float hpDamageDropChance;
        public float npcHasteAfterCreateTime;
        public float npcHasteAfterDieTime;
        public float npcShield;
        public float removeShieldTime;

        public NpcCreateInfoV3()
        {
            this.acnz = 0;
            this.acns = 0;
            this.acoe = 0;
            // acod always starts as an empty list. The skill lists stay null until a caller sets
            // them.
            this.acod = new List<int>();
        }

        public bool acok()
        {
            // This is true only when the skill list exists and contains id 8.
            return ((this.acnt != null) && this.acnt.Contains(8));
        }

        public override string ToString()
        {
            string text = LDUtils.aqwo(this.acnr);
            if (this.acnt != null)
            {
                if (this.acnt.Count > 0)
                {
                    string skills = "(";
                    for (int i = 0; i < this.acnt.Count; i++)
                    {
                        if (i > 0)
                        {
                            skills = skills + "|";
                        }
                        skills = skills + LDUtils.aqwp(this.acnt[i]);
                    }
                    skills = skills + ")";
                    text = text + skills;
                }
            }
            // The buff part is added only when the list is non-empty, so a missing list and an
            // empty list give the same text.
            if (this.acnv == null)
            {
                return text;
            }
            if (this.acnv.Count <= 0)
            {
                return text;
            }
            string buffs = "{";
            for (int j = 0; j < this.acnv.Count; j++)
            {
                buffs = buffs + LDUtils.abbi(this.acnv[j]);
            }
            buffs = buffs + "}";
            return (text + buffs);
        }
    }
}
