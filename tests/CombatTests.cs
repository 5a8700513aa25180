/*
 * Unit tests of combat pieces: hit points under signed damage, entity type matching, a fading
 * flash and object pool reuse.
 */
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class CombatTests
    {
        /// <summary>
        /// Only the damage varies between hits, and every other attack field is fixed, so the tests
        /// isolate the effect of damage.
        /// </summary>
        private static AttackData Hit(float damage)
        {
            return new AttackData(null, damage, true, false, 0f, 0f, AttackData.AttackFeature.None, AttackData.AttackType.Normal, AttackData.AttackSource.NPC, AttackData.AttackRange.Normal, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal);
        }

        [Fact]
        public void HitPointsRunOutUnderHitsAndANegativeHitHealsNothing()
        {
            XPer hp = new XPer(100f, true);

            // With 100 hit points, a hit of -30 leaves 100 rather than 130.
            hp.acpn(DataLogicV2.abif(null, Hit(-30f)));
            Assert.Equal(100f, hp.GetCurrent());

            // Traced: 100 - 60 = 40, which is not out; a second 60 would reach -20, but the
            // current value is asserted to be 0.
            hp.acpn(DataLogicV2.abif(null, Hit(60f)));
            Assert.False(hp.arek());
            hp.acpn(DataLogicV2.abif(null, Hit(60f)));
            Assert.True(hp.arek());
            Assert.Equal(0f, hp.GetCurrent());
        }

        [Fact]
        public void EntityTypesMatchTheirFamilyOnly()
        {
            // These values are used as given: archer is asserted to match the NPC family and
            // player is asserted not to.
            const int npcFamily = 805306368;
            const int archer = 805306880;
            const int player = 1073741824;

            Assert.True(EntityClassifier.MatchAssignation(archer, npcFamily));
            Assert.False(EntityClassifier.MatchAssignation(player, npcFamily));
            Assert.True(EntityClassifier.EntityHasTag(archer, new[] { player, archer }));
            Assert.False(EntityClassifier.EntityHasTag(archer, new[] { player }));
            // Here the family value is tested against a list that holds archer, the reverse of the
            // check with MatchAssignation.
            Assert.True(EntityClassifier.EntityHasTagFlag(npcFamily, new[] { archer }));
            Assert.False(EntityClassifier.EntityHasTagFlag(player, new[] { archer }));
        }

        [Fact]
        public void AFadeAwayFlashKeepsItsColourAndRecollectingRestoresTheRest()
        {
            StandIn.Reset();
            Renderer renderer = new GameObject("particle").AddComponent<MeshRenderer>();
            Color clear = new Color(1f, 1f, 1f, 0f);
            Flasher fade = new Flasher(renderer, clear, 0.1f, 0.1f, 0f, skipState: Flasher.FlashState.Off);

            // Five frames of 0.1 s give 0.5 s of game time, with Update called after each frame.
            // The flash then has to have stopped and left the renderer clear.
            fade.StartFlash(1);
            for (int i = 0; i < 5; i++)
            {
                StandIn.Frame(0.1f);
                fade.Update();
            }
            Assert.False(fade.IsFlashing());
            Assert.Equal(clear, renderer.materials[0].GetColor("_Color"));

            fade.mp();
            Assert.Equal(Color.white, renderer.materials[0].GetColor("_Color"));
        }

        [Fact]
        public void PooledObjectsAreReusedBeforeNewOnesAreMade()
        {
            // The first get has no pooled object, so the factory makes one. After AddObject, the
            // next get returns that same object, and the pool is empty again, so the third get
            // makes a new one.
            ObjectPool<object> pool = new ObjectPool<object>();
            object first = pool.GetObject(() => new object());
            pool.AddObject(first);
            Assert.Same(first, pool.GetObject(() => new object()));
            Assert.NotSame(first, pool.GetObject(() => new object()));
        }
    }
}
