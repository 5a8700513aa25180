/*
 * Drives one pet model on the HUD layer, either beside a character figure or on its own when
 * character is null. The constructor prepares the model: its face, a mirrored x scale,
 * per-renderer material settings, the layer, and a skipped birth animation. After that, DoUpdate
 * runs once per frame. It moves the pet through the virtual SetTranPos unless a pause
 * (emotionWaitTimer) is running, and advances random facial expressions. For a standalone pet
 * marked ready, it also keeps a mood icon that matches PetMeta's emotion value. Subclasses
 * override SetupFace, SetTranPos, SetEmotion and IsFaceRight, and the depth helpers place the pet
 * at the character's z plus borderMaxOffset or borderMinOffset.
 */
using UnityEngine;

namespace QuavaVan
{
    public partial class BasePetAvatar
    {
        #region 属性
        /// <summary>
        /// Upper bound for the random gap between played expressions; facialExpressionWaitTimer
        /// counts down to zero and is then re-rolled between 0.2 and this value.
        /// </summary>
        public float maxFacialExpressionWaitTimer = 4.0f;
        /// <summary>
        /// Starts at 4, so the first expression plays about four seconds after construction.
        /// </summary>
        public float facialExpressionWaitTimer = 4.0f;
        
        protected int cameraIndex;
        
        protected Transform tranGameobject;
        /// <summary>
        /// Offset added to the character's position, or used directly as a world position when
        /// there is no character; subclasses add their own offsets to it after the base
        /// constructor.
        /// </summary>
        protected Vector3 bornPos;
        
        protected CharacterFaceManager petFaceManager;
        protected PlayerFigureV2 character;
        protected PetMeta petMeta; 
        
        /// <summary>
        /// Resource path of the icon now shown; SetPetEmotion compares against it so the icon is
        /// only rebuilt when the mood band changes, and an empty value forces a rebuild.
        /// </summary>
        protected string emotion = string.Empty;
        protected Transform tranEmotion;
        protected Animator animator;
        protected Vector3 emotionPos;
        
        protected const float z_offset = 10;
        /// <summary>
        /// Only read for standalone pets: DoUpdate builds the mood icon only between SetReady and
        /// disableSoText.
        /// </summary>
        bool isReady = false;
        
        /// <summary>
        /// While above zero, DoUpdate skips SetTranPos and counts this down instead, so setting it
        /// to 10 freezes the pet's movement for about ten seconds.
        /// </summary>
        protected float emotionWaitTimer;

        /// <summary>
        /// Depths relative to the character's z used by ExecOffsetBorder: +2 on the max side and -2
        /// on the min side unless a subclass changes them.
        /// </summary>
        protected float borderMaxOffset = 2f;
        protected float borderMinOffset = -2f;
        /// <summary>
        /// Gates movement only; expressions and the mood icon keep updating while hidden, and a
        /// running pause still counts down.
        /// </summary>
        bool isVisible = true;
        #endregion

        public BasePetAvatar(GameObject prefab, int cameraIndex, Vector3 pos, 
            PlayerFigureV2 character, PetMeta petMeta)
        {
            this.cameraIndex = cameraIndex;
            this.bornPos = pos;

            // tranGameobject must be set before SetupFace below, because subclass overrides find
            // the skin mesh through it.
            this.tranGameobject = prefab.transform;
            this.animator = prefab.GetComponent<Animator>(); 

            this.character = character;
            this.petMeta = petMeta;

            // Virtual call from the base constructor: an override runs before its own class's
            // constructor body, so it can only use fields assigned above and field initializers.
            SetupFace();
            
            // Sets the x scale to the negated z scale, so with a positive z scale the model starts
            // mirrored and the base IsFaceRight (x > 0) reports false.
            tranGameobject.SetLocalScaleX(-tranGameobject.localScale.z);
            SkinnedMeshRenderer[] renderers =
                tranGameobject.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer renderer in renderers)
            {
                // Reading renderer.material gives each renderer its own material instance, so the
                // shader and queue change only this pet; 3000 is Unity's Transparent queue.
                renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect");
                renderer.material.renderQueue = 3000;
            }
            
            SetLayer(tranGameobject, "HUDLayer");
            
            // Default icon position in the pet's local space; most subclasses overwrite it after
            // this constructor returns.
            emotionPos = new Vector3(150, 300, 0);
            if (prefab.GetComponent<Animator>() != null)
            {
                // The trigger is only sent when the prefab has an Animator.
                prefab.GetComponent<Animator>().SetTrigger("SkipBorn");
            }
        }
        
        protected virtual void SetupFace()
        {
            
            petFaceManager = null;
        }
        
