/*
 * Behaves exactly as PetAvatar_13; its constructor only passes the arguments to the base.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_14 : PetAvatar_13
    {
        public PetAvatar_14(GameObject prefab, int cameraIndex, Vector3 pos,
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
        }
    }
}
