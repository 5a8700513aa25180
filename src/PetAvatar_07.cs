/*
 * Beside a character, the pet runs a 4-second loop: x sweeps from -70 to 70 and back around the
 * character's x plus 20, and y follows a sine wave of height 20 around 100 above the character.
 * Throughout, z is held at the max depth. Without a character it rests at bornPos.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_07 : BasePetAvatar
    {
        private const float RIGHT_Z_ANGLE = 4.0f;
        private const float RIGHT_MIN_X = 140f;
        private const float RIGHT_OFFSET_Y = 20f;
        private float rotTimer;
        
        public PetAvatar_07(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            tranGameobject.localScale *= (character != null ? 0.556f * character.GetTransform().localScale.z : 0.9f);
            bornPos += new Vector3(-20, (character != null ? 65 : -90), 0);

            emotionPos = new Vector3(200, 350, 100);
            
            // Places the pet once at construction, using the offsets just set.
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
                    // t is rotTimer / 2 on both halves; rotTimer 1 gives x 0 going out and 3 gives
                    // x 0 coming back.
                    xOffset = Mathf.Lerp(-RIGHT_MIN_X / 2, RIGHT_MIN_X / 2, RIGHT_Z_ANGLE / 2 * rotTimer / RIGHT_Z_ANGLE);
                }
                else
                {
                    xOffset = Mathf.Lerp(RIGHT_MIN_X / 2, -RIGHT_MIN_X / 2, 
                        (RIGHT_Z_ANGLE / 2 * rotTimer - RIGHT_Z_ANGLE) / RIGHT_Z_ANGLE);
                }

                // sin(x / 140 * 2π) makes one full wave over the 140-unit sweep; x 35 gives 20 on
                // the way out and -20 on the way back.
                float yOffset = RIGHT_OFFSET_Y * Mathf.Sin((xOffset / RIGHT_MIN_X) * 2 * Mathf.PI)
                                *  (rotTimer > (RIGHT_Z_ANGLE / 2) ? -1 : 1);
                this.tranGameobject.position = character.GetTransform().position + 
                                               new Vector3(xOffset + 20, yOffset + 100, 0);

                ExecOffsetBorder(true);
            }
        }
    }
}
