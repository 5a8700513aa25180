/*
 * Draws and drives one ray beam for an NPC460 attack, built as a chain of pooled segment objects
 * laid from a start point toward a far point. ChangeState and ModifyRayLength both pass the far
 * point through TryShortenRayLen into ChangeLength. ChangeLength grows or shrinks the segment list
 * from the owning NPC's pool, places and rotates each segment, then starts DelayChangeRayState to
 * fire the animator triggers for the current state. While the state is keep, FixedUpdate raycasts
 * along the beam every half second and latches m_isAtted, which the ray set reads through IsHit.
 * Remove hands every segment back to the pool before the base removal runs.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class NPC460RayLine : BaseDynamicObject, IAttackerV2, IDirectRatioAttacker, IRemover
    {
        /// <summary>
        /// The numeric value picks a sprite pair in UpdateCostume: lists at value*2 and value*2+1.
        /// </summary>
        public enum RAY_PARTICLE_TYPE
        {
            SINGLE_DOUBLE_SIDE,
            FIRST_SINGLE_SIDE,
            FIRST_DOUBLE_SIDE,
            // The ray set's names for the same kinds, in the same order.
            Normal = SINGLE_DOUBLE_SIDE,
            CrossingRedLine = FIRST_SINGLE_SIDE,
            CrossingBlackLine = FIRST_DOUBLE_SIDE
        }

        public enum STATE_TYPE
        {
            STATE_NONE,
            STATE_INTRO,
            STATE_KEEP,
            STATE_OUTRO,
            // The ray set's names: the ray fires in, keeps, then vanishes.
            Fire = STATE_INTRO,
            Keep = STATE_KEEP,
            Vanish = STATE_OUTRO
        }

        /// <summary>
        /// Owning NPC; it must be an NPC_460_Base, because the segment pool and the costume sprites
        /// are taken from it by cast.
        /// </summary>
        private BaseNPC m_npc;

        private const int kRayLineLayer = 536890368;

        private const float HALF_TIME_CD = 0.5f;

        /// <summary>
        /// Spacing between segments; a beam of length d uses ceil(d / 99.5) segments when fully in
        /// view.
        /// </summary>
        protected const float DEFAULT_RAY_LINE_LENGTH = 99.5f;

        protected const float RAY_HEIGHT = 100f;

        protected const float RAY_WIDTH = 100f;

        protected RAY_PARTICLE_TYPE m__rayParticalType;

        protected bool m_hasDoubleSide;

        protected List<List<Sprite>> m_rayBornPicPathList;

        protected NPC460RaySet m_raySet;

        protected float m_atkV;

        protected float m_atkPro;

        /// <summary>
        /// Countdown to the next hit check in FixedUpdate; reset to 0.5 after each check.
        /// </summary>
        private float m_corolTime;

        /// <summary>
        /// Latches true on the first hit and is never cleared here.
        /// </summary>
        protected bool m_isAtted;

        /// <summary>
        /// Tangent of the fixed tilt used in ChangeLength to yaw the beam in proportion to the sine
        /// of its angle.
        /// </summary>
        private float m_tiltTan = Mathf.Tan(0.43633232f);

        /// <summary>
        /// Beam origin on the ground plane (y forced to 0).
        /// </summary>
        protected Vector3 m_firstPos;

        /// <summary>
        /// Far end of the beam; ModifyRayLength replaces it.
        /// </summary>
        protected Vector3 m_secondPos;

        /// <summary>
        /// Extra length from ChangeState; it also scales the intro delay and is added to the
        /// segment count in GetLength.
        /// </summary>
        protected int m_length;

        protected STATE_TYPE m_rayLineState;

        /// <summary>
        /// Live segments in order from the origin; the last one is the far end and takes the
        /// second-side sprite on double-sided rays.
        /// </summary>
        protected List<GameObject> m_rayLineParticalList;

        protected bool m_isNeedCastAudio;

        private bool _beingRemoved;

        /// <summary>
        /// Factory delegate for the pool, cached statically so it is created once.
        /// </summary>
        private static Func<GameObject> s_createRayLineObject;

        public NPC460RayLine(GameObject entityObject, BaseNPC npc, NPC460RaySet raySet, float atkV, float atkPro, Vector3 pos, Vector3 firstPos, RAY_PARTICLE_TYPE persis, bool hasDoubleSide, bool isNeedCastAudio, int initGroup) : base(entityObject, 536890368, pos.x, pos.z, initGroup, false, false)
        {
            // Moves the origin one unit in z toward the far point; Mathf.Sign returns 1 for zero,
            // so equal z still shifts by +1.
            pos.z = pos.z + Mathf.Sign(firstPos.z - pos.z);
            // Height is z * LEVEL_SCALE + 100, placing the beam in the same z-scaled view space
            // that ChangeLength measures in.
            base.transform.position = new Vector3(pos.x, pos.z * LevelConstants.LEVEL_SCALE + 100f, pos.z);
            m_raySet = raySet;
            m_atkV = atkV;
            m_atkPro = atkPro;
            m_corolTime = 0f;
            m_isAtted = false;
            m_firstPos = pos;
            m_firstPos.y = 0f;
            // The constructor argument named firstPos becomes the far end, not the origin.
            m_secondPos = firstPos;
            m__rayParticalType = persis;
            m_hasDoubleSide = hasDoubleSide;
            // Sprite lists come from the NPC's visual root, indexed as [particle type * 2 +
            // side][animation frame].
            m_rayBornPicPathList = ((Component)(object)(npc as NPC_460_Base).visualRoot).GetComponent<MonoNPC460RayLine>().costumeRaySprite;
            m_isNeedCastAudio = isNeedCastAudio;
            m_rayLineParticalList = new List<GameObject>();
            _beingRemoved = false;
            m_npc = npc;
            string[] names;
            // Only a ray that casts audio needs the burst, keep and disappear clips; every ray can
            // play the hit clip.
            if (m_isNeedCastAudio)
            {
                names = new string[4]
                {
                    "Audio/Sound/NPC/NPC460/NPC460RayBurst",
                    "Audio/Sound/NPC/NPC460/NPC460RayKeep",
                    "Audio/Sound/NPC/NPC460/NPC460RayDisappear",
                    "Audio/Sound/NPC/NPC460/NPC460RayHit"
                };
            }
            else
            {
                names = new string[1] { "Audio/Sound/NPC/NPC460/NPC460RayHit" };
            }
            PreCacheAudio(names);
        }

        protected override void UpdateCostume()
        {
            for (int i = 0; i < m_rayLineParticalList.Count; i++)
            {
                // Only the last segment of a double-sided ray takes the second sprite of the pair.
                bool flag = m_hasDoubleSide && i == m_rayLineParticalList.Count - 1;
                // Example: FIRST_SINGLE_SIDE (1) on that last segment gives index 1*2+1 = 3.
                int index = (int)m__rayParticalType * 2 + ((!flag) ? 0 : 1);
                // Every segment shows the same frame, taken from the ray set so all rays animate
                // in step.
                m_rayLineParticalList[i].transform.Find("RayLine").GetComponent<SpriteRenderer>().sprite = m_rayBornPicPathList[index][m_raySet.GetAnimationIndex()];
            }
        }

        protected override void FixedUpdate()
        {
            base.FixedUpdate();
            if (m_rayLineState != STATE_TYPE.STATE_KEEP)
            {
                return;
            }
            // m_corolTime starts at 0, so the first keep tick checks at once, and later checks run
            // every 0.5 s.
            m_corolTime -= Time.deltaTime;
            if (m_corolTime < 0f)
            {
                m_corolTime = 0.5f;
                // Signed reach: negative when the beam points toward −x.
                float num = ((!GetDirectIsLeft()) ? 1 : (-1)) * Vector3.Distance(m_firstPos, m_secondPos);
                // The line-of-sight angle in degrees is turned into radians, then mirrored through
                // ±π for the raycast; e.g. 30° (0.524 rad) becomes π − 0.524 ≈ 2.618.
                float value = LDUtils.CalculateLOSAngle(m_firstPos, m_secondPos) * ((float)Math.PI / 180f);
                if (value > 0f)
                {
                    value = 3.14159274f - value;
                }
                else
                {
                    value = -3.14159274f - value;
                }
                List<ICollision> list = InteractiveManager.GetRaycastHits(this, value, num, new int[] { 1073741824 }, new int[] { 1, 45 });
                List<ICollision> list2 = InteractiveManager.GetRaycastHits(this, value, num, new int[] { 536875264, 537920256, 271581952, 537920512, 537920768, 537921024, 536872960, 536877824 }, new int[] { 49 });
                bool flag = false;
                // Counts as a hit only if a returned entity passes the classifier for the same
                // mask used in the first raycast.
                for (int i = 0; i < list.Count; i++)
                {
                    if (EntityClassifier.Check(list[i].GetEntity(), 1073741824))
                    {
                        flag = true;
                        break;
                    }
                }
                m_isAtted = (m_isAtted || flag);
                if (flag)
                {
                    // The hit sound plays on every half-second check that finds a target, not only
                    // the first.
                    PlayAudio("Audio/Sound/NPC/NPC460/NPC460RayHit", false);
                }
            }
        }

        public void ChangeState(STATE_TYPE state, int? keepLen = default(int?))
        {
            // Repeating the current state does nothing, so keepLen is ignored then and no audio
            // replays.
            if (m_rayLineState == state)
            {
                return;
            }
            m_rayLineState = state;
            // With no keepLen the extra length is 0, which also removes the intro delay.
            m_length = ((!keepLen.HasValue) ? 0 : keepLen.Value);
            // Segments are laid out again on every state change, and that call starts the trigger
            // coroutine for the new state.
            ChangeLength(m_firstPos, TryShortenRayLen(m_firstPos, m_secondPos));
            if (m_isNeedCastAudio)
            {
                // STATE_NONE plays no sound.
                switch (state)
                {
                case STATE_TYPE.STATE_INTRO:
                    PlayAudio("Audio/Sound/NPC/NPC460/NPC460RayKeep", true);
                    break;
                case STATE_TYPE.STATE_KEEP:
                    PlayAudio("Audio/Sound/NPC/NPC460/NPC460RayKeep", true);
                    PlayAudio("Audio/Sound/NPC/NPC460/NPC460RayBurst", false);
                    break;
                case STATE_TYPE.STATE_OUTRO:
                    PlayAudio("Audio/Sound/NPC/NPC460/NPC460RayDisappear", false);
                    break;
                }
            }
        }

        public void ModifyRayLength(float bonusLength)
        {
            // bonusLength is added to the beam angle in degrees, so the beam turns rather than
            // stretches.
            float lOSAngle = LDUtils.CalculateLOSAngle(m_firstPos, m_secondPos);
            lOSAngle += bonusLength;
            // Midpoint and width (+20) of the map bounds; the beam aims toward the far side of the
            // map from whichever half the origin's z lies in.
            float num = (MonoBasicLevel.levelManager.mapLeftBound + MonoBasicLevel.levelManager.mapRightBound) / 2;
            float num2 = MonoBasicLevel.levelManager.mapRightBound - MonoBasicLevel.levelManager.mapLeftBound + 20;
            if (m_firstPos.z < num)
            {
                // The z offset is ±span and the x offset is ∓span / tan(angle), so the new far
                // point lies on the line at that angle.
                m_secondPos = m_firstPos + new Vector3(-num2 / Mathf.Tan(lOSAngle * 0.017453292f), 0f, num2);
            }
            else
            {
                m_secondPos = m_firstPos + new Vector3(num2 / Mathf.Tan(lOSAngle * 0.017453292f), 0f, -num2);
            }
            // Before the first state change no segments exist, so only the far point is stored.
            if (m_rayLineState != STATE_TYPE.STATE_NONE)
            {
                ChangeLength(m_firstPos, TryShortenRayLen(m_firstPos, m_secondPos));
            }
        }

        protected Vector3 TryShortenRayLen(Vector3 firstPos, Vector3 secondPos)
        {
            // Applies only to double-sided rays whose far end has lower z than the origin.
            if (m_hasDoubleSide && firstPos.z > secondPos.z)
            {
                float num = secondPos.z - firstPos.z;
                // Factor = 1 + 200/|dz|; e.g. dz = −400 gives (−600)/(−400) = 1.5, pushing the far
                // point 200 further in z.
                float num2 = (num - 200f) / num;
                secondPos = firstPos + (m_secondPos - firstPos) * num2;
            }
            return secondPos;
        }

        private void ChangeLength(Vector3 firstPos, Vector3 secondPos)
        {
            // Length is measured with y = z * LEVEL_SCALE, matching how positions are drawn.
            float num = Vector3.Distance(new Vector3(firstPos.x, firstPos.z * LevelConstants.LEVEL_SCALE, firstPos.z), new Vector3(secondPos.x, secondPos.z * LevelConstants.LEVEL_SCALE, secondPos.z));
            int num2 = Mathf.CeilToInt(num / 99.5f);
            int num3 = 0;
            bool flag = false;
            Vector3 vector;
            // Counts segments up to the first one whose start falls outside the view's x bounds.
            // Example: length 300 gives 4 slots, tested at t = 0, 0.25, 0.5. If all are in view
            // the loop stops at 4 with flag true; if t = 0.25 is out of view it stops at 2 with
            // flag false. A length of 99.5 or less stops at 1 with flag false.
            do
            {
                num3++;
                if (num3 == num2)
                {
                    break;
                }
                vector = Vector3.Lerp(firstPos, secondPos, (num3 - 1f) / (float)num2);
                flag = (MonoBasicLevel.levelManager.viewLeftBound <= vector.x && vector.x <= MonoBasicLevel.levelManager.viewRightBound);
            }
            while (flag);
            // The difference between the wanted and current counts drives returning or fetching
            // segments.
            int num4 = num3 - m_rayLineParticalList.Count;
            if (num4 < 0)
            {
                for (int i = 0; i < -num4; i++)
                {
                    (m_npc as NPC_460_Base).npc460RayLinePool.AddObject(m_rayLineParticalList[m_rayLineParticalList.Count - 1]);
                    // Returned segments are detached, parked at z −10000 and deactivated, so
                    // pooled objects sit out of sight.
                    m_rayLineParticalList[m_rayLineParticalList.Count - 1].transform.parent = null;
                    m_rayLineParticalList[m_rayLineParticalList.Count - 1].transform.SetZ(-10000f);
                    m_rayLineParticalList[m_rayLineParticalList.Count - 1].SetActive(false);
                    m_rayLineParticalList.RemoveAt(m_rayLineParticalList.Count - 1);
                }
            }
            else if (num4 > 0)
            {
                for (int j = 0; j < num4; j++)
                {
                    ObjectPool<GameObject> npc460RayLinePool = (m_npc as NPC_460_Base).npc460RayLinePool;
                    if (s_createRayLineObject == null)
                    {
                        s_createRayLineObject = new Func<GameObject>(CreateRayLineObject);
                    }
                    GameObject rayLineObject = npc460RayLinePool.GetObject(s_createRayLineObject);
                    rayLineObject.transform.parent = transform;
                    // Fetched segments are reparented under the beam with zero rotation, so the
                    // beam's own rotation orients them.
                    rayLineObject.transform.localEulerAngles = Vector3.zero;
                    rayLineObject.SetActive(true);
                    m_rayLineParticalList.Add(rayLineObject);
                }
            }
            // Pitch of each sprite from the slope in the z / x plane, in degrees.
            float num5 = Mathf.Atan(Mathf.Abs(secondPos.z - firstPos.z) / (secondPos.x - firstPos.x)) * 57.29578f;
            for (int num6 = m_rayLineParticalList.Count - 1; num6 >= 0; num6--)
            {
                // When the whole beam is in view (flag true), segments are packed back from the
                // far end so the last one ends at the full length; e.g. length 300 with 4 segments
                // gives 0, 1.5, 101, 200.5. Otherwise they sit at 99.5 * i from the origin.
                m_rayLineParticalList[num6].transform.localPosition = new Vector3((!flag) ? (99.5f * (float)num6) : Mathf.Max(0f, num - 99.5f * (float)(m_rayLineParticalList.Count - num6)), 0f, 0f);
                m_rayLineParticalList[num6].transform.Find("RayLine").SetLocalEulerAngleX(num5);
            }
            float angle = LDUtils.CalculateLOSAngle(firstPos, secondPos);
            transform.SetLocalEulerAngleZ(angle);
            // The yaw is the negated atan of sin(angle) times the tilt tangent, so a horizontal
            // beam gets no yaw.
            transform.SetLocalEulerAngleY(0f - Mathf.Atan(Mathf.Sin(angle * ((float)Math.PI / 180f)) * m_tiltTan) * 57.29578f);
            Coroutine coroutine = MonoBasicLevel.levelManager.coroutineRunner.StartCoroutine(DelayChangeRayState(m_rayLineState, m_length));
        }

        /// <summary>
        /// Fires each segment's trigger for the state it was started with, not the state current
        /// when it runs.
        /// </summary>
        protected IEnumerator DelayChangeRayState(STATE_TYPE state, int keepLen)
        {
            float num = 0f;
            if (state == STATE_TYPE.STATE_INTRO)
            {
                // Only the intro staggers: an initial wait of keepLen * 0.01 s (e.g. 30 gives 0.3
                // s), then 0.01 s between segments. Other states switch every segment in the same
                // frame.
                num = 0.01f;
            }
            if (keepLen * num > 0f)
            {
                yield return MonoBasicLevel.levelManager.coroutineRunner.StartCoroutine(MonoBasicLevel.levelManager.Delay(keepLen * num));
            }
            // The list can be null by the time the wait ends.
            if (m_rayLineParticalList == null)
            {
                yield break;
            }
            int de = 0;
            while (de < m_rayLineParticalList.Count)
            {
                switch (state)
                {
                case STATE_TYPE.STATE_INTRO:
                    m_rayLineParticalList[de].transform.Find("RayLine").GetComponent<Animator>().SetTrigger("OnBorn");
                    // The Laser child is shown only in the keep state.
                    m_rayLineParticalList[de].transform.Find("Laser").gameObject.SetActive(false);
                    break;
                case STATE_TYPE.STATE_KEEP:
                    m_rayLineParticalList[de].transform.Find("RayLine").GetComponent<Animator>().SetTrigger("OnBurst");
                    m_rayLineParticalList[de].transform.Find("Laser").gameObject.SetActive(true);
                    break;
                case STATE_TYPE.STATE_OUTRO:
                    m_rayLineParticalList[de].transform.Find("RayLine").GetComponent<Animator>().SetTrigger("OnDisappear");
                    m_rayLineParticalList[de].transform.Find("Laser").gameObject.SetActive(false);
                    break;
                }
                if (num > 0f)
                {
                    yield return MonoBasicLevel.levelManager.coroutineRunner.StartCoroutine(MonoBasicLevel.levelManager.Delay(num));
                }
                de++;
            }
        }

        public Vector3 GetFirstPos()
        {
            return m_firstPos;
        }

        public Vector3 GetSecondPos()
        {
            return m_secondPos;
        }

        public int GetLength()
        {
            // Sum of the extra length passed to ChangeState and the live segment count.
            int keepLength = m_length;
            int objcount;
            if (m_rayLineParticalList == null)
            {
                objcount = 0;
            }
            else
            {
                objcount = m_rayLineParticalList.Count;
            }
            return keepLength + objcount;
        }

        /// <summary>
        /// Sends segments back to the pool in the same parked, inactive form as ChangeLength, then
        /// empties the list.
        /// </summary>
        private void RemoveParticalList()
        {
            if (m_rayLineParticalList != null)
            {
                for (int i = 0; i < m_rayLineParticalList.Count; i++)
                {
                    (m_npc as NPC_460_Base).npc460RayLinePool.AddObject(m_rayLineParticalList[i]);
                    m_rayLineParticalList[i].transform.parent = null;
                    m_rayLineParticalList[i].transform.SetZ(-10000f);
                    m_rayLineParticalList[i].SetActive(false);
                }
                m_rayLineParticalList.Clear();
            }
        }

        public bool IsAtted()
        {
            return m_isAtted;
        }

        public override void Remove()
        {
            // Segments must go back to the pool before the base removal runs.
            RemoveParticalList();
            base.Remove();
        }

        // The name the ray set calls.
        public override bool IsHit() => IsAtted();

        /// <summary>
        /// Sets only the flag that IsBeingRemoved reports.
        /// </summary>
        public void SetBeingRemoved()
        {
            _beingRemoved = true;
        }

        public override bool IsBeingRemoved()
        {
            return _beingRemoved;
        }

        public override int GetSelfPriority()
        {
            // A fixed high priority for this collider.
            return 99999;
        }

        public AttackData GetAttackData(ICollision other)
        {
            // Damage is credited to the owning NPC with strength m_atkV and the beam's facing.
            return DataLogicV2.IntegrateAttackDataSource(new AttackData((IEntity)m_npc, m_atkV, GetDirectIsLeft(), true, 0f, 0f, AttackData.AttackFeature.NONE, AttackData.AttackType.BULLET, AttackData.AttackSource.OTHER, AttackData.AttackRange.ALL, AttackData.AttackMode.WEAK, AttackData.AttackLevel.LIGHT));
        }

        /// <summary>
        /// These three forward to GetAttackDirection, GetFrontVelocity and GetRatio.
        /// </summary>
        public bool __na37473f76d4814e67eb34285(ICollision other) => GetAttackDirection(other);
        public float __n43f49fdc2a29a7892a8ecf82() => GetFrontVelocity();
        public float __ncbc2e44043c8b5adad4fc1a9() => GetRatio();

        public bool GetAttackDirection(ICollision other)
        {
            // True when the beam points toward −x, the same test as GetDirectIsLeft.
            return m_firstPos.x > m_secondPos.x;
        }

        public float GetFrontVelocity()
        {
            return 0f;
        }

        public float GetRatio()
        {
            // The ratio is the atkPro value given at construction.
            return m_atkPro;
        }

        public override float GetSimulatedZ()
        {
            return 1f;
        }

        public override IEntity GetEntity()
        {
            // Hits are attributed to the owning NPC, not to this beam.
            return m_npc;
        }

        public override bool GetDirectIsLeft()
        {
            return m_firstPos.x > m_secondPos.x;
        }

        private static GameObject CreateRayLineObject()
        {
            // Pool factory: new segments start parked at z −10000 and inactive, the same as
            // returned ones, and the pool user activates them.
            GameObject rayLineObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/Particle/NPC460RayLine")) as GameObject;
            // The Laser child is given render queue 3100.
            ShurikenParticleManager.SetRenderQueue(rayLineObject.transform.Find("Laser"), 3100);
            rayLineObject.transform.SetZ(-10000f);
            rayLineObject.SetActive(false);
            return rayLineObject;
        }
    }
}
