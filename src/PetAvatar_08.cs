/*
 * Behaves exactly as PetAvatar_07; its constructor only passes the arguments to the base.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_08 : PetAvatar_07
    {
        public PetAvatar_08(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            
        }
    }
}
