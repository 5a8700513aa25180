using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The running stage's shield pick-up. The player picks it up like any good.
    /// </summary>
    public class Run_Shield : BaseGood
    {
        public Run_Shield(Transform transform, int x, int y, int objId)
            : base(transform, EntityClassifier.run_shield, x, y, objId, null)
        {
        }
    }
}
