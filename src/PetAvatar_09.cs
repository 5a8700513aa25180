/*
 * Beside a character, holds the pet near the character's position offset by -110 in x and -20 in
 * y, drifting only ±5 in x over a 4-second loop with no vertical wave. Throughout, z stays at the
 * max depth, which is raised to 10 here. Without a character it rests at bornPos, and facing uses
 * the inverted sign rule.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_09 : BasePetAvatar
    {
        private const float RIGHT_Z_ANGLE = 4.0f;
        private const float RIGHT_MIN_X = 10f;
        private const float RIGHT_OFFSET_Y = 00f;
        private float rotTimer;
        
        public PetAvatar_09(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            // Sets the x scale back to the positive z scale, undoing the base constructor's
            // mirroring.
            tranGameobject.SetLocalScaleX(tranGameobject.localScale.z);
            // Example: standalone, the scale becomes 1.6 * 0.9 = 1.44 times its value.
            tranGameobject.localScale *= 1.6f * (character != null ? 0.556f * character.GetTransform().localScale.z : 0.9f);
            bornPos += new Vector3(character != null ? -150 : -20, (character != null ? -60 : -50), 0);

            emotionPos = new Vector3(80f, 130, 43);
            
            // Set before SetTranPos below, so the first placement already uses depth 10.
            borderMaxOffset = 10;
            
            // 这宠物的尾巴居然自带了特效，那就关闭吧
            ParticleSystem[] particles =
                tranGameobject.GetComponentsInChildren<ParticleSystem>();
            // Without includeInactive only active particle systems are found; the GameObject of
            // each one found is deactivated.
            foreach (ParticleSystem particle in particles)
            {
                particle.gameObject.SetActive(false);
            }
            
            SetTranPos();
        }
        
        protected override void SetTranPos()
        {
            base.SetTranPos();
            
            if (null != character)
            {
                rotTimer += Time.deltaTime;
                if (rotTimer > RIGHT_Z_ANGLE)
                {
                    rotTimer = 0;
                }
                
                float xOffset;
                if (rotTimer < RIGHT_Z_ANGLE / 2)
                {
                    xOffset = Mathf.Lerp(-RIGHT_MIN_X / 2, RIGHT_MIN_X / 2, RIGHT_Z_ANGLE / 2 * rotTimer / RIGHT_Z_ANGLE);
                }
                else
                {
                    xOffset = Mathf.Lerp(RIGHT_MIN_X / 2, -RIGHT_MIN_X / 2, 
                        (RIGHT_Z_ANGLE / 2 * rotTimer - RIGHT_Z_ANGLE) / RIGHT_Z_ANGLE);
                }

                // With RIGHT_OFFSET_Y at 0 this is always 0, so y is the character's y minus 20.
                float yOffset = RIGHT_OFFSET_Y * Mathf.Sin((xOffset / RIGHT_MIN_X) * 2 * Mathf.PI)
                                *  (rotTimer > (RIGHT_Z_ANGLE / 2) ? -1 : 1);
                this.tranGameobject.position = character.GetTransform().position + 
                                               new Vector3(xOffset - 110, yOffset - 20, 0);

                ExecOffsetBorder(true);
            }
        }
        
        protected override bool IsFaceRight()
        {
            return tranGameobject.localScale.x < 0;
        }
    }
}
