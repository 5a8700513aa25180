/*
 * A pet that, beside a character, swings along a 4-second elliptical loop near the character while
 * its animator is in a run state, and with no character stays at bornPos like the base pet.
 * SetupFace builds five expression faces from Pet_01_Data eyelid tables over a private copy of the
 * skin mesh. Each time the loop completes, SetEmotion may pause movement for ten seconds and move
 * the pet to the min depth.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_01 : BasePetAvatar
    {
        private const float RIGHT_Z_ANGLE = 4.0f;
        private const float RIGHT_MIN_Z = 300.0f;
        private float rotTimer;
        
        public PetAvatar_01(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {
            // With a character the scale is 0.64 times the character's z scale, else a fixed 1.43;
            // SetupFace has already run from the base constructor by this point.
            tranGameobject.localScale *= (character != null ? 0.64f * character.GetTransform().localScale.z : 1.43f);
            bornPos += new Vector3(character != null ? -280 : 0, (character != null ? 0 : 10), 0);

            emotionPos = new Vector3(90, 130, 0);
            
            // Places the pet once at construction and puts it at the max depth; ExecOffsetBorder
            // does nothing without a character.
            SetTranPos();
            ExecOffsetBorder(true);
        }
        
        protected override void SetupFace()
        {
            // Needs a direct child named Pet_Skin with a SkinnedMeshRenderer; copying the shared
            // mesh keeps this instance's face edits away from other users of the same asset.
            SkinnedMeshRenderer render = tranGameobject.Find("Pet_Skin").renderer as SkinnedMeshRenderer;
            Mesh sharedMesh = Object.Instantiate(render.sharedMesh) as Mesh;
            render.sharedMesh = sharedMesh;
            
            List<BaseCharacterFace> faces = new List<BaseCharacterFace>();
            
            Vector2[] translate = new Vector2[4];
            // Copying into a fresh four-element array means the up table may hold at most four
            // points; the down table is passed as is.
            Pet_01_Data.EYELID_UP_NORMAL.CopyTo(translate, 0);
            float[] probability = new float[1];
            int[] sequence = new int[1];
            faces.Add(new BaseCharacterFace(1,
                0,
                0.1f, 
                translate,
                Pet_01_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            translate = new Vector2[8];
            // The blink face holds eight points, up blink in slots 0-3 and down blink in 4-7, with
            // two probability and sequence entries.
            Pet_01_Data.EYELID_UP_BLINK.CopyTo(translate, 0);
            Pet_01_Data.EYELID_DOWN_BLINK.CopyTo(translate, 4);
            probability = new float[]{0, 0.1f};
            sequence = new int[]{0, 1};
            faces.Add(new BaseCharacterFace(2,
                1,
                0.125f, 
                translate, 
                Pet_01_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            translate = new Vector2[4];
            Pet_01_Data.EYELID_UP_BLINK.CopyTo(translate, 0);
            probability = new float[1];
            sequence = new int[1];
            faces.Add(new BaseCharacterFace(3,
                3,
                1.6f, 
                translate, 
                Pet_01_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            translate = new Vector2[4];
            Pet_01_Data.EYELID_UP_EMBARRASSED.CopyTo(translate, 0);
            probability = new float[1];
            sequence = new int[1];
            faces.Add(new BaseCharacterFace(4,
                2,
                3.5f, 
                translate, 
                Pet_01_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            translate = new Vector2[4];
            Pet_01_Data.EYELID_DOWN_BLINK.CopyTo(translate, 0);
            probability = new float[1];
            sequence = new int[1];
            faces.Add(new BaseCharacterFace(Pet_01_Data.expressionStateName, Pet_01_Data.expressionStateType, 1.6f,
                translate, Pet_01_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            // The manager gets the copied mesh, the one now assigned to the renderer.
            petFaceManager = new CharacterFaceManager(faces, 1, sharedMesh);
        }
        
        protected override void SetTranPos()
        {
            base.SetTranPos();
            
            // The animator is read without a null check, so a pet with a character needs an
            // Animator; the loop only advances in either run state of layer 0.
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            if (null != character && (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_01Run") 
                                    ||stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_02Run")))
            {
                rotTimer += Time.deltaTime;
                // After 4 seconds the loop restarts at 0 and SetEmotion may start a pause.
                if (rotTimer > RIGHT_Z_ANGLE)
                {
                    SetEmotion();
                    rotTimer = 0;
                }
                        
                float xOffset;
                // Both lerps use rotTimer / 2 as t. For rotTimer 0 to 2, t goes 0 to 1 and x moves
                // from -150 to 150; for 2 to 4, t = rotTimer / 2 - 1 goes 0 to 1 and x moves back.
                // rotTimer 1 and 3 both give x 0.
                if (rotTimer < RIGHT_Z_ANGLE / 2)
                {
                    xOffset = Mathf.Lerp(-RIGHT_MIN_Z / 2, RIGHT_MIN_Z / 2, RIGHT_Z_ANGLE / 2 * rotTimer / RIGHT_Z_ANGLE);
                }
                else
                {
                    xOffset = Mathf.Lerp(RIGHT_MIN_Z / 2, -RIGHT_MIN_Z / 2, 
                        (RIGHT_Z_ANGLE / 2 * rotTimer - RIGHT_Z_ANGLE) / RIGHT_Z_ANGLE);
                }

                // y = y(max) * sqrt{1 - x^2/z^2}
                float maxY = RIGHT_MIN_Z / 2;
                // Peak height is 150 / 8 = 18.75: x 0 gives 18.75 and x ±150 gives 0, with the
                // upper arc on the outward half and the lower arc on the return.
                float ellipseY = (maxY / 8) * Mathf.Sqrt(1 - (xOffset * xOffset) / (maxY * maxY)) 
                                 * (rotTimer > (RIGHT_Z_ANGLE / 2) ? -1 : 1);
                
                // z is +2 or -2 from the character, the same as the default depth offsets, so the
                // pet passes one side and then the other.
                float zOffset = (rotTimer > (RIGHT_Z_ANGLE / 2) ? -2 : 2);
                tranGameobject.position = character.GetTransform().position +
                                          new Vector3(xOffset + 40, ellipseY + 5, zOffset);

                // Keeps the scale's magnitude but makes x negative going out and positive coming
                // back.
                float yDriection = Mathf.Abs(tranGameobject.localScale.x) *
                                   (rotTimer > (RIGHT_Z_ANGLE / 2) ? 1 : -1);
                this.tranGameobject.SetLocalScaleX(yDriection);
            }
        }
        
        /// <summary>
        /// Like the base rule, but a pause also moves the pet to the min depth, where it stays
        /// until movement resumes and SetTranPos overwrites z.
        /// </summary>
        protected override void SetEmotion()
        {
            if (UnityEngine.Random.value > 0.5f)
            {
                emotionWaitTimer = 10;
                ExecOffsetBorder(false);
            }
        }
    }
}
