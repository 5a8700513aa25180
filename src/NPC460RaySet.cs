/*
 * Builds and runs one boss ray attack: either chains of rays reflecting between the arena's min
 * and max Z edges off mirrors (one chain, or two split by a prism), or a grid of horizontal and
 * vertical lines. The constructor lays out the geometry through CreateReflectRays or
 * CreateGridRays, spawning mirrors, ray lines and a magic circle via the level manager. Update
 * must be called every frame; it steps through aim, fire, keep and vanish phases from elapsedTime,
 * then tears the lines down and either rebuilds for another repetition or marks the set finished.
 * Flick lets the last mirrors re-track the player during the keep phase, and Destroy releases
 * everything at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace QuavaVan
{
	public class NPC460RaySet
	{
		/// <summary>
		/// READY_TIME is used as the length of a flick; the aiming phase length comes from the
		/// readyTime field instead.
		/// </summary>
		protected const float READY_TIME = 0.2f;
		protected const float READY_TIME_MIN_RETENTION_TIME = 0.05f;
		protected const float SE_PREPARATION_BASE_LENGTH = 60f;

		protected const float NORMAL_LINE_BASE_ANGLE = 20f;

		public const int BOSS4_MAX_LINE = 10;

		protected const int FOCUS_LINE_LINE = 100;
		protected const int FOCUS_RAND_DIST = 200;
		protected const int FOCUS_LINE_PITCH_MIN = 100;
		protected const int FOCUS_LINE_UPDATE_TIMING = 3;

		/// <summary>
		/// Rays start at the boss position plus this offset; the prism sits a further
		/// PRISM_POSITION_OFFSET beyond that start.
		/// </summary>
		protected static Vector3 SIDE_POSITION_OFFSET = new Vector3(-185f, 0f, 0f);
		protected static Vector3 PRISM_POSITION_OFFSET = new Vector3(-200f, 0f, 0f);

		/// <summary>
		/// Chooses which builder Update calls again when a repetition ends.
		/// </summary>
		protected enum RaySetType
		{
			Reflect = 0,
			Grid = 1,
		}

		protected RaySetType raySetType;
		protected NPC_460_Base baseNPC460;
		protected float lineSpeed;
		protected float lineThinness;
		protected float firstRayAngle;
		protected float fireInterval;
		protected float continueTime;
		protected float elapsedTime;
		/// <summary>
		/// Number of parallel reflection chains: 1 normally, 2 with a prism, 0 for a grid, which
		/// makes the per-chain aiming loops in Update and Flick do nothing.
		/// </summary>
		protected int lineCount;
		protected bool fromUnderVertical;
		protected bool isFlicking;
		protected float flickTime;
		protected int lineNum;
		protected bool isPillar;
		protected int horizontalLineNum;
		protected int verticalLineNum;
		protected bool crossing;
		/// <summary>
		/// Repetitions left; EndTurn lowers it, and Update finishes the set once it is at or below
		/// zero after teardown.
		/// </summary>
		protected int times;
		protected bool flickIndication;
		/// <summary>
		/// Cycles 0, 1, 2, advancing every 0.05 seconds; read through GetAnimationIndex.
		/// </summary>
		protected int animationIndex;
		protected float animationTime;
		protected NPC460Prism prism;
		protected List<NPC460Mirror> mirrors;
		protected List<NPC460RayLine> rayLines;
		protected NPC460MagicCircleParticle magicCircle;
		/// <summary>
		/// Keeps EndTurn to one effect per repetition, because the vanish branch calls it every
		/// frame.
		/// </summary>
		protected bool isTurnEnded;
		protected bool isFinished;
		/// <summary>
		/// Phase timeline from elapsedTime: aim until readyTime, fire for fireInterval, keep for
		/// continueTime, vanish for vanishTime. With 0.25, 0.5, 1 and 0.25 the boundaries fall at
		/// 0.25, 0.75, 1.75 and 2.0 seconds.
		/// </summary>
		protected float readyTime = 0.25f;
		protected float vanishTime = 0.25f;

		public NPC460RaySet(NPC_460_Base baseNPC460, float lineSpeed, float lineThinness, float fireInterval, float continueTime, bool fromUnderVertical, int lineNum, bool isPillar, bool crossing, int thisTimes, bool flickIndication, float _1stRayAngle)
		{
			this.raySetType = RaySetType.Reflect;
			this.baseNPC460 = baseNPC460;
			this.lineSpeed = lineSpeed;
			this.lineThinness = lineThinness;
			this.firstRayAngle = _1stRayAngle;
			this.fireInterval = fireInterval;
			this.continueTime = continueTime;
			this.elapsedTime = 0f;
			this.lineCount = ((!isPillar) ? 1 : 2);
			this.fromUnderVertical = fromUnderVertical;
			this.isFlicking = false;
			this.lineNum = lineNum;
			this.isPillar = isPillar;
			this.horizontalLineNum = 0;
			this.verticalLineNum = 0;
			this.crossing = crossing;
			this.times = thisTimes;
			this.flickIndication = flickIndication;
			this.animationIndex = 0;
			this.animationTime = 0.05f;
			this.isTurnEnded = false;
			this.isFinished = false;
			this.CreateReflectRays();
		}

		/// <summary>
		/// animationIndex, animationTime and isTurnEnded are not set here and keep their defaults,
		/// so the first Update advances animationIndex at once.
		/// </summary>
		public NPC460RaySet(NPC_460_Base baseNPC460, float lineSpeed, float lineThinness, float fireInterval, float continueTime, int horizontalLineNum, int verticalLineNum, bool crossing, int thisTimes, bool flickIndication)
		{
			this.raySetType = RaySetType.Grid;
			this.baseNPC460 = baseNPC460;
			this.lineSpeed = lineSpeed;
			this.lineThinness = lineThinness;
			this.firstRayAngle = 0f;
			this.fireInterval = fireInterval;
			this.continueTime = continueTime;
			this.elapsedTime = 0f;
			this.lineCount = 0;
			this.fromUnderVertical = false;
			this.isFlicking = false;
			this.lineNum = 0;
			this.isPillar = false;
			this.horizontalLineNum = horizontalLineNum;
			this.verticalLineNum = verticalLineNum;
			this.crossing = crossing;
			this.times = thisTimes;
			this.flickIndication = flickIndication;
			this.isFinished = false;
			this.CreateGridRays();
		}

		/// <summary>
		/// list holds segment start points and list2 the matching end points, index-aligned and
		/// growing together. If the boss is null or dead, nothing is built.
		/// </summary>
		private void CreateReflectRays()
		{
			if (this.baseNPC460 == null)
			{
				return;
			}
			if (!this.baseNPC460.IsAlive())
			{
				return;
			}
			Vector3 value = this.baseNPC460.GetPosition() + SIDE_POSITION_OFFSET;
			List<Vector3> list = new List<Vector3>();
			List<Vector3> list2 = new List<Vector3>();
			Vector3 value2;
			float num;
			float num3;
			bool flag;
			bool flag2;
			// Prism case: one segment from the origin to the prism, then two branches leaving the
			// prism toward 10 units past max Z and min Z, each 30 degrees off the Z axis, tilted
			// by a random num3 in [-20, 20]. With tilt 0 and 310 units to travel, the branch
			// shifts tan(30°)·310 ≈ 179 units toward lower X.
			if (this.isPillar)
			{
				value2 = value + PRISM_POSITION_OFFSET;
				num3 = UnityEngine.Random.Range(-20f, 20f);
				this.prism = MonoBasicLevel.levelManager.GetNPCManager().CreateNPC460Prism(this.baseNPC460, value2, this.firstRayAngle, num3);
				list.Add(value);
				list2.Add(value2);
				num = MonoBasicLevel.levelManager.GetMaxZ() + 10 - value2.z;
				float x = Mathf.Tan((30f - num3) * 0.017453292f) * num;
				list.Add(value2);
				list2.Add(value2 + new Vector3(-x, 0f, num));
				num = value2.z - MonoBasicLevel.levelManager.GetMinZ() + 10f;
				x = Mathf.Tan((30f + num3) * 0.017453292f) * num;
				list.Add(value2);
				list2.Add(value2 + new Vector3(-x, 0f, -num));
			}
			else
			{
				// Single chain: the first segment ends near min X, one unit off the Z midline.
				// Reflection points alternate edges, so the start side picks the last mirror's
				// edge. Player above the midline with even lineNum gives XOR false, start above,
				// reflections below, above and so on, and the last mirror lands above, on the
				// player's half.
				this.prism = null;
				list.Add(value);
				float num4 = (MonoBasicLevel.levelManager.GetMinZ() + MonoBasicLevel.levelManager.GetMaxZ()) / 2;
				flag = (MonoBasicLevel.levelManager.GetPlayer().GetPosition().z > num4);
				flag2 = (this.lineNum % 2 == 0);
				list2.Add(new Vector3(MonoBasicLevel.levelManager.GetMinX() + 100, 0f, (!(flag ^ flag2)) ? (num4 + 1f) : (num4 - 1f)));
			}
			List<Vector3> list3 = new List<Vector3>();
			List<float> list4 = new List<float>();
			int i = 0;
			// Each round adds one reflection per chain. list2[list.Count - lineCount] is the
			// current end of that chain's newest segment, so with a prism the two chains
			// interleave: odd indices follow the max Z branch, even ones the min Z branch. lineNum
			// / lineCount rounds down, so an odd lineNum with a prism yields one mirror fewer.
			while (i < this.lineNum / this.lineCount)
			{
				for (int j = this.lineCount; j > 0; j--)
				{
					Vector3 vector = list2[list.Count - this.lineCount];
					list3.Add(vector);
					list.Add(vector);
					Vector3 item = this.GetRandomReflectPoint(vector, list2);
					list2.Add(item);
					// Averages the angles LDUtils.GetAngle gives for the chain's previous segment
					// taken end to start and the new segment taken start to end, which orients the
					// mirror between the incoming and outgoing rays.
					float item2 = this.GetMirrorAngle(list[list.Count - 1 - this.lineCount], list2[list2.Count - 1 - this.lineCount], list[list.Count - 1], list2[list2.Count - 1]);
					list4.Add(item2);
				}
				i++;
			}
			// With one chain, a negative first mirror angle is pushed to at least 25 degrees in
			// size.
			if (this.lineCount == 1)
			{
				if (list4[0] < 0f)
				{
					list4[0] = Mathf.Min(list4[0], -25f);
				}
			}
			int k;
			// Replaces the random end of each chain's final segment with a point aimed through the
			// player. Indexing list by list2.Count works because both lists always have equal
			// length.
			for (k = 1; k <= this.lineCount; k++)
			{
				list2[list2.Count - k] = this.GetAimedEndPoint(list[list2.Count - k]);
			}
			this.mirrors = new List<NPC460Mirror>();
			// list3 and list4 are index-aligned: one mirror per reflection point with its computed
			// angle.
			for (int j = 0; j < list3.Count; j++)
			{
				this.mirrors.Add(MonoBasicLevel.levelManager.GetNPCManager().CreateNPC460Mirror(this.baseNPC460, list3[j], this.firstRayAngle, list4[j]));
			}
			this.rayLines = new List<NPC460RayLine>();
			// With a prism, segment 0 stays Normal while the later segments alternate: odd indices
			// (max Z chain) black, even (min Z chain) red. The first boolean marks the last
			// segment of each chain; the last marks only the origin segment.
			for (int j = 0; j < list.Count; j++)
			{
				NPC460RayLine.RAY_PARTICLE_TYPE rayType = NPC460RayLine.RAY_PARTICLE_TYPE.Normal;
				if (this.lineCount == 2 && j > 0)
				{
					rayType = ((j % 2 == 0) ? NPC460RayLine.RAY_PARTICLE_TYPE.CrossingRedLine : NPC460RayLine.RAY_PARTICLE_TYPE.CrossingBlackLine);
				}
				this.rayLines.Add(MonoBasicLevel.levelManager.GetNPCManager().CreateNPC460RayLine(this.baseNPC460, this, this.lineSpeed, this.lineThinness, list[j], list2[j], rayType, j + this.lineCount >= list.Count, j == 0));
			}
			// The circle sits 98 units above the ray origin and is scaled only if the particle
			// manager returned one.
			this.magicCircle = MonoBasicLevel.levelManager.GetParticleManager().CreateNPC460MagicCircleParticle(value + new Vector3(0f, 98f, 0f));
			if (this.magicCircle != null)
			{
				TransformExtension.SetScale(this.magicCircle.GetTransform(), 75f);
			}
		}

		private float GetMirrorAngle(Vector3 firstRay, Vector3 firstCrossingRay, Vector3 secondRay, Vector3 secondCrossingRay)
		{
			return Mathf.Lerp(LDUtils.GetAngle(firstCrossingRay, firstRay), LDUtils.GetAngle(secondRay, secondCrossingRay), 0.5f);
		}

		/// <summary>
		/// Draws an X between min X + 200 and 200 units short of the boss, on the Z edge opposite
		/// the given point, 10 units outside the arena. It redraws until the point is at least 100
		/// units in XZ from every end point so far.
		/// </summary>
		private Vector3 GetRandomReflectPoint(Vector3 point, List<Vector3> previousRayPoints)
		{
			float num = (MonoBasicLevel.levelManager.GetMinZ() + MonoBasicLevel.levelManager.GetMaxZ()) / 2;
			Vector3 result;
			while (true)
			{
				result = new Vector3(UnityEngine.Random.Range(MonoBasicLevel.levelManager.GetMinX() + 200, this.baseNPC460.GetPosition().x - 200f), 0f, (!(num > point.z)) ? (MonoBasicLevel.levelManager.GetMinZ() - 10) : (MonoBasicLevel.levelManager.GetMaxZ() + 10));
				bool flag = true;
				for (int j = 0; j < previousRayPoints.Count; j++)
				{
					if ((new Vector2(previousRayPoints[j].x - result.x, previousRayPoints[j].z - result.z)).magnitude < 100f)
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Extends a ray from firstRay through the player's XZ position across the full Z span plus
		/// 20, heading away from firstRay's side. Example: Z from -300 to 300, firstRay at
		/// (0,0,310), player at (100,0,0): num5 = -620, offset X = 100·-620/-310 = 200, end
		/// (200,0,-310).
		/// </summary>
		private Vector3 GetAimedEndPoint(Vector3 firstRay)
		{
			float num = (MonoBasicLevel.levelManager.GetMinZ() + MonoBasicLevel.levelManager.GetMaxZ()) / 2;
			float num2 = MonoBasicLevel.levelManager.GetMaxZ() - MonoBasicLevel.levelManager.GetMinZ() + 20;
			BasicPlayer player = MonoBasicLevel.levelManager.GetPlayer();
			Vector3 vector = player.GetPosition();
			float num3 = vector.z - firstRay.z;
			float num4 = player.GetPosition().x - firstRay.x;
			float num5 = (!(firstRay.z > num)) ? num2 : (-num2);
			float z = num4 * num5 / num3;
			return firstRay + new Vector3(z, 0f, num5);
		}

		/// <summary>
		/// Splits the area from min X + 100 to 150 short of the boss, and min Z to max Z, into a
		/// 3×3 grid and finds the player's cell. Horizontal lines fill every Z band but i and
		/// vertical lines every X band but j, so the cell at (i, j), one step from the player, is
		/// the gap.
		/// </summary>
		private void CreateGridRays()
		{
			if (this.baseNPC460 == null)
			{
				return;
			}
			if (!this.baseNPC460.IsAlive())
			{
				return;
			}
			float num = MonoBasicLevel.levelManager.GetMinX() + 100;
			float num2 = this.baseNPC460.GetPosition().x - 150f;
			float num3 = MonoBasicLevel.levelManager.GetMinZ();
			float num4 = MonoBasicLevel.levelManager.GetMaxZ();
			Vector3 vector = MonoBasicLevel.levelManager.GetPlayer().GetPosition();
			// Example: Z from -300 to 300 and player z 50 gives 350 / 200 = 1.75, so row 1;
			// clamping keeps out-of-range players in rows 0 to 2.
			int num5 = (int)Mathf.Clamp((vector.z - num3) / ((num4 - num3) / 3f), 0f, 2f);
			int num6 = (int)Mathf.Clamp((vector.x - num) / ((num2 - num) / 3f), 0f, 2f);
			int i = num5;
			int j = num6;
			// Half the time the player's row stays open and a neighbouring column opens, otherwise
			// the player's column stays open and a neighbouring row opens; edge cells have one
			// neighbour, the middle picks randomly.
			if (UnityEngine.Random.value > 0.5f)
			{
				if (num6 == 0)
				{
					j = num6 + 1;
				}
				else if (num6 == 2)
				{
					j = num6 - 1;
				}
				else
				{
					j = ((!(UnityEngine.Random.value > 0.5f)) ? (num6 + 1) : (num6 - 1));
				}
			}
			else if (num5 == 0)
			{
				i = num5 + 1;
			}
			else if (num5 == 2)
			{
				i = num5 - 1;
			}
			else
			{
				i = ((!(UnityEngine.Random.value > 0.5f)) ? (num5 + 1) : (num5 - 1));
			}
			List<Vector3> list = new List<Vector3>();
			List<Vector3> list2 = new List<Vector3>();
			for (int k = 0; k < 3; k++)
			{
				if (k != i)
				{
					int num7 = this.horizontalLineNum / 2;
					for (int l = 0; l < num7; l++)
					{
						// Each open band gets half the line count, spaced by fraction: with
						// horizontalLineNum 6, band 1 gets lines at 3/9, 4/9 and 5/9 of the Z
						// span.
						float num8 = 1f * (float)(k * num7 + l) / (float)(num7 * 3);
						float num9 = Mathf.Lerp(num3, num4, num8);
						list.Add(new Vector3(num - 90f, 0f, num9));
						list2.Add(new Vector3(num2 + 10f, 0f, num9));
					}
				}
			}
			for (int k = 0; k < 3; k++)
			{
				if (k != j)
				{
					int num10 = this.verticalLineNum / 2;
					for (int l = 0; l < num10; l++)
					{
						float num11 = 1f * (float)(k * num10 + l) / (float)(num10 * 3);
						float num12 = Mathf.Lerp(num, num2, num11);
						list.Add(new Vector3(num12, 0f, num3 - 90f));
						list2.Add(new Vector3(num12, 0f, num4 + 10f));
					}
				}
			}
			this.mirrors = new List<NPC460Mirror>();
			this.rayLines = new List<NPC460RayLine>();
			// Grid lines are all Normal with no mirrors, so the mirrors list stays empty.
			for (int k = 0; k < list.Count; k++)
			{
				this.rayLines.Add(MonoBasicLevel.levelManager.GetNPCManager().CreateNPC460RayLine(this.baseNPC460, this, this.lineSpeed, this.lineThinness, list[k], list2[k], NPC460RayLine.RAY_PARTICLE_TYPE.Normal, false, k == 0));
			}
		}

		public void Update()
		{
			this.animationTime -= Time.deltaTime;
			if (this.animationTime <= 0f)
			{
				this.animationTime = 0.05f;
				this.animationIndex = (this.animationIndex + 1) % 3;
			}
			this.elapsedTime += Time.deltaTime;
			// Aim phase: for each chain's last segment, the signed angle from the ray to the
			// player turns the last mirror by half, since a mirror turning θ/2 swings its
			// reflection by θ, and the ray by the full angle.
			if (this.elapsedTime <= this.readyTime)
			{
				for (int i = 1; i <= this.lineCount; i++)
				{
					Vector3 a = this.rayLines[this.rayLines.Count - i].GetSecondPos() - this.rayLines[this.rayLines.Count - i].GetFirstPos();
					Vector3 b = MonoBasicLevel.levelManager.GetPlayer().GetPosition() - this.rayLines[this.rayLines.Count - i].GetFirstPos();
					float num = LDUtils.GetSignedAngle(a, b);
					this.mirrors[this.mirrors.Count - i].Rotate((num) / 2f, true, false);
					this.rayLines[this.rayLines.Count - i].ModifyRayLength(num);
				}
			}
			else if (this.elapsedTime <= this.readyTime + this.fireInterval)
			{
				for (int i = 0; i < this.rayLines.Count; i++)
				{
					// Each line fires with the length of the segment lineCount before it, the
					// previous one in its chain. Both prism branches clamp to index 0 and use the
					// origin segment's length; the first line gets 0.
					int num2 = (i <= 0) ? 0 : this.rayLines[Mathf.Max(0, i - this.lineCount)].GetLength();
					this.rayLines[i].ChangeState(NPC460RayLine.STATE_TYPE.Fire, new Nullable<int>(num2));
				}
			}
			else if (this.elapsedTime <= this.readyTime + this.fireInterval + this.continueTime)
			{
				for (int i = 0; i < this.rayLines.Count; i++)
				{
					this.rayLines[i].ChangeState(NPC460RayLine.STATE_TYPE.Keep, default(Nullable<int>));
				}
				// With fromUnderVertical, or during a flick, the last mirrors keep tracking; the
				// angle Rotate returns, doubled, drives the ray.
				if (this.fromUnderVertical || this.isFlicking)
				{
					for (int i = 1; i <= this.lineCount; i++)
					{
						Vector3 a2 = this.rayLines[this.rayLines.Count - i].GetSecondPos() - this.rayLines[this.rayLines.Count - i].GetFirstPos();
						Vector3 b2 = MonoBasicLevel.levelManager.GetPlayer().GetPosition() - this.rayLines[this.rayLines.Count - i].GetFirstPos();
						float num3 = LDUtils.GetSignedAngle(a2, b2);
						num3 = this.mirrors[this.mirrors.Count - i].Rotate((num3) / 2f, false, this.isFlicking) * 2f;
						this.rayLines[this.rayLines.Count - i].ModifyRayLength(num3);
					}
					if (this.isFlicking)
					{
						this.flickTime -= Time.deltaTime;
						if (this.flickTime <= 0f)
						{
							this.isFlicking = false;
							this.flickTime = 0f;
						}
					}
				}
			}
			else if (this.elapsedTime <= this.readyTime + this.fireInterval + this.continueTime + this.vanishTime)
			{
				// Vanish phase: props go at once while lines play their vanish state.
				if (this.prism != null)
				{
					this.prism.Remove();
					this.prism = null;
				}
				for (int i = 0; i < this.mirrors.Count; i++)
				{
					this.mirrors[i].Remove();
				}
				this.mirrors.Clear();
				for (int i = 0; i < this.rayLines.Count; i++)
				{
					this.rayLines[i].ChangeState(NPC460RayLine.STATE_TYPE.Vanish, default(Nullable<int>));
				}
				if (this.magicCircle != null)
				{
					this.magicCircle.Stop();
				}
				// EndTurn runs again at teardown in case a long frame skipped the vanish window;
				// isTurnEnded makes the repeat a no-op.
				this.EndTurn();
			}
			else
			{
				if (this.prism != null)
				{
					this.prism.Remove();
					this.prism = null;
				}
				for (int i = 0; i < this.mirrors.Count; i++)
				{
					this.mirrors[i].Remove();
				}
				this.mirrors.Clear();
				this.EndTurn();
				for (int i = 0; i < this.rayLines.Count; i++)
				{
					this.rayLines[i].Remove();
				}
				this.rayLines.Clear();
				if (this.magicCircle != null)
				{
					MonoBasicLevel.levelManager.GetParticleManager().ReleaseParticle(60, this.magicCircle);
					this.magicCircle = null;
				}
				if (this.times <= 0)
				{
					this.isFinished = true;
				}
				else
				{
					// Next repetition: the clock and turn flag reset before the geometry is
					// rebuilt around the player's current position.
					this.isTurnEnded = false;
					this.elapsedTime = 0f;
					switch (this.raySetType)
					{
					case RaySetType.Reflect:
						this.CreateReflectRays();
						break;
					case RaySetType.Grid:
						this.CreateGridRays();
						break;
					}
				}
			}
		}

		public int GetAnimationIndex()
		{
			return this.animationIndex;
		}

		/// <summary>
		/// Unless the set is in crossing mode and some line hit, this uses up a repetition and
		/// moves the boss to its next turn; after a crossing hit the count stays, so the set
		/// repeats.
		/// </summary>
		private void EndTurn()
		{
			if (this.isTurnEnded)
			{
				return;
			}
			this.isTurnEnded = true;
			bool flag = false;
			for (int i = 0; i < this.rayLines.Count; i++)
			{
				flag = flag || this.rayLines[i].IsHit();
			}
			if (!this.crossing || !flag)
			{
				this.times--;
				this.baseNPC460.NextTurn();
			}
		}

		public void Flick()
		{
			// Accepted only when flickIndication is on and elapsedTime is inside the keep window.
			if (!this.flickIndication || (this.elapsedTime <= this.readyTime + this.fireInterval || this.elapsedTime > this.readyTime + this.fireInterval + this.continueTime))
			{
				return;
			}
			// Grid sets and flicks already running ignore this; a flick lasts READY_TIME and plays
			// a particle at each chain's last mirror.
			if (this.raySetType == RaySetType.Reflect && !this.isFlicking)
			{
				this.isFlicking = true;
				this.flickTime = READY_TIME;
				for (int i = 1; i <= this.lineCount; i++)
				{
					MonoBasicLevel.levelManager.GetShurikenParticleManager().PlayParticle(84, this.mirrors[this.mirrors.Count - i].GetPosition(), null);
				}
			}
		}

		public bool IsFinished()
		{
			return this.isFinished;
		}

		/// <summary>
		/// Releases all at once and nulls each reference, so a second call does nothing.
		/// </summary>
		public void Destroy()
		{
			if (this.prism != null)
			{
				this.prism.Remove();
				this.prism = null;
			}
			if (this.mirrors != null)
			{
				for (int i = 0; i < this.mirrors.Count; i++)
				{
					this.mirrors[i].Remove();
				}
				this.mirrors.Clear();
				this.mirrors = null;
			}
			if (this.rayLines != null)
			{
				for (int i = 0; i < this.rayLines.Count; i++)
				{
					this.rayLines[i].Remove();
				}
				this.rayLines.Clear();
				this.rayLines = null;
			}
			if (this.magicCircle != null)
			{
				MonoBasicLevel.levelManager.GetParticleManager().ReleaseParticle(60, this.magicCircle);
				this.magicCircle = null;
			}
		}
	}
}
