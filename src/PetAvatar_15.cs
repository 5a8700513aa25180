/*
 * Beside a character, the pet alternates two-second legs of 300 units along x, reversing its x
 * scale each time a leg ends. When IsFaceRight is true (x scale below zero) the leg ends at a
 * random height up to 200 below the start; otherwise it returns to the start height. Depth follows
 * the facing through ExecOffsetBorder. Close to the end of a return leg, SetEmotion can start a
 * ten-second pause. Without a character it is scaled by 1.2 and stays at bornPos.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_15 : BasePetAvatar
    {
        private const float INTERNAL_TIME = 2.0f;
        private const float MAX_OFFSET_X = 300.0f;
        private const float MAX_OFFSET_Y = 200.0f;
        
        private Vector3 sourcePos;
        private Vector3 targetPos;
        private float timer = 0;
        private float originalY;

        public PetAvatar_15(GameObject prefab, int cameraIndex, Vector3 pos,
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            tranGameobject.SetLocalRotation(-180f);
            // With this class's inverted sign rule, FaceRight(false) leaves the x scale positive.
            FaceRight(false);

            if (character == null)
            {
                tranGameobject.localScale *= 1.2f;
                bornPos += new Vector3(-20, -60, 0);
                emotionPos = new Vector3(-100, 170, 0);

                // Nothing changes here: the facing was already set above and scaling by 1.2 keeps
                // the sign.
                FaceRight(false);
            }

            if (character != null)
            {
                tranGameobject.localScale *= 0.64f * character.GetTransform().localScale.z;
                // The start is 320 left and 200 up from the character; originalY keeps that height
                // for the return legs.
                bornPos += new Vector3(-320, 200, 0);
                tranGameobject.position = (character != null ? character.GetTransform().position : Vector3.zero) + bornPos;
                originalY = tranGameobject.position.y;

                ExecOffsetBorder(true);
                RefreshVelocity();
            }
        }
        
        protected override void SetTranPos()
        {
            if (character == null)
            {
                base.SetTranPos();
            }
            
            if (character != null)
            {
                // The lerp alone sets x and y, so they do not follow the character after
                // construction; z is re-based on it each frame.
                timer += Time.deltaTime;
                
                // Must come before the flip check so a snapped timer lands exactly on the leg's
                // end.
                SetEmotion();
                
                if (timer > INTERNAL_TIME)
                {
                    timer = 0;
                    ExecFaceRight();
                    RefreshVelocity();
                }
                
                // t is timer / 2, from 0 at the leg's start to 1 at its end.
                tranGameobject.position = Vector3.Lerp(sourcePos, targetPos, timer / INTERNAL_TIME);
                ExecOffsetBorder(!IsFaceRight());
            }
        }

        private void RefreshVelocity()
        {
            // Example: with a positive x scale the sign is 1 and the target lies 300 further along
            // x at originalY; after the flip it heads back 300 and dips by a random 0 to 200.
            int sign = IsFaceRight() ? -1 : 1;
            
            sourcePos = tranGameobject.position;
            targetPos = sourcePos;
            targetPos.x += sign * MAX_OFFSET_X;
            
            if (IsFaceRight())
            {
                targetPos.y = originalY - MAX_OFFSET_Y * UnityEngine.Random.value;
            }
            else
            {
                targetPos.y = originalY;
            }
        }
        
        protected override bool IsFaceRight()
        {
            return tranGameobject.localScale.x < 0;
        }

        protected override void SetEmotion()
        {
            // In the last 0.05 s of a return leg the timer is set to exactly 2, so the pet reaches
            // its target; half the time a ten-second pause also starts before the next flip.
            if (INTERNAL_TIME - timer > 0)
            {
                if (INTERNAL_TIME - timer < 0.05f)
                {
                    if (!IsFaceRight())
                    {
                        if (UnityEngine.Random.value > 0.5f)
                        {
                            emotionWaitTimer = 10;
                        }
                        
                        timer = INTERNAL_TIME;
                    }
                }
            }
        }
    }
}
