using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The running stage's guard pick-up. The player picks it up like any good.
    /// </summary>
    public class Run_Houmu : BaseGood
    {
        public Run_Houmu(Transform transform, int x, int y, int objId)
            : base(transform, EntityClassifier.run_houmu, x, y, objId, null)
        {
        }
    }
}
