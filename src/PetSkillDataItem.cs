/*
 * Holds one row of the pet skill table as PetSkillGeneralLogicData.Load builds it, with no setters
 * after construction. Per-level parameters are arrays read through AtLevel, which clamps the level
 * into the array's range; the third parameter is a single base with two increments, and the extra
 * integer parameters are read by raw index.
 */
using System;

namespace QuavaVan
{
    /// <summary>
    /// One pet skill of the skill table: its kind, damage, colour and target types, its
    /// parameters by skill level, and the asset bundle of its effect.
    /// </summary>
    public class PetSkillDataItem
    {
        public enum PET_SKILL_TYPE
        {
            PET_SKILL_TYPE_PASSIVE = 0,
            PET_SKILL_TYPE_ACTIVE = 1,
            PET_SKILL_TYPE_ACTIVE_AREA = 2,
            PET_SKILL_TYPE_BUFF = 3,
            PET_SKILL_TYPE_LOVE_SP = 4,
        }

        private int _damageType;
        private int _colorType;
        private int _targetType;
        /// <summary>
        /// These three arrays hold one value per skill level, parsed from comma-separated table
        /// columns, and are read only through AtLevel.
        /// </summary>
        private float[] _para1Base;
        private float[] _para1Inc;
        private float[] _para2Base;
        private float _para3Base;
        private float _para3Inc;
        private float _para3StarInc;
        private int[] _paras;
        private string _skillAssetBundleName;

        /// <summary>
        /// The arrays are stored as given, not copied, so the caller's arrays back this skill's
        /// values.
        /// </summary>
        public PetSkillDataItem(int damageType, int colorType, int targetType, float[] para1Base, float[] para1Inc, float[] para2Base, float para3Base, float para3Inc, float para3StarInc, int[] paras, string skillAssetBundleName)
        {
            this._damageType = damageType;
            this._colorType = colorType;
            this._targetType = targetType;
            this._para1Base = para1Base;
            this._para1Inc = para1Inc;
            this._para2Base = para2Base;
            this._para3Base = para3Base;
            this._para3Inc = para3Inc;
            this._para3StarInc = para3StarInc;
            this._paras = paras;
            this._skillAssetBundleName = skillAssetBundleName;
        }

        /// <summary>
        /// Skill levels count from 1, so level 1 reads the first column.
        /// </summary>
        private static float AtLevel(float[] values, int skillLevel)
        {
            // Example with five values: level 3 reads index 2, level 0 or below reads index 0, and
            // level 9 reads the last, index 4. The array must hold at least one value, since an
            // empty one still indexes 0.
            return values[Math.Max(0, Math.Min(skillLevel - 1, values.Length - 1))];
        }

        public int GetDamageType()
        {
            return this._damageType;
        }

        public int GetColorType()
        {
            return this._colorType;
        }

        public int GetTargetType()
        {
            return this._targetType;
        }

        public float GetPara1Base(int skillLevel)
        {
            return AtLevel(this._para1Base, skillLevel);
        }

        public float GetPara1Inc(int skillLevel)
        {
            return AtLevel(this._para1Inc, skillLevel);
        }

        public float GetPara2Base(int skillLevel)
        {
            return AtLevel(this._para2Base, skillLevel);
        }

        public float GetPara3Base()
        {
            return this._para3Base;
        }

        public float GetPara3Inc()
        {
            return this._para3Inc;
        }

        public float GetPara3StarInc()
        {
            return this._para3StarInc;
        }

        public int GetPara(int index)
        {
            // The index is not clamped, so an index past the parsed list throws.
            return this._paras[index];
        }

        public string GetSkillAssetBundleName()
        {
            return this._skillAssetBundleName;
        }
    }
}
