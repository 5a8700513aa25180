using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Base of the cut-in prefabs' scripts: a cut-in is told which side it enters from, and a
    /// subclass finds the parts it animates there.
    /// </summary>
    public class MonoBaseCutInScripts : MonoBehaviour
    {
        public virtual void InitLeft(bool isLeft)
        {
        }
    }
}
