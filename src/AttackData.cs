/*
 * Holds one hit as a plain record. The constructor takes every property and gives defaults for the
 * six enum tags. Afterwards, each member only reads or overwrites a single field. Two sets of
 * accessors, the short names and the Get/Set/Is names, reach the same fields, so a change made
 * through one is seen through the other. Nothing is checked: damage, stagger, angle and the
 * attacker are stored exactly as given. The copy constructor yields a record whose numbers and
 * tags can change on their own, while the attacker reference stays shared.
 */
namespace QuavaVan
{
    /// <summary>
    /// One hit handed from an attacker to an attackee: who dealt it, how much, which way it came
    /// from, whether it shows a hit, how hard it pushes and at which angle, and the kind of attack it is.
    /// </summary>
    public class AttackData
    {
        /// <summary>
        /// Members take implicit values by order from 0, so None is 0 and is the value of an unset
        /// field. Inserting or reordering members renumbers every later one. Names that differ only
        /// in case, such as NONE and None, are separate values.
        /// </summary>
        public enum AttackFeature
        {
            None,
            AF_NONE,
            AF_PhysicalAttack,
            AF_STRONG_HIT,
            ATKFEA_ATK_NUMB,
            ATKFEA_NONE,
            ATK_FEATURE_CONSTANT,
            ATK_FEATURE_NONE,
            AttackAssist,
            AttackFeature_Default,
            AttackFeature_Water,
            Common,
            Default,
            EMPTY,
            Explode,
            FIRE,
            FixedNoDef,
            Forbidden,
            HEAVY,
            HIT,
            HPAttack,
            Impact,
            Lightning,
            NONE,
            NORMAL,
            NativeAbility,
            Normal,
            Player_Electric,
            Restraint,
            RockBreaking,
            TransparentDefence,
            pdh,
            pdi,
        }

        /// <summary>
        /// None is the zero value here, yet the constructor defaults type to Normal, so an
        /// AttackData built without a type never holds this enum's default.
        /// </summary>
        public enum AttackType
        {
            None,
            ATKTPE_BLOW,
            ATKTPE_STICK,
            ATK_TYPE_BRUTAL,
            ATK_TYPE_DAMAGE,
            ATK_TYPE_PENETRATE,
            ATTACK_TYPE_SLASH,
            AT_PHYSICAL,
            AT_QTE,
            AT_TIER3,
            Assist,
            AttackType_Direct,
            AttackType_Magic,
            BIG_HIT,
            BLEEDED,
            BLOW,
            BULLET,
            BlackHole,
            Burn,
            CHEMICAL,
            COLLISION,
            Charge,
            D,
            DOT,
            Damage,
            Diadem,
            ELECTRIC,
            Electric,
            EluBigbang,
            Encase,
            Explosion,
            FIRE,
            FLOATED,
            FixPosition,
            ForceFreeze,
            Freeze,
            GRADUAL_LINEAR,
            Harf,
            Hurt,
            ICE,
            IMPACT,
            Immo,
            Immobilize,
            Melee,
            Missile,
            NORMAL,
            NORMAL_DAMAGE,
            Normal,
            NormalAttack,
            PHYSICAL,
            PROJECTILE,
            Physical,
            Raging,
            SKILL_DAMAGE,
            SLASH,
            STONE,
            ST_SuperAttack,
            Slash,
            SmallShort,
            Thunder,
            ToPlayer,
            WIND,
            X,
            pdj,
        }

