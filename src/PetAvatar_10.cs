/*
 * Behaves exactly as PetAvatar_09; its constructor only passes the arguments to the base.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_10 : PetAvatar_09
    {
        public PetAvatar_10(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {

        }
    }
}
