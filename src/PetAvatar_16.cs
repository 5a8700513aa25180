/*
 * Behaves exactly as PetAvatar_15; its constructor only passes the arguments to the base.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_16 : PetAvatar_15
    {
        public PetAvatar_16(GameObject prefab, int cameraIndex, Vector3 pos,
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
        }
    }
}
