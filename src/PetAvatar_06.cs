/*
 * Behaves exactly as PetAvatar_03; its constructor only passes the arguments to the base.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_06 : PetAvatar_03
    {
        public PetAvatar_06(GameObject prefab, int cameraIndex, Vector3 pos,
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
             
        }
    }
}
