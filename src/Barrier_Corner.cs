/*
 * A barrier that also carries an NPC_420.POS value and owns a shuriken particle placed just in
 * front of it. The constructor takes the particle from the level's particle factory and switches
 * its shader. Break returns the particle to the same factory before the barrier counts as broken.
 */
using UnityEngine;
namespace QuavaVan
{
    public class Barrier_Corner : BaseBarrier
    {
        private const int BARRIER_CORNER_ID = 271582208;
        private NPC_420.POS m_Pos;
        BaseShurikenParticle m_Particle;
        public Barrier_Corner(UnityEngine.Transform src, int x, int y, NPC_420.POS pos, int z) : base(src, Barrier_Corner.BARRIER_CORNER_ID, x, y, z)
        {
            m_Pos = pos;

            // Particle kind 56 is placed 2 units further along Z than the barrier, and Break must
            // hand it back under the same kind number.
            this.m_Particle = MonoBasicLevel.levelManager.GetParticleFactory().CreateShurikenParticle(56, this.m_transform.position + new Vector3(0, 0, 2));
            this.m_Particle.GetGO().renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
        }

        public override void Break()
        {
            base.Break();
            // Nulling the field after the factory call makes a second Break skip it, so the
            // particle is returned only once.
            if (null != this.m_Particle)
            {
                MonoBasicLevel.levelManager.GetParticleFactory().DestroyShurikenParticle(56, this.m_Particle);
                this.m_Particle = null;
            }
        }

        public NPC_420.POS GetPos()
        {
            return m_Pos;
        }
    }
}
