/*
 * Runs a two-star flick minigame inside the given view. Init spawns a bounds prefab, two star
 * sprites and two sounds. It reads the play-area edges from the bounds' children, with fixed
 * values replacing some of them at resolution levels 2 and 3, and restores a hit count from
 * MapMiniGameGeneralLogic. Each Update launches resting stars away from where they are touched,
 * then moves both with wall reflection, friction and spin, and counts a hit when their centres
 * come close. Reaching TotalBounces hits plays the fade animations and reports completion; Destroy
 * hands back an unfinished count.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class Map12BPinballGame : BaseMiniGame
    {
        // Constants
        public const float MaxMagnitude = 1800f;
        /// <summary>
        /// Speed removed per second by friction. A launch at 1800 comes to rest after 1800 / 1500 =
        /// 1.2 seconds, since walls only reflect and do not slow the star.
        /// </summary>
        public const float MagnitudeLossRate = 1500f;
        public const float AngleOffsetFactor = 0.0001f;
        /// <summary>
        /// Largest random turn, in radians, added to either side of the launch angle.
        /// </summary>
        public const float MaxAngleOffset = 0.2617994f;
        /// <summary>
        /// Star collisions needed to finish; m_BouncesLeft counts up to this value.
        /// </summary>
        public const int TotalBounces = 3;

        // Fields
        private Transform m_Bounds;
        private Transform m_LeftStar;
        private Transform m_RightStar;
        /// <summary>
        /// Despite its name, this is the collision count so far: it is incremented on each hit, and
        /// the game ends when it reaches TotalBounces.
        /// </summary>
        private int m_BouncesLeft;
        /// <summary>
        /// Play-area edges in the view's local space. The stars' edges, not their centres, are kept
        /// inside them.
        /// </summary>
        private float m_Top;
        private float m_Bottom;
        private float m_Left;
        private float m_Right;
        private PinballEntity m_LeftEntity;
        private PinballEntity m_RightEntity;
        private AudioSource m_SoundEffect1;
        private AudioSource m_SoundEffect2;

        // Methods
        public Map12BPinballGame(MiniGameManager miniGameMgr) : base(miniGameMgr)
        {
        }

        public override void Init(Transform relativeView)
        {
            this.m_Bounds = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/PinballBounds"))).transform;
            this.m_LeftStar = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/PinballLhs"))).transform;
            this.m_RightStar = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/PinballRhs"))).transform;
            this.m_Bounds.parent = relativeView;
            this.m_Bounds.localPosition = Vector3.zero;
            this.m_LeftStar.parent = relativeView;
            this.m_RightStar.parent = relativeView;
            this.m_LeftStar.localPosition = Vector3.zero;
            this.m_RightStar.localPosition = Vector3.zero;
            this.m_LeftStar.SetLocalZ(-2);
            this.m_RightStar.SetLocalZ(-2);

            this.m_BouncesLeft = MapMiniGameGeneralLogic.InitPinBouncesLeft(this.m_LeftStar, this.m_RightStar);
            this.m_Top = this.m_Bounds.Find("up").localPosition.y;
            this.m_Bottom = this.m_Bounds.Find("down").localPosition.y;
            this.m_Left = this.m_Bounds.Find("left").localPosition.x;
            this.m_Right = this.m_Bounds.Find("right").localPosition.x;
            // Resolution levels 3 and 2 replace the edges read from the prefab with fixed values;
            // other levels keep the prefab's.
            if (GlobalVars.GetResolutionLevel() == 3)
            {
                this.m_Left = -552f;
                this.m_Right = 551f;
            }
            else if (GlobalVars.GetResolutionLevel() == 2)
            {
                this.m_Top = 305f;
                this.m_Bottom = -300f;
                this.m_Left = -496f;
                this.m_Right = 546f;
            }
            
            this.m_LeftEntity = new PinballEntity();
            this.m_RightEntity = new PinballEntity();

            GameObject loSoundObj = (GameObject)UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("Audio/Sound/UI/HoodleA"));
            loSoundObj.transform.parent = relativeView;
            this.m_SoundEffect1 = loSoundObj.GetComponent<AudioSource>();

            loSoundObj = (GameObject)UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("Audio/Sound/UI/HoodleB"));
            loSoundObj.transform.parent = relativeView;
            this.m_SoundEffect2 = loSoundObj.GetComponent<AudioSource>();
        }

        public override void Destroy()
        {
            // Only a partly played game saves its count; a finished one has already reported
            // through SyncPinball in Update.
            if (m_BouncesLeft < TotalBounces)
            {
                MapMiniGameGeneralLogic.GetPinBouncesLeft(
                    this.m_LeftStar, 
                    this.m_RightStar, 
                    this.m_BouncesLeft);
            }
        }

        /// <summary>
        /// Advances one star by its velocity for this frame, reflects it off the four edges,
        /// applies friction and spins it. Example for a left edge at -552 with radius 60: a centre
        /// at -500 puts the star's edge at -560. The star is pushed 8 to the right, to -492, and
        /// its x velocity flips sign.
        /// </summary>
        private void UpdatePosition(Transform star, PinballEntity entity)
        {
            star.AddLocalX(entity.direction.x * Time.deltaTime);
            star.AddLocalY(entity.direction.y * Time.deltaTime);

            if (star.localPosition.x - entity.radius <= this.m_Left)
            {
                star.AddLocalX(this.m_Left - (star.localPosition.x - entity.radius));
                entity.direction.x = -entity.direction.x;
                this.PlaySoundEffect2();
            }
            else if (star.localPosition.x + entity.radius >= this.m_Right)
            {
                star.SubLocalX(star.localPosition.x + entity.radius - this.m_Right);
                entity.direction.x = -entity.direction.x;
                this.PlaySoundEffect2();
            }

            // X and y are tested separately, so a corner hit can flip both components in one frame
            // and play the wall sound twice.
            if (star.localPosition.y - entity.radius <= this.m_Bottom)
            {
                star.AddLocalY(this.m_Bottom - (star.localPosition.y - entity.radius));
                entity.direction.y = -entity.direction.y;
                this.PlaySoundEffect2();
            }
            else if (star.localPosition.y + entity.radius >= this.m_Top)
            {
                star.SubLocalY(star.localPosition.y + entity.radius - this.m_Top);
                entity.direction.y = -entity.direction.y;
                this.PlaySoundEffect2();
            }

            // Speed lost this frame, e.g. 30 at 0.02 seconds per frame. When the speed is already
            // below that, it snaps to zero instead, because subtracting would reverse the star.
            float lfRadius = MagnitudeLossRate * Time.deltaTime;
            if (entity.direction.sqrMagnitude < lfRadius * lfRadius)
            {
                entity.direction = Vector2.zero;
            }
            else
            {
                entity.direction += entity.direction.normalized * -lfRadius;
            }

            // Spin grows with the square of speed. At 1800 the squared magnitude is 3,240,000, and
            // times 0.0001 that gives 324 degrees per second.
            star.Rotate(Vector3.forward * entity.direction.sqrMagnitude * 0.0001f * Time.deltaTime);
        }

        public override void Update()
        {
            Vector3 leftTouch = base.miniGameMgr.GetTouchPos(this.m_LeftStar);
            Vector3 rightTouch = base.miniGameMgr.GetTouchPos(this.m_RightStar);

            // Vector3.zero is treated as no touch throughout this method.
            if (leftTouch != Vector3.zero || rightTouch != Vector3.zero)
            {
                base.miniGameMgr.FadeOutHint();
            }

            // Launches are accepted only when both stars are at rest. Touches during motion only
            // hide the hint.
            if (this.m_LeftEntity.direction == Vector2.zero && this.m_RightEntity.direction == Vector2.zero)
            {
                if (leftTouch != Vector3.zero)
                {
                    // Star position minus touch position, both in the parent's space, so the star
                    // is sent away from the finger.
                    Vector3 localPos = this.m_LeftStar.localPosition - this.m_LeftStar.parent.InverseTransformPoint(leftTouch);
                    Vector2 direction = this.CalculatePinballDirection(new Vector2(localPos.x, localPos.y));
                    this.m_LeftEntity.direction = direction;
                    // The face index is pre-incremented, so the first launch shows sprite 1 and
                    // later launches cycle 2, 3, 0, 1.
                    this.m_LeftStar.GetComponent<SpriteRenderer>().sprite =
                        this.m_LeftStar.GetComponent<MonoSpriteContainer>().sprites[
                            ++this.m_LeftEntity.currentFaceIndex % 4];
                }

                if (rightTouch != Vector3.zero)
                {
                    Vector3 localPos = this.m_RightStar.localPosition - this.m_RightStar.parent.InverseTransformPoint(rightTouch);
                    Vector2 direction = this.CalculatePinballDirection(new Vector2(localPos.x, localPos.y));
                    this.m_RightEntity.direction = direction;
                    this.m_RightStar.GetComponent<SpriteRenderer>().sprite =
                        m_RightStar.GetComponent<MonoSpriteContainer>().sprites[
                            ++this.m_RightEntity.currentFaceIndex % 4];
                }

                if (leftTouch != Vector3.zero || rightTouch != Vector3.zero)
                {
                    this.PlaySoundEffect1();
                }
            }

            this.UpdatePosition(this.m_LeftStar, this.m_LeftEntity);
            this.UpdatePosition(this.m_RightStar, this.m_RightEntity);
            Vector3 lfOffset = this.m_LeftStar.localPosition - this.m_RightStar.localPosition;
            // Compares the squared distance with radius times radius, which is 3600 for two
            // radius-60 stars. A hit therefore registers once the centres are within 60 units.
            if (lfOffset.sqrMagnitude <= this.m_LeftEntity.radius * this.m_RightEntity.radius)
            {
                this.PlaySoundEffect1();
                if (++this.m_BouncesLeft >= TotalBounces)
                {
                    this.m_LeftStar.animation.Play("pinball_fade");
                    this.m_RightStar.animation.Play("pinball_fade");
                    base.miniGameMgr.SetFinalTouchPos();
                    MapMiniGameGeneralLogic.SyncPinball();
                }
                else
                {
                    this.m_LeftStar.animation.Play("pinball_bounce");
                    this.m_RightStar.animation.Play("pinball_bounce");
                    // The offset points from the right star to the left one; ResetEntities uses it
                    // as the axis that pushes them apart.
                    this.ResetEntities(lfOffset);
                }
            }
        }

        /// <summary>
        /// Separates the stars after a hit. Each keeps half its velocity and gains 0.8 of the
        /// pair's combined speed along the separation axis: the left star along the offset, the
        /// right star against it. Example: left at 1000 and right at rest give 800, so the left
        /// star moves at half its old velocity plus 800 along the offset. A zero offset normalizes
        /// to zero, leaving only the halved velocities.
        /// </summary>
        private void ResetEntities(Vector3 offset)
        {
            Vector2 randomVector1 = new Vector2(offset.x, offset.y);
            Vector2 randomVector2 = new Vector2(-offset.x, -offset.y);
            float lfEntitySpeed1 = this.m_LeftEntity.direction.magnitude * 0.8f;
            float lfEntitySpeed2 = this.m_RightEntity.direction.magnitude * 0.8f;
            this.m_LeftEntity.direction *= 0.5f;
            this.m_RightEntity.direction *= 0.5f;
            this.m_LeftEntity.direction += randomVector1.normalized * (lfEntitySpeed1 + lfEntitySpeed2);
            this.m_RightEntity.direction += randomVector2.normalized * (lfEntitySpeed1 + lfEntitySpeed2);
        }

        /// <summary>
        /// Builds a launch velocity along the given vector's angle, turned by a random amount
        /// within plus or minus MaxAngleOffset. Its speed falls between 1440 and 2160, which is 0.8
        /// to 1.2 times MaxMagnitude.
        /// </summary>
        private Vector2 CalculatePinballDirection(Vector2 direction)
        {
            float newMagnitude = UnityEngine.Random.Range(0.8f, 1.2f) * MaxMagnitude;
            float angle = Mathf.Atan2(direction.y, direction.x);
            float newAngleOffset = UnityEngine.Random.Range(-MaxAngleOffset, MaxAngleOffset);
            float newAngle = angle + newAngleOffset;
            return new Vector2(newMagnitude * Mathf.Cos(newAngle), newMagnitude * Mathf.Sin(newAngle));
        }

        /// <summary>
        /// Launch and collision sound; skipped while sound is muted.
        /// </summary>
        private void PlaySoundEffect1()
        {
            if (!AudioGeneralLogicV2.IsSoundMuted())
            {
                this.m_SoundEffect1.Play();
            }
        }

        /// <summary>
        /// Wall sound; also skipped while sound is muted.
        /// </summary>
        private void PlaySoundEffect2()
        {
            if (!AudioGeneralLogicV2.IsSoundMuted())
            {
                this.m_SoundEffect2.Play();
            }
        }
    }

    /// <summary>
    /// Motion state for one star. The direction field holds its velocity in local units per second,
    /// not a unit vector.
    /// </summary>
    public class PinballEntity
    {
        public Vector2 direction;
        public float radius;
        public int currentFaceIndex;

        public PinballEntity()
        {
            this.direction = Vector2.zero;
            // Both stars get radius 60, and the wall and collision checks depend on it.
            this.radius = 60f;
        }
    }
}
