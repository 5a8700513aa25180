namespace QuavaVan
{
    /// <summary>
    /// Shows the purify particle on the owner for the buff's duration.
    /// </summary>
    public class PurifyBuff : BasePlayerBuff
    {
        public PurifyBuff(float time, BasicPlayer player) : base(time, player, 37)
        {
        }

        public override void __nef6cbd2161eaea7943ce8693()
        {
            jyz.uap("Effect/PureParticle/PurifyParticle", true, null);
        }

        protected override void __n4a64a107f0cb32536e5bce6c()
        {
        }

        public override void __n084fed08b978af4d7d196a74()
        {
            // Turns the particle off with the same path it was turned on with.
            jyz.uap("Effect/PureParticle/PurifyParticle", false, null);
        }
    }
}
