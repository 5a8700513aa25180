/*
 * A destination kind that only fixes its type id and keeps all BaseDestination behaviour.
 */
namespace QuavaVan
{
    public class Destination_01 : BaseDestination
    {
        private const int DESTINATION_01_ID = 272695552;
        public Destination_01(UnityEngine.Transform src, int x, int y, int z) : base(src, Destination_01.DESTINATION_01_ID, x, y, z)
        {
        }
    }
}
