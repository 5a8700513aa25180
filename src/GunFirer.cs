/*
 * Shows a gunshot: one of up to two muzzle flashes and a fire ball at the muzzle, plus up to five
 * tracer lines. Each line moves at 5000 units per second for a time derived from the shot
 * distance. The constructor finds these children under effectRoot by name, and Fire places them
 * and starts their animations. Update, called each frame, moves the lines and ends each one when
 * its time runs out. For 0.15 seconds it also shifts the muzzle pieces by the frame-to-frame
 * movement of the collision object's position. Once everything is done it clears isActive, and
 * Reset returns all pieces to the aops(-10000f) state.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class GunFirer
    {
        /// <summary>
        /// Update, FireLine and ShowMuzzle write these values as literals ("GunFire", 0.15, 200,
        /// 5000), so any change must be made in both places.
        /// </summary>
        private const string FireAnimationName = "GunFire";
        private const float MuzzleDuration = 0.15f;
        private const int MinLineDistance = 200;
        private const int LineSpeed = 0x1388;
        private int fireCount;
        private UnityEngine.GameObject effectRoot;
        private UnityEngine.Animation[] fireAnimations;
        private UnityEngine.Transform[] fireTransforms;
        private float muzzleElapsed;
        private int lineCount;
        private UnityEngine.Animation[] lineAnimations;
        private UnityEngine.Transform[] lineTransforms;
        private UnityEngine.Vector3[] lineVelocities;
        private float[] lineTimes;
        private UnityEngine.Animation ballAnimation;
        private UnityEngine.Transform ballTransform;
        private int lastFireIndex;
        private bool isActive;
        private UnityEngine.Vector3 lastCollisionPosition;
        /// <summary>
        /// The source of the position that the muzzle pieces follow. When it is null, the first
        /// GetCollisionPosition fetches one from the level manager and keeps it.
        /// </summary>
        private ICollision collision;

        public GunFirer(int fireCount, UnityEngine.GameObject effectRoot, int lineCount, ICollision collision = null)
        {
            this.collision = collision;
            this.effectRoot = effectRoot;
            if (this.effectRoot == null)
            {
                // Without a given root, the GunEffect_04 prefab is instantiated from the asset
                // bundle.
                this.effectRoot = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/GunFire/GunEffect_04")) as UnityEngine.GameObject;
            }
            // At most two muzzle flashes, found as "Fire_01" and "Fire_02". A missing child leaves
            // its animation slot null.
            this.fireCount = Mathf.Min(fireCount, 2);
            this.fireAnimations = new UnityEngine.Animation[this.fireCount];
            this.fireTransforms = new UnityEngine.Transform[this.fireCount];
            for (int j = 0; j < this.fireCount; j++)
            {
                this.fireTransforms[j] = this.effectRoot.transform.Find("Fire_" + (j + 1).ToString("00"));
                if (this.fireTransforms[j])
                {
                    this.fireAnimations[j] = this.fireTransforms[j].animation;
                }
            }
            // At most five lines, named "FireLine1" to "FireLine5".
            this.lineCount = Mathf.Min(lineCount, 5);
            this.lineTransforms = new UnityEngine.Transform[this.lineCount];
            this.lineAnimations = new UnityEngine.Animation[this.lineCount];
            this.lineVelocities = new UnityEngine.Vector3[this.lineCount];
            this.lineTimes = new float[this.lineCount];
            for (int k = 0; k < this.lineCount; k++)
            {
                this.lineTransforms[k] = this.effectRoot.transform.Find("FireLine" + (k + 1).ToString("0"));
                if (this.lineTransforms[k])
                {
                    this.lineAnimations[k] = this.lineTransforms[k].animation;
                }
            }
            this.ballTransform = this.effectRoot.transform.Find("FireBall");
            if (this.ballTransform)
            {
                this.ballAnimation = this.ballTransform.animation;
            }
            // ShowMuzzle redraws while its pick equals this. Because 2 lies outside the picks
            // 0..fireCount-1, the first draw is always kept.
            this.lastFireIndex = 2;
            this.Reset();
        }

        public void Reset()
        {
            int index = 0;
            for (index = 0; index < this.lineCount; index++)
            {
                this.lineTransforms[index].aops(-10000f);
                this.lineTimes[index] = 0f;
            }
            // Lines beyond lineCount are looked up by name and given aops(-10000f) too; with
            // lineCount 2, that covers FireLine3 to FireLine5.
            while (index < 5)
            {
                this.effectRoot.transform.Find("FireLine" + (index + 1)).aops(-10000f);
                index++;
            }
            this.ballTransform.aops(-10000f);
            for (index = 0; index < this.fireCount; index++)
            {
                this.fireTransforms[index].aops(-10000f);
            }
            // With isActive false, Update does nothing until the next Fire.
            this.muzzleElapsed = 0f;
            this.isActive = false;
        }

        public void Fire(float x, float y, float z, float[] distances, float[] angles, UnityEngine.Vector3[] directions, bool facingRight)
        {
            this.isActive = true;
            this.ShowMuzzle(x, y, z, facingRight);
            for (int j = 0; j < this.lineCount; j++)
            {
                // distances, angles and directions must each hold at least lineCount entries.
                this.FireLine(j, x, y, z, distances[j], angles[j], directions[j]);
            }
            // This start point lets Update measure how far the collision object moves after the
            // shot.
            this.lastCollisionPosition = this.GetCollisionPosition();
        }

        public void Fire(float x, float y, float z, float distance, float angle, UnityEngine.Vector3 direction, bool facingRight)
        {
            this.isActive = true;
            this.ShowMuzzle(x, y, z, facingRight);
            this.FireLine(0, x, y, z, distance, angle, direction);
            this.lastCollisionPosition = this.GetCollisionPosition();
        }

        public void Fire(float x, float y, float z, bool facingRight)
        {
            this.isActive = true;
            this.ShowMuzzle(x, y, z, facingRight);
            this.lastCollisionPosition = this.GetCollisionPosition();
        }

        // The firer's members under the short names its users call.
        public void nl() { Reset(); }
        public void nl(float x, float y, float z, float[] distances, float[] angles, UnityEngine.Vector3[] directions, bool facingRight) { Fire(x, y, z, distances, angles, directions, facingRight); }
        public void nl(float x, float y, float z, float distance, float angle, UnityEngine.Vector3 direction, bool facingRight) { Fire(x, y, z, distance, angle, direction, facingRight); }
        public void nl(float x, float y, float z, bool facingRight) { Fire(x, y, z, facingRight); }

        public void Update()
        {
            if (this.isActive)
            {
                int index = 0;
                while (index < this.lineCount)
                {
                    // Every line loses frame time each update. While time is left it moves by its
                    // velocity; afterwards, and for lines never launched, it gets aops(-10000f)
                    // every frame.
                    this.lineTimes[index] -= Time.deltaTime;
                    if (this.lineTimes[index] > 0f)
                    {
                        UnityEngine.Transform transform = this.lineTransforms[index];
                        transform.position += this.lineVelocities[index] * Time.deltaTime;
                    }
                    else
                    {
                        this.lineTransforms[index].aops(-10000f);
                    }
                    index++;
                }
                this.muzzleElapsed += Time.deltaTime;
                // After 0.15 seconds the muzzle pieces get aops(-10000f) every frame. Before that,
                // they are shifted by the collision position's change since the last frame; a move
                // of (3, 0, 0) shifts the flashes and the ball by the same amount.
                if (this.muzzleElapsed >= 0.15f)
                {
                    this.ballTransform.aops(-10000f);
                    for (int j = 0; j < this.fireCount; j++)
                    {
                        this.fireTransforms[j].aops(-10000f);
                    }
                }
                else
                {
                    UnityEngine.Vector3 vector = this.GetCollisionPosition() - this.lastCollisionPosition;
                    this.ballTransform.position += vector;
                    for (int j = 0; j < this.fireCount; j++)
                    {
                        this.fireTransforms[j].position += vector;
                    }
                    this.lastCollisionPosition = this.GetCollisionPosition();
                }
                // The firer goes idle only when no line has time left and the muzzle time has
                // passed.
                bool flag = true;
                for (int k = 0; k < this.lineCount; k++)
                {
                    if (this.lineTimes[k] > 0f)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag && (this.muzzleElapsed >= 0.15f))
                {
                    this.isActive = false;
                }
            }
        }

        private void FireLine(int index, float x, float y, float z, float distance, float angle, UnityEngine.Vector3 direction)
        {
            // Shots of 200 or less leave this line untouched. Otherwise the time is (|distance| −
            // 200) / 5000; for 1200 that is 0.2 seconds, covering 1000 units, so the line stops
            // 200 short of the distance.
            if (200f < Mathf.Abs(distance))
            {
                this.lineTransforms[index].aoqi(-this.lineTransforms[index].localScale.z);
                this.lineTransforms[index].position = new UnityEngine.Vector3(x, y, z);
                // The angle is converted from radians to degrees.
                this.lineTransforms[index].aoqt(angle * 57.29578f);
                UnityEngine.Vector3 vector = direction.normalized;
                // The normalized direction is scaled to 5000 units per second. A zero direction
                // normalizes to zero, so the line stays still.
                this.lineVelocities[index] = new UnityEngine.Vector3(5000f * vector.x, 5000f * vector.y, 5000f * vector.z);
                this.lineTimes[index] = (Mathf.Abs(distance) - 200f) / 5000f;
            }
        }

        private void ShowMuzzle(float x, float y, float z, bool facingRight)
        {
            int index = this.lastFireIndex;
            // Random.Range with ints excludes its upper bound, so picks fall in 0..fireCount-1;
            // the equality check only guards that bound.
            while (index == this.lastFireIndex)
            {
                index = UnityEngine.Random.Range(0, this.fireCount);
                if (index == this.fireCount)
                {
                    index--;
                }
            }
            // The index is made one-based here, hence index − 1 below.
            index++;
            // The flash and the ball both get aoqi with their z scale, positive when facing right
            // and negated otherwise.
            if (facingRight)
            {
                this.fireTransforms[index - 1].aoqi(this.fireTransforms[index - 1].localScale.z);
                this.ballTransform.aoqi(this.ballTransform.localScale.z);
            }
            else
            {
                this.fireTransforms[index - 1].aoqi(-this.fireTransforms[index - 1].localScale.z);
                this.ballTransform.aoqi(-this.ballTransform.localScale.z);
            }
            this.fireTransforms[index - 1].position = new UnityEngine.Vector3(x, y, z);
            this.ballTransform.position = new UnityEngine.Vector3(x, y, z);
            // Stopping first makes Play restart the animation from its beginning even while it is
            // still running.
            if (this.fireAnimations[index - 1].isPlaying)
            {
                this.fireAnimations[index - 1].Stop();
            }
            this.fireAnimations[index - 1].Play("GunFire", PlayMode.StopAll);
            if (this.ballAnimation.isPlaying)
            {
                this.ballAnimation.Stop();
            }
            this.ballAnimation.Play("GunFire", PlayMode.StopAll);
            this.muzzleElapsed = 0f;
        }

        private UnityEngine.Vector3 GetCollisionPosition()
        {
            if (this.collision != null)
            {
                return this.collision.__nbd4fc42a21f1f860a1030e6e();
            }
            // The fetched object is kept, so later calls reuse it.
            this.collision = MonoBasicLevel.levelManager.arnk();
            return this.collision.__nbd4fc42a21f1f860a1030e6e();
        }
    }
}
