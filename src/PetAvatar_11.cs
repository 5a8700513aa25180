/*
 * PetAvatar_03 behaviour with rotation reset to 0, 1.1 times the size, its own icon place, and the
 * animator set to State 21 at Speed 300.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_11 : PetAvatar_03
    {
        public PetAvatar_11(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            this.tranGameobject.SetLocalRotation(0f);
            this.tranGameobject.localScale *= 1.1f;
            emotionPos = new Vector3(90, 180, 0);
            
            // The animator is used without a null check, so the prefab needs an Animator.
            animator.SetInteger("State", 21); 
            animator.SetLayerWeight(1, 1); 
            animator.SetFloat("Speed", 300); 
        }
    }
}