        /// <summary>Puts the object and everything under it on the named layer.</summary>
        protected static void SetLayer(Transform root, string layerName)
        {
            int layer = LayerMask.NameToLayer(layerName);
            // Passing true includes the root itself and inactive children, so the whole hierarchy
            // moves to the layer.
            foreach (Transform child in root.GetComponentsInChildren<Transform>(true))
            {
                child.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// Forwards to DoUpdate, so both names run the same per-frame step.
        /// </summary>
        public void __nca358758f6d27e6cf4527293() { DoUpdate(); }

        public void DestroySelf()
        {
            // Destroying the pet's GameObject also removes a mood icon parented under it.
            Object.Destroy(tranGameobject.gameObject);
        }
        
        /// <summary>
        /// Per-frame order: movement or the pause countdown first, then facial expression timing,
        /// then the standalone mood icon.
        /// </summary>
        public virtual void DoUpdate()
        {
            if (isVisible && emotionWaitTimer <= 0)
            {
                SetTranPos();
            }
            else
            {
                emotionWaitTimer -= Time.deltaTime;
            }
            
            ProcessFacialExpression();
            // Runs every frame for a ready standalone pet, but SetPetEmotion returns early unless
            // the mood band changed.
            if (character == null && isReady)
            {
                SetPetEmotion();
            }
        }

        public void SetReady()
        {
            isReady = true;
        }

        /// <summary>Turns the standalone pet's mood icon off again, and removes one already shown.</summary>
        public void disableSoText()
        {
            isReady = false;
            if (tranEmotion != null)
            {
                Object.Destroy(tranEmotion.gameObject);
                tranEmotion = null;
            }
            // Clearing the path makes the first SetPetEmotion after the next SetReady build the
            // icon even if the band is unchanged.
            emotion = string.Empty;
        }
        
        /// <summary>
        /// Picks one of four icons by testing the emotion value against PetGeneralLogic's
        /// thresholds in order: below low gives Low, then below middle gives Middle, then above
        /// super gives Super, and anything else gives High.
        /// </summary>
        protected virtual void SetPetEmotion()
        {
            string resPath = string.Empty;
            if (petMeta.GetEmotion() < PetGeneralLogic.GetLowEmotionRatio())
            {
                resPath = "Pet/Emotions/LowEmotion";
            }
            else if (petMeta.GetEmotion() < PetGeneralLogic.GetMiddleEmotionRatio())
            {
                resPath = "Pet/Emotions/MiddleEmotion";
            }
            else if (petMeta.GetEmotion() > PetGeneralLogic.GetSuperEmotionRatio())
            {
                resPath = "Pet/Emotions/SuperEmotion";
            }
            else
            {
                resPath = "Pet/Emotions/HighEmotion";
            }
            
            // The path is recorded before the icon is loaded, so if loading yields null the same
            // band is not retried every frame.
            if (resPath != emotion)
            {
                if (tranEmotion != null)
                {
                    Object.Destroy(tranEmotion.gameObject);
                }
                this.emotion = resPath;
            }
            else
            {
                return;
            }
            
            GameObject emotionPrefab = Object.Instantiate(AssetBundleManager.GetInstance().GetPetAssetPrefab(resPath)) as GameObject;
            if (emotionPrefab == null)
            {
                return;
            }
            tranEmotion = emotionPrefab.transform;
            // Parenting makes emotionPos a local offset and lets the icon move, flip and be
            // destroyed with the pet.
            tranEmotion.parent = tranGameobject;
            tranEmotion.localPosition = emotionPos;
            tranEmotion.localScale *= 0.75f;

            TweenScale tweenScale = emotionPrefab.GetComponent<TweenScale>();
            // The tween's target is set to the reduced scale, so its playback ends at 0.75 of the
            // prefab's scale.
            tweenScale.to = tranEmotion.localScale;
        }
        
        public void SetVisible(bool isVisible)
        {
            this.isVisible = isVisible;
        }
        
        /// <summary>
        /// Default pause rule: a coin flip (Random.value above 0.5) starts a ten-second movement
        /// pause; subclasses call their version at the end of a loop or leg.
        /// </summary>
        protected virtual void SetEmotion()
        {
            if (UnityEngine.Random.value > 0.5f)
            {
                emotionWaitTimer = 10;
            }
        }
        
        #region FaceRight and Z_Offset   
        protected virtual void SetTranPos()
        {
            // Without a character the pet sits at bornPos in world space.
            Vector3 playerPos = character != null ? character.GetTransform().position : Vector3.zero;
            tranGameobject.position = playerPos + bornPos;
        }

        protected virtual bool IsFaceRight()
        {
            // Base facing rule: a positive x scale means facing right; PetAvatar_03, 09, 13 and 15
            // override it with the opposite sign.
            return tranGameobject.localScale.x > 0;
        }
        
        protected virtual bool IsFollowPlayer()
        {
            if (tranGameobject != null && character != null)
            {
                Vector3 tranGameobjectPos = tranGameobject.position;
                // Exact float comparison: true only while z still equals the max offset set
                // earlier and the character has not moved in z since.
                return tranGameobjectPos.z == character.GetTransform().position.z + borderMaxOffset;
            }

            return false;
        }

        protected virtual void ExecFaceRight()
        {
            if (tranGameobject != null)
            {
                tranGameobject.SetLocalScaleX(-tranGameobject.localScale.x);
            }
        }

        public virtual void FaceRight(bool toRight)
        {
            if (tranGameobject != null)
            {
                // Flips only when the requested side differs, so repeated calls with the same
                // value leave the scale as it is.
                if (toRight != IsFaceRight())
                {
                    ExecFaceRight();
                }
            }
        }
        
        protected virtual void ProcessBorderOffset()
        {
            if (tranGameobject != null && character != null)
            {
                // Passing the negation toggles the depth: a pet at the max offset moves to the min
                // offset, and any other z goes to the max offset.
                ExecOffsetBorder(!IsFollowPlayer());
            }
        }
        
        protected virtual void ExecOffsetBorder(bool followPlayer)
        {
            if (tranGameobject != null && character != null)
            {
                // Only z changes; x and y stay as SetTranPos left them. Example: a character at z
                // 0 with default offsets gives z 2 for true and -2 for false.
                if (followPlayer)
                {
                    tranGameobject.SetPositionZ(character.GetTransform().position.z + borderMaxOffset);
                }
                else
                {
                    tranGameobject.SetPositionZ(character.GetTransform().position.z + borderMinOffset);
                }
            }
        }
        #endregion
        
        protected void ProcessPetFacialExpression(int state)
        {
            if (petFaceManager != null)
            {
                petFaceManager.PlayCharacterExpression(state);
            }
        }
        
        private void ProcessFacialExpression()
        {
            // The face manager is optional: the base SetupFace leaves it null, so only pets with
            // an overriding SetupFace animate faces, while the timer below runs either way.
            if (petFaceManager != null)
            {
                petFaceManager.DoUpdate();
            }
            
            if (facialExpressionWaitTimer > 0)
            {
                facialExpressionWaitTimer -= Time.deltaTime;
            }
            else
            {
                // With the default maximum of 4, the next expression follows after 0.2 to 4
                // seconds.
                facialExpressionWaitTimer = Random.Range(0.2f, maxFacialExpressionWaitTimer);
                ProcessPetFacialExpression(2);
            }
        }
        
        public Transform GetPetTransform()
        {
            return tranGameobject;
        }

        // The figure's members under the names the riding pets (17, 18, 20, 22) use for them: the
        // pet's transform, the character figure it rides beside, its place from the figure, the
        // mood icon's place and the pause before it moves on.
        private const float RIDE_FAST_SPEED = 300f;
        private const float RIDE_SLOW_SPEED = 150f;
        protected Transform transform { get { return tranGameobject; } set { tranGameobject = value; } }
        protected PlayerFigureV2 avatar { get { return character; } set { character = value; } }
        protected Vector3 avatarPosition { get { return bornPos; } set { bornPos = value; } }
        protected Vector3 direction { get { return emotionPos; } set { emotionPos = value; } }
        protected float moveDirection { get { return emotionWaitTimer; } set { emotionWaitTimer = value; } }
        protected Animator animatorCtrl { get { return animator; } set { animator = value; } }

        /// <summary>
        /// FaceLeft(true) equals FaceRight(false), and FaceReverse flips unconditionally; both
        /// follow whatever sign rule the subclass's IsFaceRight uses.
        /// </summary>
        protected void FaceLeft(bool toLeft) { FaceRight(!toLeft); }
        protected void FaceReverse() { ExecFaceRight(); }
        protected virtual bool IsFacingLeft() { return !IsFaceRight(); }
        /// <summary>Whether the riding pet has turned back (faces left), on the return leg of its ride.</summary>
        protected bool OnVehicleRight() { return IsFacingLeft(); }

        /// <summary>The ride's pace on the animator: fast on the outward leg, slow on the way back.</summary>
        protected void SwitchSpeed(bool fast)
        {
            if (animator != null)
            {
                // Does nothing without an Animator; otherwise sets the Speed parameter to 300 or
                // 150.
                animator.SetFloat("Speed", fast ? RIDE_FAST_SPEED : RIDE_SLOW_SPEED);
            }
        }
    }
}
