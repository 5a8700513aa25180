/*
 * A barrier kind that adds nothing of its own and only hands its fixed type id to BaseBarrier.
 */
namespace QuavaVan
{
    /**
    * 障碍物
    */
    public class Barrier_01 : BaseBarrier
    {
        private const int BARRIER_01_ID = 271581440;
        public Barrier_01(UnityEngine.Transform src, int x, int y, int z) : base(src, Barrier_01.BARRIER_01_ID, x, y, z)
        {
        }
    }
}
