/*
 * Answers spatial queries over the level's entities and adjusts movement against them. A central
 * search collects living NPCs, players, static objects and dynamic objects whose tags pass include
 * and exclude filters into one shared static list, and when two flags are set it also caches
 * copies of that list under a key. Each proximity, ray, sector and strip query starts from that
 * list and then filters by planar x/z geometry. A rangeMode number picks which entity's range a
 * distance is compared with, and distance scales the z difference by the first entity's factor.
 * Velocity helpers turn motion along a blocker or an ellipse and zero it when the result would
 * enter a blocker, while two NPC movers combine pull toward a target, pairwise repulsion and speed
 * caps before writing position and velocity back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Holds only static members plus one shared result buffer, so the empty instance constructor
    /// creates an object with no state of its own; all work goes through the static methods.
    /// </summary>
    public class CollisionManager
    {
        /// <summary>
        /// Same value as rangeMode 1, which the range check maps to the target's
        /// __nca358758f6d27e6cf4527293(); the range check compares against literals, so changing
        /// this constant does not change that mapping.
        /// </summary>
        public const int kjj = 1;

        /// <summary>
        /// Same value as rangeMode 2, which compares the distance with the target's
        /// __n2f0fd1e89b8de1d57292742e(); the blocker helpers pass this mode.
        /// </summary>
        public const int kjk = 2;

        /// <summary>
        /// Same value as rangeMode 3, which takes the range from the source's
        /// __n452ba1ddef80246c48be7690().
        /// </summary>
        public const int kjl = 3;

        /// <summary>
        /// Same value as rangeMode 4, which takes the range from the source's
        /// __ne77b9a9ae9e30b0dbdb6f510().
        /// </summary>
        public const int kjm = 4;

        /// <summary>
        /// Same value as rangeMode 5, which takes the range from the source's
        /// __n2b4c342f5433ebe591a1da77(); the radius probe passes 5 so that its own BlankCollision
        /// supplies the range.
        /// </summary>
        public const int kjn = 5;

        /// <summary>
        /// Same value as rangeMode 6, for which the range check returns true at any distance once
        /// both entities are non-null.
        /// </summary>
        public const int kjo = 6;

        /// <summary>
        /// This is only the initial capacity of the shared result list. List&lt;T&gt; grows past
        /// 500 entries if more entities pass the filters.
        /// </summary>
        private const int CollisionResultCapacity = 500;

        public CollisionManager()
        {
        }

        // Fields
        private static List<ICollision> collisionResults = new List<ICollision>(CollisionResultCapacity);

        /// <summary>
        /// Tag codes tested with EntityHasTag in the simpler NPC mover. Only living NPCs matching
        /// one of them push that NPC away, and the full mover does not read this table.
        /// </summary>
        private static readonly int[] separationNpcTypes = new int[]
        {
            805313024,
            805313280,
            805313536,
            805314048
        };

        /// <summary>
        /// Convenience form with an empty exclusion array. The result is the shared buffer or a
        /// cached copy, not a fresh list, so read or copy it before any other search runs.
        /// </summary>
        public static List<ICollision> kjs(int[] includeTypes)
        {
            return CollisionManager.kjs(includeTypes, new int[0]);
        }

        // The names the push-back skill uses for the search above and the distance below.
        public static List<ICollision> GetCollisionsByCamp(int[] includeTypes) { return kjs(includeTypes); }
        public static float GetDistance(ICollision first, ICollision second) { return kjs(first, second); }

        /// <summary>
        /// Core entity search behind every query here. It scans four sources in a fixed order:
        /// living NPCs, then both player lists, then static objects, then dynamic objects. The
        /// result keeps that order within the filters. On a keyed hit it returns the stored copy
        /// instead of rebuilding.
        /// </summary>
        public static List<ICollision> kjs(int[] includeTypes, int[] excludeTypes)
        {
            // The keyed lookup runs only when both A.eq.arwt() and GlobalVars.att are true.
            // Otherwise every call rescans the level.
            if (A.eq.arwt())
            {
                if (GlobalVars.att)
                {
                    object cached;
                    if (A.eq.aorq(A.er.aoru("CollisionManager:GetCollisionListWithExcept", includeTypes, excludeTypes), out cached))
                    {
                        // The as cast yields null when the stored object is not a
                        // List<ICollision>. A cached hit hands the same list object to every
                        // caller with that key, so a caller that modifies it changes what later
                        // hits return.
                        return cached as List<ICollision>;
                    }
                }
            }
            // The previous uncached caller holds this same static object, so clearing it here
            // empties the list that caller was given.
            CollisionManager.collisionResults.Clear();
            // Each category is scanned only when EntityHasTagFlag accepts its code against includeTypes. An
            // entity is added only if it passes __ne7cf46a078fed4fafd0b5e3a(), matches
            // includeTypes and does not match excludeTypes.
            if (EntityClassifier.EntityHasTagFlag(805306368, includeTypes))
            {
                List<BaseNPC> npcs = MonoBasicLevel.levelManager.arnm().GetLivingNPC();
                for (int i = 0; i < npcs.Count; i++)
                {
                    BaseNPC baseNPC = npcs[i];
                    if (baseNPC.__ne7cf46a078fed4fafd0b5e3a())
                    {
                        if (EntityClassifier.EntityHasTag(baseNPC.__ndbc1b4c900ffe48d575b5da5(), includeTypes))
                        {
                            if (!EntityClassifier.EntityHasTag(baseNPC.__ndbc1b4c900ffe48d575b5da5(), excludeTypes))
                            {
                                CollisionManager.collisionResults.Add(baseNPC);
                            }
                        }
                    }
                }
            }
            if (EntityClassifier.EntityHasTagFlag(1073741824, includeTypes))
            {
                // Both player lists come from the same manager object and are appended one after
                // the other. Nothing here checks for a player present in both, so such a player
                // would appear twice.
                List<BasicPlayer> players = MonoBasicLevel.levelManager.arnl().arrf();
                List<BasicPlayer> otherPlayers = MonoBasicLevel.levelManager.arnl().arrj();
                foreach (BasicPlayer basicPlayer in players)
                {
                    if (basicPlayer.__ne7cf46a078fed4fafd0b5e3a())
                    {
                        if (EntityClassifier.EntityHasTag(basicPlayer.__ndbc1b4c900ffe48d575b5da5(), includeTypes))
                        {
                            if (!EntityClassifier.EntityHasTag(basicPlayer.__ndbc1b4c900ffe48d575b5da5(), excludeTypes))
                            {
                                CollisionManager.collisionResults.Add(basicPlayer);
                            }
                        }
                    }
                }
                foreach (BasicPlayer basicPlayer2 in otherPlayers)
                {
                    if (basicPlayer2.__ne7cf46a078fed4fafd0b5e3a())
                    {
                        if (EntityClassifier.EntityHasTag(basicPlayer2.__ndbc1b4c900ffe48d575b5da5(), includeTypes))
                        {
                            if (!EntityClassifier.EntityHasTag(basicPlayer2.__ndbc1b4c900ffe48d575b5da5(), excludeTypes))
                            {
                                CollisionManager.collisionResults.Add(basicPlayer2);
                            }
                        }
                    }
                }
            }
            if (EntityClassifier.EntityHasTagFlag(268435456, includeTypes))
            {
                List<BaseStaticObject> staticObjects = MonoBasicLevel.levelManager.arnq().GetObjectListMix();
                for (int j = 0; j < staticObjects.Count; j++)
                {
                    BaseStaticObject baseStaticObject = staticObjects[j];
                    if (baseStaticObject.__ne7cf46a078fed4fafd0b5e3a())
                    {
                        if (EntityClassifier.EntityHasTag(baseStaticObject.__ndbc1b4c900ffe48d575b5da5(), includeTypes))
                        {
                            if (!EntityClassifier.EntityHasTag(baseStaticObject.__ndbc1b4c900ffe48d575b5da5(), excludeTypes))
                            {
                                CollisionManager.collisionResults.Add(baseStaticObject);
                            }
                        }
                    }
                }
            }
            if (EntityClassifier.EntityHasTagFlag(536870912, includeTypes))
            {
                List<BaseDynamicObject> dynamicObjects = MonoBasicLevel.levelManager.arnr().arlg();
                for (int k = 0; k < dynamicObjects.Count; k++)
                {
                    BaseDynamicObject baseDynamicObject = dynamicObjects[k];
                    if (baseDynamicObject.__ne7cf46a078fed4fafd0b5e3a())
                    {
                        if (EntityClassifier.EntityHasTag(baseDynamicObject.__ndbc1b4c900ffe48d575b5da5(), includeTypes))
                        {
                            if (!EntityClassifier.EntityHasTag(baseDynamicObject.__ndbc1b4c900ffe48d575b5da5(), excludeTypes))
                            {
                                CollisionManager.collisionResults.Add(baseDynamicObject);
                            }
                        }
                    }
                }
            }
            // A copy of the freshly built list is stored under the same key so the guarded lookup
            // above can return it.
            if (A.eq.arwt())
            {
                if (GlobalVars.att)
                {
                    A.eq.aorq(A.er.aoru("CollisionManager:GetCollisionListWithExcept", includeTypes, excludeTypes), new List<ICollision>(CollisionManager.collisionResults));
                }
            }
            // Returns the shared buffer itself, not the stored copy, even when caching is on; the
            // next search clears it.
            return CollisionManager.collisionResults;
        }

        /// <summary>
        /// Point probe. A BlankCollision at (x, z) with radius 0 is the source and rangeMode is 1,
        /// so a candidate counts when the point lies within that candidate's own
        /// __nca358758f6d27e6cf4527293() range. Returns the nearest such candidate, or null.
        /// </summary>
        public static ICollision kjs(float x, float z, int[] includeTypes)
        {
            BlankCollision collision = new BlankCollision(x, z, 0f);
            return CollisionManager.kjs(collision, includeTypes, 1);
        }

        /// <summary>
        /// Single-hit form with no exclusions; it returns the nearest match under the chosen
        /// rangeMode.
        /// </summary>
        public static ICollision kjs(ICollision source, int[] includeTypes, int rangeMode)
        {
            return CollisionManager.kjs(source, includeTypes, new int[0], rangeMode);
        }

        /// <summary>
        /// Area probe around (x, z). With rangeMode 5 the range is read through
        /// __n2b4c342f5433ebe591a1da77() from the source, which is the BlankCollision built with
        /// this radius.
        /// </summary>
        public static List<ICollision> kjs(float x, float z, int[] includeTypes, float radius)
        {
            BlankCollision value = new BlankCollision(x, z, radius);
            return CollisionManager.aphy(value, includeTypes, 5);
        }

        public static List<ICollision> aphy(ICollision source, int[] includeTypes, int rangeMode)
        {
            return CollisionManager.aphz(source, includeTypes, new int[0], rangeMode);
        }

        /// <summary>
        /// Takes index 0 of aphz, which holds the nearest match because aphz moves each new minimum
        /// to the front. Ties keep the one found first, and the method returns null when nothing
        /// matches.
        /// </summary>
        public static ICollision kjs(ICollision source, int[] includeTypes, int[] excludeTypes, int rangeMode)
        {
            List<ICollision> hits = CollisionManager.aphz(source, includeTypes, excludeTypes, rangeMode);
            if (hits.Count > 0)
            {
                return hits[0];
            }
            return null;
        }

        /// <summary>
        /// Filters the entity search down to those within range of source under rangeMode, using
        /// the z-scaled distance. Only index 0 is ordered: a candidate closer than every earlier
        /// one is inserted at the front, and any other is appended. For distances 30, 10, 20 found
        /// in that order the result is [10, 30, 20]. The result is a new list, so it survives later
        /// searches.
        /// </summary>
        public static List<ICollision> aphz(ICollision source, int[] includeTypes, int[] excludeTypes, int rangeMode)
        {
            // A null source yields an empty list without searching.
            if (source == null)
            {
                return new List<ICollision>();
            }
            // Starts at the same 9999999 that the distance function returns on failure, so a
            // failed distance is never treated as nearer than this start value.
            float nearestDistance = 9999999f;
            List<ICollision> result = new List<ICollision>();
            // The candidate list may be the shared buffer. Nothing inside the loop starts another
            // search, so the buffer is not cleared while it is being walked.
            List<ICollision> candidates = CollisionManager.kjs(includeTypes, excludeTypes);
            foreach (ICollision collision in candidates)
            {
                // Cheap pre-filter on |dx| alone. The full distance is sqrt(dx² + scaled dz²) and
                // is never below |dx|, so any candidate dropped here would also fail the full
                // check. rangeMode 6 passes both checks regardless.
                if (!(source == null || collision == null || (!collision.__ne7cf46a078fed4fafd0b5e3a() || !CollisionManager.kjs(source, collision, rangeMode, Mathf.Abs(source.__nbd4fc42a21f1f860a1030e6e().x - collision.__nbd4fc42a21f1f860a1030e6e().x)))))
                {
                    float distance = CollisionManager.kjs(source, collision);
                    if (CollisionManager.kjs(source, collision, rangeMode, distance))
                    {
                        if (distance < nearestDistance)
                        {
                            result.Insert(0, collision);
                            nearestDistance = distance;
                        }
                        else
                        {
                            result.Add(collision);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Planar distance in x and z, where the z difference is multiplied by the first entity's
        /// __n01ba4719c80b6fe911b091a7(), so swapping the arguments can change the result. Example:
        /// dx 3, dz 4 and factor 0.5 give dz 2 and sqrt(9 + 4) ≈ 3.61. A null argument or an
        /// exception returns 9999999, which fails any range below that value.
        /// </summary>
        public static float kjs(ICollision first, ICollision second)
        {
            if (first == null || second == null)
            {
                return 9999999f;
            }
            try
            {
                Vector3 firstPos = first.__nbd4fc42a21f1f860a1030e6e();
                Vector3 secondPos = second.__nbd4fc42a21f1f860a1030e6e();
                float dx = firstPos.x - secondPos.x;
                float dz = (firstPos.z - secondPos.z) * first.__n01ba4719c80b6fe911b091a7();
                if (dx == 0f && dz == 0f)
                {
                    return 0f;
                }
                return Mathf.Sqrt(dx * dx + dz * dz);
            }
            catch (Exception ex)
            {
                // The error is logged and execution falls through to the 9999999 result instead of
                // rethrowing.
                SuperDebug.LogError(10, "Distance Error: " + ex.Message + "\n" + ex.StackTrace);
            }
            return 9999999f;
        }

        /// <summary>
        /// Range check with the distance computed here. Callers that already have the distance use
        /// the four-argument form to avoid computing it again.
        /// </summary>
        public static bool kjs(ICollision source, ICollision target, int rangeMode)
        {
            return CollisionManager.kjs(source, target, rangeMode, CollisionManager.kjs(source, target));
        }

        /// <summary>
        /// Inclusive test distance &lt;= range, where rangeMode picks whose integer range is used.
        /// Example: rangeMode 2 with a target value of 40 passes at distance 40.0 and fails at
        /// 40.01. A rangeMode outside 1 to 6 leaves range at 0, so only a distance of 0 or less
        /// passes.
        /// </summary>
        public static bool kjs(ICollision source, ICollision target, int rangeMode, float distance)
        {
            if (source == null || target == null)
            {
                return false;
            }
            int range = 0;
            // Mode 6 bypasses the distance entirely, after the null check above.
            if (rangeMode == 6)
            {
                return true;
            }
            if (rangeMode == 1)
            {
                range = target.__nca358758f6d27e6cf4527293();
            }
            else if (rangeMode == 3)
            {
                range = source.__n452ba1ddef80246c48be7690();
            }
            else if (rangeMode == 4)
            {
                range = source.__ne77b9a9ae9e30b0dbdb6f510();
            }
            else if (rangeMode == 2)
            {
                range = target.__n2f0fd1e89b8de1d57292742e();
            }
            else if (rangeMode == 5)
            {
                range = source.__n2b4c342f5433ebe591a1da77();
            }
            if (distance <= (float)range)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps source inside an ellipse around center. The ellipse's x radius is maxRadius and
        /// its z radius is 0.33 × maxRadius, because dz·dz is divided by 0.33 twice, i.e.
        /// (dz/0.33)²; maxRadius 300 allows 99 in depth. Inside the ellipse, or when moving inward
        /// or along it, velocity is returned unchanged. Outside and moving outward, velocity is
        /// turned along the boundary and aimed to land on the ellipse, then zeroed if that landing
        /// point falls inside a blocker.
        /// </summary>
        public static UnityEngine.Vector3 kjs(ICollision source, UnityEngine.Vector3 center, float maxRadius, UnityEngine.Vector3 velocity, int[] blockerTypes)
        {
            // Blockers are entities whose own __n2f0fd1e89b8de1d57292742e() range reaches source
            // (rangeMode 2). The list is fetched even when the checks below leave velocity
            // unchanged.
            List<ICollision> blockers = CollisionManager.aphy(source, blockerTypes, 2);
            float depthScale = 0.33f;
            float dx = source.__nbd4fc42a21f1f860a1030e6e().x - center.x;
            float dz = source.__nbd4fc42a21f1f860a1030e6e().z - center.z;
            float distance = Mathf.Sqrt(dx * dx + dz * dz / depthScale / depthScale);
            // The elliptic measure equals maxRadius exactly on the boundary, so this branch covers
            // on or outside the ellipse.
            if (distance >= maxRadius)
            {
                float angle = Mathf.Atan2(dz, dx);
                // Cos(π/2 − angle) equals sin(angle), so this is the velocity's component along
                // the unit vector from center to source; a positive value means moving further
                // out.
                float outward = velocity.x * Mathf.Cos(angle) + velocity.z * Mathf.Cos(1.57079637f - angle);
                if (outward > 0f)
                {
                    // These four terms compute v − (v·r)r with r = (cos, sin). The x result is
                    // vx·sin² − vz·sin·cos and the z result is −vx·sin·cos + vz·cos², which
                    // removes the outward part and keeps the tangential one.
                    float xFromX = velocity.x * Mathf.Cos(1.57079637f - angle) * Mathf.Cos(1.57079637f - angle);
                    float zFromX = -velocity.x * Mathf.Cos(1.57079637f - angle) * Mathf.Cos(angle);
                    float xFromZ = -velocity.z * Mathf.Cos(angle) * Mathf.Cos(1.57079637f - angle);
                    float zFromZ = velocity.z * Mathf.Cos(angle) * Mathf.Cos(angle);
                    velocity.x = xFromX + xFromZ;
                    velocity.z = zFromX + zFromZ;
                    // Only x and z of this point are read below. Its y uses the same agxh depth
                    // factor that the position writes in this class use.
                    Vector3 projected = new Vector3(source.__nbd4fc42a21f1f860a1030e6e().x + velocity.x, source.__nbd4fc42a21f1f860a1030e6e().y + velocity.z * LevelConstants.agxh, source.__nbd4fc42a21f1f860a1030e6e().z + velocity.z);
                    dx = projected.x - center.x;
                    dz = projected.z - center.z;
                    distance = Mathf.Sqrt(dx * dx + dz * dz / 0.33f / 0.33f);
                    // Scaling both offsets by maxRadius / distance puts the point on the ellipse,
                    // because the elliptic measure scales linearly. A projected point at dx 120,
                    // dz 0 with maxRadius 100 becomes dx 100, and velocity is then rewritten as
                    // the step from source to that point.
                    dx *= maxRadius / distance;
                    dz *= maxRadius / distance;
                    velocity.x = dx + center.x - source.__nbd4fc42a21f1f860a1030e6e().x;
                    velocity.z = dz + center.z - source.__nbd4fc42a21f1f860a1030e6e().z;
                    Vector3 moved = new Vector3(source.__nbd4fc42a21f1f860a1030e6e().x + velocity.x, source.__nbd4fc42a21f1f860a1030e6e().y + velocity.z * LevelConstants.agxh, source.__nbd4fc42a21f1f860a1030e6e().z + velocity.z);
                    // The blocker test uses plain x/z distance against each blocker's radius minus
                    // 4. The first overlap zeroes the whole velocity and stops the loop.
                    for (int j = 0; j < blockers.Count; j++)
                    {
                        Vector3 blockerPos = blockers[j].__nbd4fc42a21f1f860a1030e6e();
                        float blockerRadius = (float)blockers[j].__n2f0fd1e89b8de1d57292742e();
                        dx = blockerPos.x - moved.x;
                        dz = blockerPos.z - moved.z;
                        distance = Mathf.Sqrt(dx * dx + dz * dz);
                        if (distance < blockerRadius - 4f)
                        {
                            velocity.x = 0f;
                            velocity.z = 0f;
                            break;
                        }
                    }
                }
            }
            return velocity;
        }

        /// <summary>
        /// Slides velocity against blockers in range of source, using rangeMode 2 (the blocker's
        /// own range). Only the first listed blocker that velocity points toward or across is
        /// handled: its radial part is removed, the sliding move is checked against all blockers,
        /// and the loop ends. Index 0 is the nearest blocker because aphz orders it first, and the
        /// rest follow search order.
        /// </summary>
        public static UnityEngine.Vector3 kjs(ICollision source, int[] includeTypes, int[] excludeTypes, UnityEngine.Vector3 velocity)
        {
            // A null source returns velocity as given, before any search.
            if (source == null)
            {
                return velocity;
            }
            List<ICollision> blockers = CollisionManager.aphz(source, includeTypes, excludeTypes, 2);
            for (int index = 0; index < blockers.Count; index++)
            {
                Vector3 blockerPos = blockers[index].__nbd4fc42a21f1f860a1030e6e();
                int radius = blockers[index].__n2f0fd1e89b8de1d57292742e();
                float dx = blockerPos.x - source.__nbd4fc42a21f1f860a1030e6e().x;
                float dz = blockerPos.z - source.__nbd4fc42a21f1f860a1030e6e().z;
                // angle points from source to the blocker, so towards is the velocity component
                // toward it. The >= 0 test also catches motion exactly perpendicular, where
                // removing a zero radial part leaves velocity unchanged.
                float angle = Mathf.Atan2(dz, dx);
                float towards = velocity.x * Mathf.Cos(angle) + velocity.z * Mathf.Cos(1.57079637f - angle);
                if (towards >= 0f)
                {
                    // Cos(π/2 + angle) is −sin(angle), so these terms give the same tangential
                    // projection v − (v·r)r as the ellipse helper, with r now pointing at the
                    // blocker.
                    float xFromX = velocity.x * Mathf.Cos(1.57079637f + angle) * Mathf.Cos(1.57079637f + angle);
                    float zFromX = velocity.x * Mathf.Cos(1.57079637f + angle) * Mathf.Cos(angle);
                    float xFromZ = velocity.z * Mathf.Cos(angle) * Mathf.Cos(1.57079637f + angle);
                    float zFromZ = velocity.z * Mathf.Cos(angle) * Mathf.Cos(angle);
                    velocity.x = xFromX + xFromZ;
                    velocity.z = zFromX + zFromZ;
                    Vector3 moved = new Vector3(source.__nbd4fc42a21f1f860a1030e6e().x + velocity.x, source.__nbd4fc42a21f1f860a1030e6e().y + velocity.z * LevelConstants.agxh, source.__nbd4fc42a21f1f860a1030e6e().z + velocity.z);
                    for (int j = 0; j < blockers.Count; j++)
                    {
                        blockerPos = blockers[j].__nbd4fc42a21f1f860a1030e6e();
                        radius = blockers[j].__n2f0fd1e89b8de1d57292742e();
                        dx = blockerPos.x - moved.x;
                        dz = blockerPos.z - moved.z;
                        // Distance is truncated to int before it is compared with radius − 4.
                        // Example: a true distance of 35.9 becomes 35; with radius 40 the limit is
                        // 36, and 35 < 36 zeroes the velocity.
                        int distance = (int)Mathf.Sqrt(dx * dx + dz * dz);
                        if (distance < radius - 4)
                        {
                            velocity.x = 0f;
                            velocity.z = 0f;
                            break;
                        }
                    }
                    // This break ends the outer loop after the first blocker handled, whether or
                    // not the move was blocked.
                    break;
                }
            }
            return velocity;
        }

        /// <summary>
        /// Form with an empty exclusion array; the full NPC mover calls it with two blocker codes.
        /// </summary>
        public static UnityEngine.Vector3 kjt(ICollision source, int[] includeTypes, UnityEngine.Vector3 velocity)
        {
            return CollisionManager.kjs(source, includeTypes, new int[0], velocity);
        }

        /// <summary>
        /// Full per-frame NPC move. It builds a steering vector toward target, or toward a guide
        /// point for NPCs matching two tags, and subtracts inverse-square repulsion from nearby
        /// NPCs. That steering is capped and integrated into the NPC's stored velocity with
        /// damping. The speed is then capped and the velocity slid against blockers. The step is
        /// scaled, the sprite turned, overshoot and depth clamped, and position and velocity
        /// written back. Every step scales by Time.deltaTime.
        /// </summary>
        public static void kjs(BaseNPC npc, UnityEngine.Vector3 target)
        {
            if (npc == null)
            {
                return;
            }
            float velocityX = 0f;
            float velocityZ = 0f;
            float dx = target.x - npc.__nbd4fc42a21f1f860a1030e6e().x;
            float dz = target.z - npc.__nbd4fc42a21f1f860a1030e6e().z;
            // z of −10000 marks "no guide point". Only NPCs matching NPC_30's or NPC_100's tag
            // replace it with aplo(), and every later branch tests this z to know which limits
            // apply.
            Vector3 guidePoint = new Vector3(0f, 0f, -10000f);
            if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805307392))
            {
                guidePoint = ((NPC_30)npc).aplo();
            }
            else if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805308672))
            {
                guidePoint = ((NPC_100)npc).aplo();
            }
            // With a guide point, dx and dz point at it instead of target. These same values later
            // decide facing and the overshoot clamp.
            if (guidePoint.z != -10000f)
            {
                dx = guidePoint.x - npc.__nbd4fc42a21f1f860a1030e6e().x;
                dz = guidePoint.z - npc.__nbd4fc42a21f1f860a1030e6e().z;
            }
            float distance = Mathf.Sqrt(dx * dx + dz * dz);
            // Steering strength is three times the NPC's speed value; a guided NPC uses three
            // times res() instead.
            float steerSpeed = 3f * npc.__ncb51b9fc96b6d21e3933df7e();
            if (guidePoint.z != -10000f)
            {
                if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805307392))
                {
                    steerSpeed = 3f * ((NPC_30)npc).res();
                }
                else if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805308672))
                {
                    steerSpeed = 3f * ((NPC_100)npc).res();
                }
            }
            // At zero distance the pull stays zero, so there is no division by zero; repulsion can
            // still move the NPC.
            if (distance != 0f)
            {
                velocityX = dx / distance * steerSpeed;
                velocityZ = dz / distance * steerSpeed;
            }
            List<BaseNPC> npcs = MonoBasicLevel.levelManager.arnm().GetLivingNPC();
            for (int i = 0; i < npcs.Count; i++)
            {
                if (npcs[i] == npc)
                {
                    continue;
                }
                if (!npcs[i].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 otherPos = npcs[i].__nbd4fc42a21f1f860a1030e6e();
                float offsetX = otherPos.x - npc.__nbd4fc42a21f1f860a1030e6e().x;
                float offsetZ = otherPos.z - npc.__nbd4fc42a21f1f860a1030e6e().z;
                float separation = Mathf.Sqrt(offsetX * offsetX + offsetZ * offsetZ);
                // A pair uses the wider band of the two NPCs: the larger outer range and the
                // smaller inner range. Separation outside that band, or a different
                // __n025988bb70dbf30b6dc64ff8() value, means no push.
                float maxRange = Mathf.Max(npc.ogd(), npcs[i].ogd());
                float minRange = Mathf.Min(npc.oge(), npcs[i].oge());
                float selfWeight = npc.ogf();
                float otherWeight = npcs[i].ogf();
                // Two NPCs with equal tag values use the first NPC's ogh(), ogi() and ogg()
                // instead, but only when ogg() is non-zero. That ogg() then serves as both
                // weights.
                if (npc.__ndbc1b4c900ffe48d575b5da5() == npcs[i].__ndbc1b4c900ffe48d575b5da5())
                {
                    if (npc.ogg() != 0f)
                    {
                        maxRange = npc.ogh();
                        minRange = npc.ogi();
                        selfWeight = npc.ogg();
                        otherWeight = selfWeight;
                    }
                }
                if (separation > maxRange || separation < minRange || npcs[i].__n025988bb70dbf30b6dc64ff8() != npc.__n025988bb70dbf30b6dc64ff8())
                {
                    continue;
                }
                // Repulsion is w1 × w2 / d². Example: weights 10 and 20 at separation 10 give 200
                // / 100 = 2. It is applied along the offset and subtracted, so the NPC is pushed
                // away from the other one. At separation 0 the force is infinite, but the
                // direction guard below leaves the push at zero.
                float repulsion = selfWeight * otherWeight / Mathf.Pow(separation, 2f);
                float repulsionX = 0f;
                float repulsionZ = 0f;
                if (separation != 0f)
                {
                    repulsionX = repulsion * offsetX / separation;
                    repulsionZ = repulsion * offsetZ / separation;
                }
                velocityX -= repulsionX;
                velocityZ -= repulsionZ;
            }
            Vector2 steering = new Vector2(velocityX, velocityZ);
            // Caps the combined steering at steerSpeed while keeping its direction, so repulsion
            // cannot push it past that strength.
            if (steering.magnitude > steerSpeed)
            {
                velocityX = steering.normalized.x * steerSpeed;
                velocityZ = steering.normalized.y * steerSpeed;
            }
            float deltaX = velocityX * Time.deltaTime;
            float deltaZ = velocityZ * Time.deltaTime;
            // The steering acts as an acceleration: scaled by the frame time, it is added to the
            // velocity stored on the NPC from earlier frames.
            float newVelocityX = npc.apix().x + deltaX;
            float newVelocityZ = npc.apix().z + deltaZ;
            // Damping by 1 − 2·dt; at dt 0.02 the velocity keeps 96% per frame.
            newVelocityX *= 1f - 2f * Time.deltaTime;
            newVelocityZ *= 1f - 2f * Time.deltaTime;
            float speed = Mathf.Sqrt(newVelocityX * newVelocityX + newVelocityZ * newVelocityZ);
            // Speed cap: unguided NPCs are limited to their speed value and guided ones to res().
            // Reaching the else branch requires one of the two tags to have matched, so speedLimit
            // is always set there.
            if (guidePoint.z == -10000f)
            {
                if (speed > (float)npc.__ncb51b9fc96b6d21e3933df7e())
                {
                    newVelocityX = (float)npc.__ncb51b9fc96b6d21e3933df7e() / speed * newVelocityX;
                    newVelocityZ = (float)npc.__ncb51b9fc96b6d21e3933df7e() / speed * newVelocityZ;
                }
            }
            else
            {
                float speedLimit = 0f;
                if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805307392))
                {
                    speedLimit = ((NPC_30)npc).res();
                }
                else if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805308672))
                {
                    speedLimit = ((NPC_100)npc).res();
                }
                if (speed > speedLimit)
                {
                    newVelocityX = speedLimit / speed * newVelocityX;
                    newVelocityZ = speedLimit / speed * newVelocityZ;
                }
            }
            // NPCs matching 805308160 skip blocker sliding entirely.
            if (!EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805308160))
            {
                int[] blockerTypes = new int[]
                {
                    271581184,
                    269484032
                };
                Vector3 adjusted = CollisionManager.kjt(npc, blockerTypes, new Vector3(newVelocityX, 0f, newVelocityZ));
                newVelocityX = adjusted.x;
                newVelocityZ = adjusted.z;
                // A guided NPC whose slid velocity is under 2 on both axes is treated as stuck.
                // The guide marker z = −10000 is stored through rer(Vector3), followed by the
                // other two rer calls.
                if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805307392) && Mathf.Abs(newVelocityX) < 2.0 && Mathf.Abs(newVelocityZ) < 2.0)
                {
                    guidePoint.z = -10000f;
                    ((NPC_30)npc).rer(guidePoint);
                    ((NPC_30)npc).rer(((NPC_30)npc).rer());
                    ((NPC_30)npc).rer(false);
                }
                else if (EntityClassifier.MatchAssignation(npc.__ndbc1b4c900ffe48d575b5da5(), 805308672) && Mathf.Abs(newVelocityX) < 2.0 && Mathf.Abs(newVelocityZ) < 2.0)
                {
                    guidePoint.z = -10000f;
                    ((NPC_100)npc).rer(guidePoint);
                    ((NPC_100)npc).rer(((NPC_100)npc).rer());
                    ((NPC_100)npc).rer(false);
                }
            }
            // Step factor (1 − (1 − ogl()) × ogm()) × (1 − obx). Example: ogl 0.5, ogm 1 and obx 0
            // give 0.5, halving the move, while ogm 0 leaves it whole. Only position uses this
            // factor; the stored velocity is unscaled.
            float stepX = newVelocityX * Time.deltaTime * (1f - (1f - npc.ogl()) * npc.ogm()) * (1f - npc.obx);
            float stepZ = newVelocityZ * Time.deltaTime * (1f - (1f - npc.ogl()) * npc.ogm()) * (1f - npc.obx);
            // Facing flips through aoqi only when the sign of dx disagrees with the current x
            // scale; a dx of 0 leaves it as it is.
            if (dx > 0f && npc.apiw().localScale.x > 0f)
            {
                npc.apiw().aoqi(-npc.apiw().localScale.z);
            }
            else if (dx < 0f && npc.apiw().localScale.x < 0f)
            {
                npc.apiw().aoqi(npc.apiw().localScale.z);
            }
            // Per-axis overshoot clamp: a step longer than the remaining offset is replaced by
            // that offset, so the NPC stops on the target's x or z instead of passing it.
            if (Mathf.Abs(stepX) > Mathf.Abs(dx))
            {
                stepX = dx;
            }
            if (Mathf.Abs(stepZ) > Mathf.Abs(dz))
            {
                stepZ = dz;
            }
            // y is derived from the new z times LevelConstants.agxh, not from the old y.
            Vector3 newPosition = new Vector3(npc.__nbd4fc42a21f1f860a1030e6e().x + stepX, (npc.__nbd4fc42a21f1f860a1030e6e().z + stepZ) * LevelConstants.agxh, npc.__nbd4fc42a21f1f860a1030e6e().z + stepZ);
            // Depth clamp: __n0dd2f9ec55554533547ccc61() is the upper z limit and
            // __n5e2cfbf97b97eb5b62f35ad2() the lower one. Only z is clamped; y was computed
            // before clamping and is not recomputed.
            if (newPosition.z > npc.__n0dd2f9ec55554533547ccc61())
            {
                newPosition.z = npc.__n0dd2f9ec55554533547ccc61();
            }
            else if (newPosition.z < npc.__n5e2cfbf97b97eb5b62f35ad2())
            {
                newPosition.z = npc.__n5e2cfbf97b97eb5b62f35ad2();
            }
            // Position is written before velocity. The velocity written is the value before the
            // step factor, with y set to 0.
            npc.__na54938d7f4161098f0c3961f(newPosition);
            npc.__ned804b775aa34afd5d7e38e5(new Vector3(newVelocityX, 0f, newVelocityZ));
        }

        /// <summary>
        /// Simpler per-frame mover toward target, with no guide points, steering cap, damping,
        /// blocker sliding or overshoot clamp. Only living NPCs whose tag matches
        /// separationNpcTypes push it. The pull is scaled by Time.deltaTime before repulsion is
        /// added, while the repulsion itself is not scaled.
        /// </summary>
        public static void kjt(BaseNPC npc, UnityEngine.Vector3 target)
        {
            if (npc == null)
            {
                return;
            }
            float dx = target.x - npc.__nbd4fc42a21f1f860a1030e6e().x;
            float dz = target.z - npc.__nbd4fc42a21f1f860a1030e6e().z;
            float distance = Mathf.Sqrt(dx * dx + dz * dz);
            // A zero distance is replaced by 1 so the division below is defined and the pull
            // becomes zero.
            distance = ((distance != 0f) ? distance : 1f);
            float steerSpeed = 3f * npc.__ncb51b9fc96b6d21e3933df7e();
            float velocityX = dx / distance * steerSpeed * Time.deltaTime;
            float velocityZ = dz / distance * steerSpeed * Time.deltaTime;
            List<BaseNPC> npcs = MonoBasicLevel.levelManager.arnm().GetLivingNPC();
            for (int i = 0; i < npcs.Count; i++)
            {
                if (npcs[i] == npc)
                {
                    continue;
                }
                if (!npcs[i].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                if (!EntityClassifier.EntityHasTag(npcs[i].__ndbc1b4c900ffe48d575b5da5(), CollisionManager.separationNpcTypes))
                {
                    continue;
                }
                Vector3 otherPos = npcs[i].__nbd4fc42a21f1f860a1030e6e();
                float offsetX = otherPos.x - npc.__nbd4fc42a21f1f860a1030e6e().x;
                float offsetZ = otherPos.z - npc.__nbd4fc42a21f1f860a1030e6e().z;
                float separation = Mathf.Sqrt(offsetX * offsetX + offsetZ * offsetZ);
                float maxRange = Mathf.Max(npc.ogd(), npcs[i].ogd());
                float minRange = Mathf.Min(npc.oge(), npcs[i].oge());
                // Separation 0 is skipped here, so the divisions below are defined.
                if (separation > maxRange || separation < minRange || separation == 0f || npcs[i].__n025988bb70dbf30b6dc64ff8() != npc.__n025988bb70dbf30b6dc64ff8())
                {
                    continue;
                }
                float repulsion = npc.ogf() * npcs[i].ogf() / Mathf.Pow(separation, 2f);
                float repulsionX = repulsion * offsetX / separation;
                float repulsionZ = repulsion * offsetZ / separation;
                velocityX -= repulsionX;
                velocityZ -= repulsionZ;
            }
            // Adds the scaled pull and the raw repulsion straight to the stored velocity, then
            // caps the speed at the NPC's speed value.
            float newVelocityX = npc.apix().x + velocityX;
            float newVelocityZ = npc.apix().z + velocityZ;
            float speed = Mathf.Sqrt(newVelocityX * newVelocityX + newVelocityZ * newVelocityZ);
            if (speed > (float)npc.__ncb51b9fc96b6d21e3933df7e())
            {
                newVelocityX *= (float)npc.__ncb51b9fc96b6d21e3933df7e() / speed;
                newVelocityZ *= (float)npc.__ncb51b9fc96b6d21e3933df7e() / speed;
            }
            float stepX = newVelocityX * Time.deltaTime * (1f - (1f - npc.ogl()) * npc.ogm()) * (1f - npc.obx);
            float stepZ = newVelocityZ * Time.deltaTime * (1f - (1f - npc.ogl()) * npc.ogm()) * (1f - npc.obx);
            Vector3 pos = new Vector3(npc.__nbd4fc42a21f1f860a1030e6e().x + stepX, (npc.__nbd4fc42a21f1f860a1030e6e().z + stepZ) * LevelConstants.agxh, npc.__nbd4fc42a21f1f860a1030e6e().z + stepZ);
            // Facing is decided from the new position against target.x, whereas the full mover
            // uses the offset dx.
            if (pos.x < target.x && npc.apiw().localScale.x > 0f)
            {
                npc.apiw().aoqi(-npc.apiw().localScale.z);
            }
            else if (pos.x > target.x && npc.apiw().localScale.x < 0f)
            {
                npc.apiw().aoqi(npc.apiw().localScale.z);
            }
            // Same z limits as the full mover; y, built from the unclamped z, is not recomputed.
            if (pos.z > npc.__n0dd2f9ec55554533547ccc61())
            {
                pos.z = npc.__n0dd2f9ec55554533547ccc61();
            }
            else if (pos.z < npc.__n5e2cfbf97b97eb5b62f35ad2())
            {
                pos.z = npc.__n5e2cfbf97b97eb5b62f35ad2();
            }
            npc.__na54938d7f4161098f0c3961f(pos);
            npc.__ned804b775aa34afd5d7e38e5(new Vector3(newVelocityX, 0f, newVelocityZ));
        }

        /// <summary>
        /// Probe with includeTypes {805306368}, the same code that gates the NPC scan in the
        /// search. Returns true when any matching entity's rangeMode 1 range covers (x, z).
        /// </summary>
        public static bool kjs(float x, float z)
        {
            int[] includeTypes = new int[]
            {
                805306368
            };
            return !(CollisionManager.kjs(x, z, includeTypes) == null);
        }

        /// <summary>
        /// Same probe using the two codes the full NPC mover passes for blocker sliding.
        /// </summary>
        public static bool kjt(float x, float z)
        {
            int[] includeTypes = new int[]
            {
                271581184,
                269484032
            };
            return !(CollisionManager.kjs(x, z, includeTypes) == null);
        }

        /// <summary>
        /// Casts twice GlobalVars.GetScreenWidth() along the facing. The range is negative when
        /// __n1f18d650d205d71d934c3646() is true, because kjt adds range as the far bound on that
        /// side.
        /// </summary>
        public static ICollision kjs(ICollision source, float angle, int[] includeTypes)
        {
            if (source == null)
            {
                return null;
            }
            ICollision origin = source;
            float lineAngle = angle;
            int range;
            if (source.__n1f18d650d205d71d934c3646())
            {
                range = -GlobalVars.GetScreenWidth() * 2;
            }
            else
            {
                range = GlobalVars.GetScreenWidth() * 2;
            }
            // kjt sorts its hits by x, so index 0 is the hit nearest the source along the cast.
            // Its width is each candidate's __ne77b9a9ae9e30b0dbdb6f510() alone.
            List<ICollision> hits = CollisionManager.kjt(origin, lineAngle, (float)range, includeTypes);
            if (hits.Count > 0)
            {
                return hits[0];
            }
            return null;
        }

        /// <summary>
        /// Line probe through source at angle (radians, slope tan(angle) in the x/z plane) over a
        /// window in x. The window runs toward negative x when __n1f18d650d205d71d934c3646() is
        /// true and positive x otherwise. It reaches up to range ahead and half the candidate's
        /// __ne77b9a9ae9e30b0dbdb6f510() behind. Here range is a positive length on either side,
        /// whereas kjt adds it as a signed bound.
        /// </summary>
        public static List<ICollision> kjs(ICollision source, float angle, float range, int[] includeTypes)
        {
            if (source == null)
            {
                return new List<ICollision>();
            }
            // The line z = slope·x + intercept is written as slope·x − z + intercept = 0, so the
            // perpendicular distance is |slope·x − z + intercept| / sqrt(slope² + 1). Example:
            // angle 0 gives slope 0 and intercept source.z, so the distance is |z − source.z|.
            float slope = Mathf.Tan(angle);
            float lineZCoefficient = -1f;
            float intercept = source.__nbd4fc42a21f1f860a1030e6e().z - slope * source.__nbd4fc42a21f1f860a1030e6e().x;
            List<ICollision> result = new List<ICollision>();
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                if (source.__n1f18d650d205d71d934c3646())
                {
                    if (candidatePos.x > source.__nbd4fc42a21f1f860a1030e6e().x + candidates[j].__ne77b9a9ae9e30b0dbdb6f510() * 0.5 || candidatePos.x < source.__nbd4fc42a21f1f860a1030e6e().x - range)
                    {
                        continue;
                    }
                }
                else if (candidatePos.x < source.__nbd4fc42a21f1f860a1030e6e().x - candidates[j].__ne77b9a9ae9e30b0dbdb6f510() * 0.5 || candidatePos.x > source.__nbd4fc42a21f1f860a1030e6e().x + range)
                {
                    continue;
                }
                float lineDistance = Mathf.Abs(slope * candidatePos.x + lineZCoefficient * candidatePos.z + intercept) / Mathf.Sqrt(slope * slope + lineZCoefficient * lineZCoefficient);
                // The width is the candidate's __ne77b9a9ae9e30b0dbdb6f510() plus the source's
                // __n2b4c342f5433ebe591a1da77(), so a wider source hits more.
                if (lineDistance < candidates[j].__ne77b9a9ae9e30b0dbdb6f510() + source.__n2b4c342f5433ebe591a1da77())
                {
                    // Insertion keeps the candidate nearest the source at index 0: larger x wins
                    // when the flag is true, smaller x otherwise, and everything else is appended
                    // unordered.
                    if (result.Count == 0)
                    {
                        result.Add(candidates[j]);
                        continue;
                    }
                    if (source.__n1f18d650d205d71d934c3646())
                    {
                        if (result[0].__nbd4fc42a21f1f860a1030e6e().x < candidatePos.x)
                        {
                            result.Insert(0, candidates[j]);
                            continue;
                        }
                    }
                    if (!source.__n1f18d650d205d71d934c3646())
                    {
                        if (result[0].__nbd4fc42a21f1f860a1030e6e().x > candidatePos.x)
                        {
                            result.Insert(0, candidates[j]);
                            continue;
                        }
                    }
                    result.Add(candidates[j]);
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same line and x window as the previous ray, with two differences. range is
        /// added as a signed far bound, negative toward negative x when the flag is true, and the
        /// width is the candidate's value alone. The hits are then fully sorted by x, nearest
        /// first.
        /// </summary>
        public static List<ICollision> kjt(ICollision source, float angle, float range, int[] includeTypes)
        {
            if (source == null)
            {
                return new List<ICollision>();
            }
            float slope = Mathf.Tan(angle);
            float lineZCoefficient = -1f;
            float intercept = source.__nbd4fc42a21f1f860a1030e6e().z - slope * source.__nbd4fc42a21f1f860a1030e6e().x;
            List<ICollision> result = new List<ICollision>();
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                if (source.__n1f18d650d205d71d934c3646())
                {
                    if (candidatePos.x > source.__nbd4fc42a21f1f860a1030e6e().x + candidates[j].__ne77b9a9ae9e30b0dbdb6f510() * 0.5 || candidatePos.x < source.__nbd4fc42a21f1f860a1030e6e().x + range)
                    {
                        continue;
                    }
                }
                else if (candidatePos.x < source.__nbd4fc42a21f1f860a1030e6e().x - candidates[j].__ne77b9a9ae9e30b0dbdb6f510() * 0.5 || candidatePos.x > source.__nbd4fc42a21f1f860a1030e6e().x + range)
                {
                    continue;
                }
                float lineDistance = Mathf.Abs(slope * candidatePos.x + lineZCoefficient * candidatePos.z + intercept) / Mathf.Sqrt(slope * slope + lineZCoefficient * lineZCoefficient);
                if (lineDistance < candidates[j].__ne77b9a9ae9e30b0dbdb6f510())
                {
                    result.Add(candidates[j]);
                }
            }
            // Descending x puts the largest x first, which is nearest on the negative-x side;
            // ascending does the reverse.
            if (source.__n1f18d650d205d71d934c3646())
            {
                result.Sort(new Comparison<ICollision>(CollisionManager.CompareByXDescending));
            }
            else
            {
                result.Sort(new Comparison<ICollision>(CollisionManager.CompareByXAscending));
            }
            return result;
        }

        /// <summary>
        /// Differences are truncated to int, so x values less than 1 apart compare as equal, and
        /// because List.Sort is unstable they may come out in either order. Example: 10.7 against
        /// 10.2 gives (int)(−0.5) = 0.
        /// </summary>
        private static int CompareByXDescending(ICollision first, ICollision second)
        {
            Vector3 firstPos = first.__nbd4fc42a21f1f860a1030e6e();
            return (int)(-(firstPos.x - second.__nbd4fc42a21f1f860a1030e6e().x));
        }

        private static int CompareByXAscending(ICollision first, ICollision second)
        {
            Vector3 firstPos = first.__nbd4fc42a21f1f860a1030e6e();
            return (int)(firstPos.x - second.__nbd4fc42a21f1f860a1030e6e().x);
        }

        /// <summary>
        /// Sector query around the facing axis. Candidates closer than minRange are accepted at any
        /// angle, and those between minRange and maxRange only within halfAngle (radians) of the
        /// axis. Farther ones are never accepted. Distances are compared squared to avoid square
        /// roots, so minRange 2 and maxRange 10 become 4 and 100.
        /// </summary>
        public static List<ICollision> kjs(ICollision source, float halfAngle, float minRange, float maxRange, int[] includeTypes)
        {
            if (source == null)
            {
                return new List<ICollision>();
            }
            float minRangeSq = minRange * minRange;
            float maxRangeSq = maxRange * maxRange;
            float originX = source.__nbd4fc42a21f1f860a1030e6e().x;
            float originZ = source.__nbd4fc42a21f1f860a1030e6e().z;
            List<ICollision> result = new List<ICollision>();
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                float distanceSq = Mathf.Pow(originX - candidatePos.x, 2f) + Mathf.Pow(originZ - candidatePos.z, 2f);
                if (distanceSq < minRangeSq)
                {
                    result.Add(candidates[j]);
                    continue;
                }
                if (distanceSq > maxRangeSq)
                {
                    continue;
                }
                // Abs(Atan2) is the angle from the +x axis in [0, π] and ignores which side of the
                // axis the candidate lies on in z. When the flag is true, π − angle measures from
                // −x instead. Example: a candidate at offset (−5, 0) gives π, turned into 0, so it
                // lies on a −x facing axis.
                float angle = Mathf.Abs(Mathf.Atan2(candidatePos.z - originZ, candidatePos.x - originX));
                if (source.__n1f18d650d205d71d934c3646())
                {
                    angle = 3.14159274f - angle;
                }
                if (angle < halfAngle)
                {
                    result.Add(candidates[j]);
                }
            }
            return result;
        }

        /// <summary>
        /// Same sector test, but candidates inside minRange are rejected, giving a ring segment.
        /// </summary>
        public static List<ICollision> kjt(ICollision source, float halfAngle, float minRange, float maxRange, int[] includeTypes)
        {
            if (source == null)
            {
                return new List<ICollision>();
            }
            float minRangeSq = minRange * minRange;
            float maxRangeSq = maxRange * maxRange;
            float originX = source.__nbd4fc42a21f1f860a1030e6e().x;
            float originZ = source.__nbd4fc42a21f1f860a1030e6e().z;
            List<ICollision> result = new List<ICollision>();
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                float distanceSq = Mathf.Pow(originX - candidatePos.x, 2f) + Mathf.Pow(originZ - candidatePos.z, 2f);
                if (distanceSq < minRangeSq)
                {
                    continue;
                }
                if (distanceSq > maxRangeSq)
                {
                    continue;
                }
                float angle = Mathf.Abs(Mathf.Atan2(candidatePos.z - originZ, candidatePos.x - originX));
                if (source.__n1f18d650d205d71d934c3646())
                {
                    angle = 3.14159274f - angle;
                }
                if (angle < halfAngle)
                {
                    result.Add(candidates[j]);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the single nearest candidate in the ring segment, or null. The running best
        /// starts at maxRangeSq + 1, so any candidate passing the range test can win. A tie keeps
        /// the earlier candidate because the comparison is strict.
        /// </summary>
        public static ICollision FindInCone(ICollision source, float halfAngle, float minRange, float maxRange, int[] includeTypes)
        {
            if (source == null)
            {
                return null;
            }
            float minRangeSq = minRange * minRange;
            float maxRangeSq = maxRange * maxRange;
            float originX = source.__nbd4fc42a21f1f860a1030e6e().x;
            float originZ = source.__nbd4fc42a21f1f860a1030e6e().z;
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            float nearestDistanceSq = maxRangeSq + 1f;
            ICollision nearest = null;
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                float distanceSq = Mathf.Pow(originX - candidatePos.x, 2f) + Mathf.Pow(originZ - candidatePos.z, 2f);
                if (distanceSq < minRangeSq)
                {
                    continue;
                }
                if (distanceSq > maxRangeSq)
                {
                    continue;
                }
                float angle = Mathf.Abs(Mathf.Atan2(candidatePos.z - originZ, candidatePos.x - originX));
                if (source.__n1f18d650d205d71d934c3646())
                {
                    angle = 3.14159274f - angle;
                }
                if (angle < halfAngle && distanceSq < nearestDistanceSq)
                {
                    nearestDistanceSq = distanceSq;
                    nearest = candidates[j];
                }
            }
            return nearest;
        }

        /// <summary>
        /// Same test as the five-argument kjt, returning every candidate in the ring segment.
        /// </summary>
        public static List<ICollision> kju(ICollision source, float halfAngle, float minRange, float maxRange, int[] includeTypes)
        {
            if (source == null)
            {
                return new List<ICollision>();
            }
            float minRangeSq = minRange * minRange;
            float maxRangeSq = maxRange * maxRange;
            float originX = source.__nbd4fc42a21f1f860a1030e6e().x;
            float originZ = source.__nbd4fc42a21f1f860a1030e6e().z;
            List<ICollision> result = new List<ICollision>();
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                float distanceSq = Mathf.Pow(originX - candidatePos.x, 2f) + Mathf.Pow(originZ - candidatePos.z, 2f);
                if (distanceSq < minRangeSq)
                {
                    continue;
                }
                if (distanceSq > maxRangeSq)
                {
                    continue;
                }
                float angle = Mathf.Abs(Mathf.Atan2(candidatePos.z - originZ, candidatePos.x - originX));
                if (source.__n1f18d650d205d71d934c3646())
                {
                    angle = 3.14159274f - angle;
                }
                if (angle < halfAngle)
                {
                    result.Add(candidates[j]);
                }
            }
            return result;
        }

        /// <summary>
        /// Strip ahead of source: the x offset runs from 0 to range in the facing direction (toward
        /// negative x when the flag is true), and the z offset is at most halfDepth either way,
        /// bounds inclusive. Example: facing +x with range 100 and halfDepth 20 accepts offset
        /// (100, −20) but not (−1, 0).
        /// </summary>
        public static List<ICollision> kju(ICollision source, float halfDepth, float range, int[] includeTypes)
        {
            if (source == null)
            {
                return new List<ICollision>();
            }
            float originX = source.__nbd4fc42a21f1f860a1030e6e().x;
            float originZ = source.__nbd4fc42a21f1f860a1030e6e().z;
            List<ICollision> result = new List<ICollision>();
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                if (source.__n1f18d650d205d71d934c3646() && candidatePos.x - originX >= -range && candidatePos.x - originX <= 0f || !source.__n1f18d650d205d71d934c3646() && candidatePos.x - originX <= range && candidatePos.x - originX >= 0f)
                {
                    if (Mathf.Abs(candidatePos.z - originZ) <= halfDepth)
                    {
                        result.Add(candidates[j]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror of the strip above: the same box on the opposite side of source in x, with offset
        /// 0 included on both sides.
        /// </summary>
        public static List<ICollision> kjv(ICollision source, float halfDepth, float range, int[] includeTypes)
        {
            if (source == null)
            {
                return new List<ICollision>();
            }
            float originX = source.__nbd4fc42a21f1f860a1030e6e().x;
            float originZ = source.__nbd4fc42a21f1f860a1030e6e().z;
            List<ICollision> result = new List<ICollision>();
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                if (source.__n1f18d650d205d71d934c3646() && candidatePos.x - originX <= range && candidatePos.x - originX >= 0f || !source.__n1f18d650d205d71d934c3646() && candidatePos.x - originX >= -range && candidatePos.x - originX <= 0f)
                {
                    if (Mathf.Abs(candidatePos.z - originZ) <= halfDepth)
                    {
                        result.Add(candidates[j]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Nearest entity along a line through source with slope lineSlope in x/z. A candidate hits
        /// when its perpendicular distance is below its own __n2f0fd1e89b8de1d57292742e() radius
        /// and it lies no more than that radius behind source. Among hits, the one with the largest
        /// x wins when movingLeft, and the smallest x otherwise.
        /// </summary>
        public static ICollision kjs(ICollision source, float lineSlope, bool movingLeft, int[] includeTypes)
        {
            if (source == null)
            {
                return null;
            }
            float slope = lineSlope;
            float lineZCoefficient = -1f;
            float intercept = source.__nbd4fc42a21f1f860a1030e6e().z - slope * source.__nbd4fc42a21f1f860a1030e6e().x;
            List<ICollision> candidates = CollisionManager.kjs(includeTypes);
            ICollision nearest = null;
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!candidates[j].__ne7cf46a078fed4fafd0b5e3a())
                {
                    continue;
                }
                Vector3 candidatePos = candidates[j].__nbd4fc42a21f1f860a1030e6e();
                int radius = candidates[j].__n2f0fd1e89b8de1d57292742e();
                if (movingLeft)
                {
                    if (candidatePos.x > source.__nbd4fc42a21f1f860a1030e6e().x + (float)radius)
                    {
                        continue;
                    }
                }
                else if (candidatePos.x < source.__nbd4fc42a21f1f860a1030e6e().x - (float)radius)
                {
                    continue;
                }
                float lineDistance = Mathf.Abs(slope * candidatePos.x + lineZCoefficient * candidatePos.z + intercept) / Mathf.Sqrt(slope * slope + lineZCoefficient * lineZCoefficient);
                if (lineDistance < radius)
                {
                    if (nearest == null)
                    {
                        nearest = candidates[j];
                    }
                    else
                    {
                        if (movingLeft)
                        {
                            Vector3 nearestPos = nearest.__nbd4fc42a21f1f860a1030e6e();
                            if (nearestPos.x < candidatePos.x)
                            {
                                nearest = candidates[j];
                                continue;
                            }
                        }
                        if (!movingLeft)
                        {
                            if (nearest.__nbd4fc42a21f1f860a1030e6e().x > candidatePos.x)
                            {
                                nearest = candidates[j];
                                continue;
                            }
                        }
                    }
                }
            }
            return nearest;
        }

        /// <summary>
        /// Shortens movement so that source stops at the nearest blocker on its path. The path
        /// slope is movement.z / movement.x, and the direction comes from the sign of movement.x; a
        /// zero movement.x gives an infinite or NaN slope under float division. Only x and z are
        /// scaled; y is returned as given.
        /// </summary>
        public static UnityEngine.Vector3 kju(ICollision source, UnityEngine.Vector3 movement, int[] blockerTypes)
        {
            if (source == null)
            {
                return movement;
            }
            ICollision collision = CollisionManager.kjs(source, movement.z / movement.x, movement.x < 0f, blockerTypes);
            if (collision != null)
            {
                Vector3 blockerPos = collision.__nbd4fc42a21f1f860a1030e6e();
                // The gap is the planar distance minus the StaticObjectData.GetAttackRange value for the
                // blocker type.
                float gap = Vector2.Distance(new Vector2(blockerPos.x, collision.__nbd4fc42a21f1f860a1030e6e().z), new Vector2(source.__nbd4fc42a21f1f860a1030e6e().x, source.__nbd4fc42a21f1f860a1030e6e().z)) - (float)StaticObjectData.GetAttackRange(collision.__ndbc1b4c900ffe48d575b5da5());
                Vector2 planar = new Vector2(movement.x, movement.z);
                float magnitude = planar.magnitude;
                // When gap is at most the planar length, both components are scaled by gap /
                // length. Example: gap 6 and movement (8, 0, 6) of length 10 give factor 0.6 and
                // (4.8, 0, 3.6). A negative gap gives a negative factor and reverses the move.
                if (gap <= magnitude)
                {
                    movement.x *= gap / magnitude;
                    movement.z *= gap / magnitude;
                }
            }
            return movement;
        }

        /// <summary>
        /// Whether x lies outside the level's width (LevelManagerV2's left and right bounds).
        /// </summary>
        public static bool IsOutOfBoundary_W(float x, float z)
        {
            // Strict comparisons: an x exactly on either bound counts as inside, and z is not
            // used.
            return x < MonoBasicLevel.levelManager.aroj() || x > MonoBasicLevel.levelManager.arol();
        }

        /// <summary>
        /// Whether z lies outside the lane's depth (LevelManagerV2's near and far bounds).
        /// </summary>
        public static bool IsOutOfBoundary_H(float x, float z)
        {
            // Same strict test on z only; x is not used.
            return z < MonoBasicLevel.levelManager.arof() || z > MonoBasicLevel.levelManager.aroh();
        }

        // The searches above under the names the enemies, bullets and weapons call.
        public static List<ICollision> GetComponent(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        /// <summary>
        /// Each of these list-returning names gives aphy's list, with the nearest match at index 0
        /// and the rest in search order.
        /// </summary>
        public static List<ICollision> getCollisions(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        public static List<ICollision> CollisionCheck(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        public static List<ICollision> SearchFixTypeEntity(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        public static List<ICollision> getOppositeCollisionList2(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        public static List<ICollision> RectDetectCollision(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        public static List<ICollision> GetRange(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        public static List<ICollision> CheckTargets(ICollision source, int[] includeTypes, int rangeMode) { return aphy(source, includeTypes, rangeMode); }
        /// <summary>
        /// These single-result names return the nearest match or null, through the form with no
        /// exclusions.
        /// </summary>
        public static ICollision GetCollisionWith(ICollision source, int[] includeTypes, int rangeMode) { return kjs(source, includeTypes, rangeMode); }
        public static ICollision CheckTarget(ICollision source, int[] includeTypes, int rangeMode) { return kjs(source, includeTypes, rangeMode); }
        public static ICollision CheckCollision(ICollision source, int[] includeTypes, int rangeMode) { return kjs(source, includeTypes, rangeMode); }
        public static ICollision CheckCollisionWithTrapEnergy(ICollision source, int[] includeTypes, int rangeMode) { return kjs(source, includeTypes, rangeMode); }
        /// <summary>
        /// Both return the nearest hit of the cast of twice the screen width along the facing.
        /// </summary>
        public static ICollision CastWeaponRay(ICollision source, float angle, int[] includeTypes) { return kjs(source, angle, includeTypes); }
        public static ICollision Raycast(ICollision source, float angle, int[] includeTypes) { return kjs(source, angle, includeTypes); }
        /// <summary>
        /// Both list forms take range as a positive length and order only index 0.
        /// </summary>
        public static List<ICollision> Raycast(ICollision source, float angle, float range, int[] includeTypes) { return kjs(source, angle, range, includeTypes); }
        public static List<ICollision> RaycastAll(ICollision source, float angle, float range, int[] includeTypes) { return kjs(source, angle, range, includeTypes); }
        public static List<ICollision> getCollisionsInRange(float x, float z, int[] includeTypes, float radius) { return kjs(x, z, includeTypes, radius); }
        /// <summary>
        /// Same z-scaled distance as GetDistance, so the order of the arguments matters.
        /// </summary>
        public static float GetColliDistance(ICollision first, ICollision second) { return kjs(first, second); }
        /// <summary>
        /// Routes to the simpler mover, without guide points, blocker sliding or overshoot clamp.
        /// </summary>
        public static void MoveToPointRequest(BaseNPC npc, UnityEngine.Vector3 target) { kjt(npc, target); }
        /// <summary>
        /// Keeps everything inside minRange at any angle.
        /// </summary>
        public static List<ICollision> nextAttackField(ICollision source, float halfAngle, float minRange, float maxRange, int[] includeTypes) { return kjs(source, halfAngle, minRange, maxRange, includeTypes); }
        /// <summary>
        /// Rejects everything inside minRange.
        /// </summary>
        public static List<ICollision> GetCollisionsInSectorRange(ICollision source, float halfAngle, float minRange, float maxRange, int[] includeTypes) { return kjt(source, halfAngle, minRange, maxRange, includeTypes); }
    }
}
