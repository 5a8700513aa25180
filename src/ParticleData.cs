using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The particle table, one entry for each particle type: the prefab path (hmh), the loaded
    /// prefab slot (hmi), the pool size (hmj), the number of numbered children (hmk), the clip
    /// (hml, also ANIM_NAME and allPrefabs) and the lifetime (hmm, also DURATION); the speed and
    /// scale ranges of the flying pieces; and the fade colours of the effects.
    /// </summary>
    public static class ParticleData
    {
        /// <summary>A particle type's clip, usable wherever its name is.</summary>
        public class Prefab
        {
            public readonly string name;

            public Prefab(string name)
            {
                this.name = name;
            }

            public static implicit operator string(Prefab prefab) => prefab.name;
        }

        public const int TypeCount = 64;

        public static readonly string[] hmh = Fill(i => "Effect/Particle/Particle" + i);
        // The loaded prefab slots are 1..51 (ParticleManager); which slot each id past 51 shares is
        // not known, so those ids share the last one (placeholder).
        public static readonly int[] hmi = Fill(i => Mathf.Min(i, 51));
        public static readonly int[] hmj = Fill(i => 4);
        public static readonly int[] hmk = Fill(i => 1);
        public static readonly string[] hml = Fill(i => "Particle" + i);
        public static readonly float[] hmm = Fill(i => 1f);
        public static readonly string[] ANIM_NAME = hml;
        public static readonly float[] DURATION = hmm;
        public static readonly Prefab[] allPrefabs = Fill(i => new Prefab(hml[i]));

        // Speed ranges (min, max) of flying pieces by index, their depth speed, their scale and
        // their starting scale.
        public static readonly Vector2[] hmn = new Vector2[] { new Vector2(-300f, 300f), new Vector2(-600f, 600f), new Vector2(-900f, 900f) };
        public static readonly Vector2[] hmo = new Vector2[] { new Vector2(300f, 900f), new Vector2(600f, 1200f), new Vector2(900f, 1500f) };
        public static readonly Vector2 hmp = new Vector2(-100f, 100f);
        public static readonly Vector2 hmq = new Vector2(0.8f, 1.2f);
        public static readonly Vector2 hmr = new Vector2(0.3f, 0.5f);

        public static readonly Color BOSS_SELF_ELECT_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color BOSS_SPEAR_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color BOSS_SUMMON_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color BOSS_SWIRL_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color BOSS_TRANSFORM_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color CONTAINER_EXPLODE_FLASH_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color DECAPITATE_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color ELECT_SNIPER_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color FREEZE_EXPLODE_FLASH_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color FREEZE_GROUND_FLASH_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color INSTANT_KILL_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color NPC270_FIRE_SMOKE_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color NPC420_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color NPCBLIND_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color NPCBOMB_EXPLODE_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color NPCSUMMONED_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color NPC_SPRING_COLOR = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hms = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hmu = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hmv = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hna = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hnc = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hnj = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hnm = new Color(1f, 1f, 1f, 0f);
        public static readonly Color hnr = new Color(1f, 1f, 1f, 0f);

        private static T[] Fill<T>(System.Func<int, T> value)
        {
            T[] table = new T[TypeCount];
            for (int i = 0; i < table.Length; i++)
                table[i] = value(i);
            return table;
        }
    }
}
