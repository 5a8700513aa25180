/*
 * A pet that, beside a character, shuttles along x in two-second legs: each leg lerps 300 units
 * from where the last one ended, then the pet flips and heads back. On legs where IsFaceRight is
 * true (x scale below zero) the target height drops by up to 200; other legs return to the start
 * height. Depth switches with the facing, and near the end of a return leg SetEmotion may pause
 * the pet. Without a character it is enlarged and sits at bornPos.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_03 : BasePetAvatar
    {
        private const float INTERNAL_TIME = 2.0f;
        private const float MAX_OFFSET_X = 300.0f;
        private const float MAX_OFFSET_Y = 200.0f;
        
        private Vector3 sourcePos;
        private Vector3 targetPos;
        private float timer = 0;
        private float originalY;
        
        public PetAvatar_03(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            tranGameobject.SetLocalRotation(-180f);
            // Under this class's sign rule, FaceRight(false) leaves the x scale positive.
            FaceRight(false);

            if (character == null)
            {
                tranGameobject.localScale *= 1.2f;
                bornPos += new Vector3(-20, -60,0);
                emotionPos = new Vector3(-90, 180, 0);
                
                // FaceRight only flips when the side differs, and scaling by 1.2 keeps the sign,
                // so this leaves the facing as set above.
                FaceRight(false);
            }
            
            if (character != null)
            {
                tranGameobject.localScale *= 0.64f * character.GetTransform().localScale.z;
                bornPos += new Vector3(-320, 200, 0);
                tranGameobject.position = (character != null ? character.GetTransform().position : Vector3.zero) + bornPos;
                // Height the return legs come back to.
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
                // x and y come only from the lerp, so after construction they do not follow the
                // character's later moves; only z is re-based on the character.
                timer += Time.deltaTime;

                // Runs before the flip check so it can snap the timer to the end of the leg.
                SetEmotion();
                
                if (timer > INTERNAL_TIME)
                {
                    timer = 0;
                    ExecFaceRight();
                    RefreshVelocity();
                }
                
                tranGameobject.position = Vector3.Lerp(sourcePos, targetPos, timer / INTERNAL_TIME);
                ExecOffsetBorder(!IsFaceRight());
            }
        }
        
        private void RefreshVelocity()
        {
            // Example: not facing right gives sign 1, so the target is x + 300 at originalY; after
            // the flip, sign -1 gives x - 300 and a y lowered by a random 0 to 200.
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
            // When under 0.05 s of a return leg remains, the timer is set to exactly 2, so the
            // lerp reaches the target. The flip waits for a later frame, and half the time a
            // ten-second pause starts first.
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