        /// <summary>
        /// The constructor's default source is NPC, not None, so a hit built without a source is
        /// tagged NPC.
        /// </summary>
        public enum AttackSource
        {
            None,
            AS_CHARACTOR,
            AS_MONSTER_NEUTRAL,
            AS_OTHER,
            AS_WEAPON_FIST,
            ATKSRC_BULLET,
            ATKSRC_THROW,
            ATK_SOURCE_SKILL,
            ATK_SRC_NPC,
            ATK_SRC_PET,
            Arrow,
            AttackSource_BlastWave,
            AttackSource_BossElectBullet,
            BasicRPGArrow,
            Battle,
            Boss,
            Bullet,
            Collision,
            Default,
            ENEMY_FIRINGROD,
            EVILKING,
            Enemy,
            EnergyDamage,
            Env,
            Environment,
            Essence,
            FIREARROW,
            FIREAURA,
            FROSTYARMOR,
            GN920EarthSplit,
            GeneBallProjectile,
            GoldenDite,
            IceBallProjectile,
            KNIGHT_THUNDER,
            LavaBangOver,
            LeftHit,
            Monster,
            NONE,
            NPC,
            NPCImmoArea,
            Normal,
            OTHER,
            Other,
            PET_ATTACK_RENDER,
            PLAYER_CUR,
            PartnerSkill,
            Player,
            RS_Monster,
            RightHit,
            SKILL_BEAR_DUM,
            SKILL_BEAR_PAW,
            Skill,
            TRAP_FIRE,
            TRAP_GENERIC_MARK,
            User,
            Weapon,
            WeaponHit,
            pdr,
            pdu,
        }

        /// <summary>
        /// Normal is listed first, so it is both the zero value and the constructor's default
        /// range.
        /// </summary>
        public enum AttackRange
        {
            Normal,
            ALL,
            AR_MELEE_NARROW,
            AR_MIDDLE,
            AR_NEAR,
            AR_SMALL,
            ATKRGE_THROW,
            ATK_RANGE_LARGE,
            ATK_RANGE_MIDDLE,
            ATK_RANGE_NORMAL,
            ATK_RANGE_SMALL,
            ATTACK_RANGE2,
            Area,
            AttackRange_RightNow,
            BALL,
            BLAST,
            Big,
            Body,
            Close,
            D,
            FAR,
            Far,
            FarRange,
            GROUND,
            LONG,
            LONG_RANGE,
            Large,
            Line,
            Long,
            MIDDLE,
            Melee,
            Middle,
            Near,
            NearSp3,
            PROJECTILE_MID,
            RANDOM,
            RANGED,
            RANGE_WEAPON,
            RT_Single,
            Range0,
            Range2,
            Ranged,
            Reaching,
            SINGLE,
            SMALL,
            Short,
            Single,
            Small,
            TargetPoint,
            X,
            pdl,
            pdm,
        }

        /// <summary>
        /// As with AttackType, None is the zero value while the constructor defaults mode to
        /// Normal.
        /// </summary>
        public enum AttackMode
        {
            None,
            AM_DEADLY,
            AM_NORMAL,
            AM_Normal,
            ATKMOD_SPCL,
            ATK_MODE_INSTANT,
            ATK_MODE_OUTSIDEOFARMOR,
            ATTACK_MODE1,
            ATTACK_MODE2,
            Area,
            Attack,
            AttackMode_Default,
            Blocky,
            Bully,
            Burst,
            Chop,
            Damage,
            FIGHT,
            Hurt,
            INVALID,
            LINE,
            MELEE,
            Mode0,
            NORMAL,
            Near,
            Normal,
            Other,
            PHYSIC,
            Point,
            RANGE,
            SINGLE,
            SOLID,
            SOLO,
            ST,
            Single,
            UnSync,
            WEAK,
            pdo,
        }

        /// <summary>
        /// Normal is listed first, matching both the zero value and the constructor's default
        /// level.
        /// </summary>
        public enum AttackLevel
        {
            Normal,
            AL_CRI,
            AL_LOW,
            AL_NORMAL,
            ATKLEL_LITE,
            ATK_LEVEL_2,
            ATTACK_LEVEL2,
            ATTACK_LEVEL3,
            AttackLevel_Normal,
            BREAK_LV1,
            BREAK_LV2,
            Big,
            Bomb,
            COMMON,
            CRIT,
            Critical,
            ELEMENTAL,
            EluChase,
            Fatal,
            HEAVY,
            High,
            KillEnemy,
            L0,
            LEVEL1,
            LEVEL2,
            LEVEL_1,
            LIGHT,
            Large,
            Level1,
            Level4,
            Light,
            Low,
            MEDIUM,
            Max,
            Micro,
            MiddleFix,
            Min,
            NORMAL,
            NORMAL_LV1,
            SLIGHT,
            Small,
            Strong,
            Super,
            TAP,
            Weak,
            pds,
        }
        /// <summary>
        /// Kept as a reference; the copy constructor passes the same object on rather than cloning
        /// the entity.
        /// </summary>
        private IEntity attacker;
        /// <summary>
        /// Has two setters, abgr(float) and SetDamage, both of which overwrite it outright with no
        /// clamping.
        /// </summary>
        private float damage;
        private bool fromLeft;
        private bool showHit;
        /// <summary>
        /// Read by both aqxp and GetStaggerRatio; after construction it is written only by
        /// SetStaggerRatio.
        /// </summary>
        private float stagger;
        /// <summary>
        /// The push angle, filled from the constructor's pushDir parameter. It is kept apart from
        /// the fromLeft flag, and each SetDirection overload changes only one of the two.
        /// </summary>
        private float angle;
        private AttackFeature feature;
        private AttackType type;
        private AttackSource source;
        private AttackRange range;
        private AttackMode mode;
        private AttackLevel level;

