/*
 * Every rule here is a pass-through or a constant: a hit leaves as it came, the damage taken is
 * the hit's aqxh value clamped at zero, and any attack code maps to None, Normal and Weapon. Each
 * named wrapper below forwards to one of the five members above it, chosen by its parameter and
 * return types, so changing one of the five changes every wrapper with that signature.
 */
namespace QuavaVan
{
    /// <summary>
    /// The attack rules between an attacker's AttackData and the one who takes it: abif(data)
    /// finalises a hit an attacker hands out, abif(receiver, data) gives the damage the receiver
    /// takes, and abif/aqxq/aqxr(code) turn a weapon's attack code into the feature, type and
    /// source of its hits. The other names are the same members in the callers' words.
    /// </summary>
    public static class DataLogicV2
    {
        /// <summary>A hit an attacker hands out; it is used as built.</summary>
        public static AttackData abif(AttackData data)
        {
            // The same instance comes back, not a copy, so a caller that edits the result edits
            // the data it passed in.
            return data;
        }

        /// <summary>The damage a receiver takes from a hit: the hit's damage, never below zero.</summary>
        public static float abif(object receiver, AttackData data)
        {
            // A null hit deals no damage instead of throwing; the receiver is never read, so it
            // may be null too.
            if (data == null)
                return 0f;
            // Worked: an aqxh of 25 gives 25, while -5 or 0 gives 0.
            return data.aqxh() > 0f ? data.aqxh() : 0f;
        }

        /// <summary>The feature of a weapon's attack code; codes carry no feature of their own.</summary>
        public static AttackData.AttackFeature abif(int code)
        {
            // The code is ignored: 0, 7 or any other code gives None.
            return AttackData.AttackFeature.None;
        }

        public static AttackData.AttackType aqxq(int code)
        {
            // Likewise any code gives Normal.
            return AttackData.AttackType.Normal;
        }

        public static AttackData.AttackSource aqxr(int code)
        {
            // Likewise any code gives Weapon.
            return AttackData.AttackSource.Weapon;
        }

        /// <summary>
        /// Wrappers that take and return AttackData all forward to abif(data), so each hands its
        /// argument back unchanged.
        /// </summary>
        public static AttackData AdjustSlipperyTimeByWeapon(AttackData data) => abif(data);
        public static AttackData ApplyAttackModifiers(AttackData data) => abif(data);
        public static AttackData ApplyWeaponBuffs(AttackData data) => abif(data);
        public static AttackData AttackDataLogic(AttackData data) => abif(data);
        /// <summary>
        /// Wrappers that take a receiver and a hit forward to abif(receiver, data) and return the
        /// clamped damage.
        /// </summary>
        public static float CalculateDamage(object receiver, AttackData data) => abif(receiver, data);
        public static AttackData Clone(AttackData data) => abif(data);
        public static AttackData ComputeAttackDataOnTakeDamage(AttackData data) => abif(data);
        public static AttackData CorrectBulletAttackData(AttackData data) => abif(data);
        public static AttackData Evaluate(AttackData data) => abif(data);
        public static AttackData FillAttackInfo(AttackData data) => abif(data);
        public static AttackData FinalizeAttackData(AttackData data) => abif(data);
        public static AttackData GenAttackData(AttackData data) => abif(data);
        public static AttackData GetAttackData(AttackData data) => abif(data);
        /// <summary>
        /// Code wrappers are routed by return type alone, whatever the name suggests: AttackFeature
        /// goes to abif(code), AttackType to aqxq, AttackSource to aqxr.
        /// </summary>
        public static AttackData.AttackFeature GetAttackFeature(int code) => abif(code);
        public static AttackData.AttackSource GetAttackSource(int code) => aqxr(code);
        public static AttackData.AttackType GetAttackType(int code) => aqxq(code);
        /// <summary>
        /// GetElementDuration, GetElementRate and GetElementType follow that routing too, so they
        /// give Weapon, Normal and None for every code.
        /// </summary>
        public static AttackData.AttackSource GetElementDuration(int code) => aqxr(code);
        public static AttackData.AttackType GetElementRate(int code) => aqxq(code);
        public static AttackData.AttackFeature GetElementType(int code) => abif(code);
        public static float GetHPDamageAmount(object receiver, AttackData data) => abif(receiver, data);
        public static AttackData.AttackSource GetHitEffect(int code) => aqxr(code);
        public static AttackData.AttackType GetHitStun(int code) => aqxq(code);
        public static AttackData IntegrateAttackDataSource(AttackData data) => abif(data);
        public static AttackData LogicIF(AttackData data) => abif(data);
        public static AttackData MakeCritData(AttackData data) => abif(data);
        public static AttackData ModifyAttackAttributeScale(AttackData data) => abif(data);
        public static AttackData Pack(AttackData data) => abif(data);
        public static AttackData PreProcessAttackData(AttackData data) => abif(data);
        public static AttackData ProcessAttackData(AttackData data) => abif(data);
        public static AttackData Resolve(AttackData data) => abif(data);
        /// <summary>
        /// Resolve and convert are overloaded: an AttackData argument picks abif(data), an int
        /// picks abif(code).
        /// </summary>
        public static AttackData.AttackFeature Resolve(int code) => abif(code);
        public static AttackData ToOptimize_AttackData(AttackData data) => abif(data);
        public static AttackData adjustAttackData(AttackData data) => abif(data);
        public static AttackData applyModifiers(AttackData data) => abif(data);
        public static AttackData bindingData(AttackData data) => abif(data);
        public static AttackData calcDamageMultiplier(AttackData data) => abif(data);
        public static float calcDamageMultiplier(object receiver, AttackData data) => abif(receiver, data);
        public static AttackData convert(AttackData data) => abif(data);
        public static AttackData.AttackFeature convert(int code) => abif(code);
        /// <summary>
        /// getAppendSkillId and getAttackSkillId return enum values, not skill ids: Weapon and
        /// Normal for any code.
        /// </summary>
        public static AttackData.AttackSource getAppendSkillId(int code) => aqxr(code);
        public static AttackData.AttackType getAttackSkillId(int code) => aqxq(code);
        public static AttackData.AttackSource getAttackSource(int code) => aqxr(code);
        public static AttackData.AttackType getAttackType(int code) => aqxq(code);
        public static AttackData.AttackFeature getAttackerElementType(int code) => abif(code);
        /// <summary>
        /// The buff wrappers likewise give Weapon, Normal and None whatever code is passed.
        /// </summary>
        public static AttackData.AttackSource getBuffMaxTime(int code) => aqxr(code);
        public static AttackData.AttackType getBuffMinTime(int code) => aqxq(code);
        public static AttackData.AttackFeature getBuffPercent(int code) => abif(code);
        public static AttackData getHittedData(AttackData data) => abif(data);
        public static AttackData getNewAttackData(AttackData data) => abif(data);
        public static AttackData.AttackFeature getWeaponArmorType(int code) => abif(code);
        public static AttackData.AttackType getWeaponDamageType(int code) => aqxq(code);
        public static AttackData.AttackSource getWeaponRank(int code) => aqxr(code);
        /// <summary>
        /// The last wrapper also forwards to abif(data) and returns its argument as is.
        /// </summary>
        public static AttackData reviseAttackData(AttackData data) => abif(data);
    }
}
