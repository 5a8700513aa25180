namespace QuavaVan
{
    /// <summary>
    /// Takes the reports of the level's buttons by code (the snapshot button reports 5 when it is
    /// released) and keeps the last one reported.
    /// </summary>
    public class JumpDirector
    {
        public int LastButtonCode { get; private set; }

        public void OnSaveMeButtonClick(int buttonCode)
        {
            this.LastButtonCode = buttonCode;
        }
    }
}
