/*
 * Shows the purify particle on jyz for the buff's time by calling jyz.uap with the same path,
 * passing true in Begin and false in End.
 */
namespace QuavaVan
{
    public class PurifyBuff : BasePlayerBuff
    {
        public PurifyBuff(float time, BasicPlayer player) : base(time, player, 37)
        {
        }

        public override void Begin()
        {
            jyz.uap("Effect/PureParticle/PurifyParticle", true, null);
        }

        protected override void OnUpdate()
        {
        }

        public override void End()
        {
            jyz.uap("Effect/PureParticle/PurifyParticle", false, null);
        }
    }
}
