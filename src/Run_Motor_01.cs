using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The running stage's motor pick-up. The player picks it up like any good.
    /// </summary>
    public class Run_Motor_01 : BaseGood
    {
        public Run_Motor_01(Transform transform, int x, int y, int objId)
            : base(transform, EntityClassifier.run_mortor01, x, y, objId, null)
        {
        }
    }
}
