using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The running stage's magnet pick-up. The player picks it up like any good.
    /// </summary>
    public class Run_Magnet : BaseGood
    {
        public Run_Magnet(Transform transform, int x, int y, int objId)
            : base(transform, EntityClassifier.run_magnet, x, y, objId, null)
        {
        }
    }
}
