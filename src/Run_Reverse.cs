using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The running stage's reverse pick-up. The player picks it up like any good.
    /// </summary>
    public class Run_Reverse : BaseGood
    {
        public Run_Reverse(Transform transform, int x, int y, int objId)
            : base(transform, EntityClassifier.run_reverse, x, y, objId, null)
        {
        }
    }
}
