/*
 * Builds and moves the pet exactly as PetAvatar_01, whose run-state check also accepts Pet_02Run;
 * only the face setup differs, reading its eyelid tables and fifth-face constants from
 * Pet_02_Data. This override runs from the base constructor, before PetAvatar_01 scales and places
 * the pet.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class PetAvatar_02 : PetAvatar_01
    {
        public PetAvatar_02(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta) : base(prefab, cameraIndex, pos, character, petMeta)
        {

        }
        
        protected override void SetupFace()
        {
            // Needs a direct Pet_Skin child with a SkinnedMeshRenderer; the mesh copy gives this
            // instance its own vertices for face changes.
            SkinnedMeshRenderer render = tranGameobject.Find("Pet_Skin").renderer as SkinnedMeshRenderer;
            Mesh sharedMesh = Object.Instantiate(render.sharedMesh) as Mesh;
            render.sharedMesh = sharedMesh;
            
            List<BaseCharacterFace> faces = new List<BaseCharacterFace>();
            
            Vector2[] translate = new Vector2[4];
            // Copying into a fresh array of four means each up table may hold at most four points.
            Pet_02_Data.EYELID_UP_NORMAL.CopyTo(translate, 0);
            float[] probability = new float[1];
            int[] sequence = new int[1];
            faces.Add(new BaseCharacterFace(1,
                0,
                0.1f, 
                translate,
                Pet_02_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            // Blink face: up-blink points fill slots 0-3 and down-blink points fill slots 4-7.
            translate = new Vector2[8];
            Pet_02_Data.EYELID_UP_BLINK.CopyTo(translate, 0);
            Pet_02_Data.EYELID_DOWN_BLINK.CopyTo(translate, 4);
            probability = new float[]{0, 0.1f};
            sequence = new int[]{0, 1};
            faces.Add(new BaseCharacterFace(2,
                1,
                0.125f, 
                translate, 
                Pet_02_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            translate = new Vector2[4];
            Pet_02_Data.EYELID_UP_BLINK.CopyTo(translate, 0);
            probability = new float[1];
            sequence = new int[1];
            faces.Add(new BaseCharacterFace(3,
                3,
                1.6f, 
                translate, 
                Pet_02_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            translate = new Vector2[4];
            Pet_02_Data.EYELID_UP_EMBARRASSED.CopyTo(translate, 0);
            probability = new float[1];
            sequence = new int[1];
            faces.Add(new BaseCharacterFace(4,
                2,
                3.5f, 
                translate, 
                Pet_02_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            translate = new Vector2[4];
            Pet_02_Data.EYELID_DOWN_BLINK.CopyTo(translate, 0);
            probability = new float[1];
            sequence = new int[1];
            // The fifth face takes its state values from Pet_02_Data's constants rather than a
            // literal number.
            faces.Add(new BaseCharacterFace(Pet_02_Data.expressionStateName, Pet_02_Data.expressionStateType, 1.6f,
                translate, Pet_02_Data.EYELID_DOWN_NORMAL, 
                probability, sequence));
            
            petFaceManager = new CharacterFaceManager(faces, 1, sharedMesh);
        }
    }
}