        /// <summary>
        /// Stores every argument as given. The parameter names differ from the fields they fill:
        /// physDamage goes to damage, IsDirHorLeft to fromLeft, pushDir to angle and src to source.
        /// </summary>
        public AttackData(IEntity attacker, float physDamage, bool IsDirHorLeft, bool showHit, float stagger, float pushDir, AttackFeature feature = AttackFeature.None, AttackType type = AttackType.Normal, AttackSource src = AttackSource.NPC, AttackRange range = AttackRange.Normal, AttackMode mode = AttackMode.Normal, AttackLevel level = AttackLevel.Normal)
        {
            this.attacker = attacker;
            this.damage = physDamage;
            this.fromLeft = IsDirHorLeft;
            this.showHit = showHit;
            this.stagger = stagger;
            this.angle = pushDir;
            this.feature = feature;
            this.type = type;
            this.source = src;
            this.range = range;
            this.mode = mode;
            this.level = level;
        }

        /// <summary>
        /// Chains to the main constructor with each field of other, so the copy's damage, stagger
        /// and level can be changed without touching the original. A null other throws
        /// NullReferenceException before any field is set.
        /// </summary>
        public AttackData(AttackData other)
            : this(other.attacker, other.damage, other.fromLeft, other.showHit, other.stagger, other.angle, other.feature, other.type, other.source, other.range, other.mode, other.level)
        {
        }

        public IEntity abgp() => attacker;

        /// <summary>
        /// Reads the same field as GetDamage.
        /// </summary>
        public float aqxh() => damage;

        /// <summary>
        /// Shares its name with the angle getter abgr(), but this overload sets the damage.
        /// </summary>
        public void abgr(float value) => damage = value;

        public bool aqxi() => fromLeft;

        public bool abgq() => showHit;

        /// <summary>The knockback (stagger) force.</summary>
        public float aqxp() => stagger;

        /// <summary>
        /// Returns the push angle, not the damage that abgr(float) writes.
        /// </summary>
        public float abgr() => angle;

        public AttackFeature aqxj() => feature;

        public AttackType aqxk() => type;

        public AttackSource aqxl() => source;

        public AttackRange aqxm() => range;

        public AttackMode aqxn() => mode;

        public AttackLevel aqxo() => level;

        /// <summary>
        /// Shares its name with the attacker getter, yet this overload replaces the level; it is
        /// the only way to change the level after construction.
        /// </summary>
        public void abgp(AttackLevel value) => level = value;

        // The same members under the names other callers use.
        public float GetDamage() => damage;

        /// <summary>
        /// Writes the same field as abgr(float); a later call to either one wins.
        /// </summary>
        public void SetDamage(float value) => damage = value;

        public float GetStaggerRatio() => stagger;

        /// <summary>
        /// The only setter for stagger; no short-named counterpart exists.
        /// </summary>
        public void SetStaggerRatio(float value) => stagger = value;

        public void SetDirection(bool isLeft) => fromLeft = isLeft;

        /// <summary>
        /// Changes the push angle and leaves the left flag as it was. A call with an integer
        /// literal such as SetDirection(1) picks this overload, because int converts implicitly to
        /// float but not to bool.
        /// </summary>
        public void SetDirection(float pushAngle) => angle = pushAngle;

        /// <summary>
        /// Returns fromLeft, the same flag that aqxi returns.
        /// </summary>
        public bool IsFacingLeft() => fromLeft;
    }
}
