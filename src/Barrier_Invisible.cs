/*
 * A barrier whose attack range can be fixed per instance. When no range is given, it falls back to
 * the data table like any other barrier.
 */
using UnityEngine;
namespace QuavaVan
{
    public class Barrier_Invisible : BaseBarrier
    {
        private const int BARRIER_INVISIBLE_ID = 271581696;
        /// <summary>
        /// Null means the table value is used. Only GetAttackRange reads this field; the other
        /// range getters still use the table.
        /// </summary>
        private int? attackRange;
        public Barrier_Invisible(UnityEngine.Transform src, int x, int y, int z, int? attackRange = default(int?)) : base(src, Barrier_Invisible.BARRIER_INVISIBLE_ID, x, y, z)
        {
            this.attackRange = attackRange;
        }
        public override int GetAttackRange()
        {
            if (attackRange.HasValue)
            {
                return attackRange.Value;
            }
            return StaticObjectData.GetAttackRange(m_id);
        }
    }
}
