/*
 * Configures a seal area from the given damage, duration and size, and can move it to a given
 * point.
 */
namespace QuavaVan
{
    public class NPCSealArea : BossSealArea
    {
        public NPCSealArea(UnityEngine.GameObject obj, int x, int z, int id, float damage, float duration, int size) : base(obj, x, z, id)
        {
            lgx = damage;
            lhb = duration;
            lgw = duration;
            lha = size;
        }

        /// <summary>
        /// Passes position.x to aopq and position.z minus 1 to aops.
        /// </summary>
        public void mrk(UnityEngine.Vector3 position)
        {
            knf.aopq(position.x);
            knf.aops(position.z - 1f);
        }
    }
}
