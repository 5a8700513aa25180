/*
 * Behaves exactly as PetAvatar_11; its constructor only passes the arguments to the base.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_12 : PetAvatar_11
    {
        public PetAvatar_12(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {

        }
    }
}
