namespace QuavaVan
{
    /// <summary>
    /// The frosty armor a player may carry: the frosty armor buff puts it on when it begins and
    /// takes it off when it ends.
    /// </summary>
    public class FrostyArmorAbility
    {
        private bool armorOn;

        public void SetArmorStatus(bool on)
        {
            this.armorOn = on;
        }
    }
}
