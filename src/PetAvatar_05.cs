/*
 * PetAvatar_03 movement with depth offsets of +1 and -3, taking effect from the first SetTranPos
 * after construction.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_05 : PetAvatar_03
    {
        public PetAvatar_05(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            borderMaxOffset = 1;
            borderMinOffset = -3;
        }
    }
}
