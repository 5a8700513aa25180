namespace QuavaVan
{
    /// <summary>An elite whose protective cover shields the NPC; _CoverState 0 is the cover up.</summary>
    public class BaseProtectCoverElite : BaseElite
    {
        protected int _CoverState;

        public BaseProtectCoverElite(BaseNPC npc) : base(npc)
        {
        }
    }
}
