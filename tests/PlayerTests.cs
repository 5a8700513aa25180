/*
 * Checks the per-frame timing rules of BuffManager and CharacterFaceManager. Each test resets
 * StandIn, then advances time in 0.1-second steps with StandIn.Frame, calling the manager's update
 * after each step, and asserts on counts, durations and face ids.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
	// The player's buffs and faces run a frame at a time; these are the timing rules a level rests on.
	[Collection("StandIn")]
	public class PlayerTests
	{
		/// <summary>
		/// Counts its OnUpdate and End calls so the tests can see how often BuffManager drives
		/// them.
		/// </summary>
		private class CountingBuff : BaseBuff
		{
			public int updates;
			public int ends;

			public CountingBuff(float duration, int id) : base(duration, id)
			{
			}

			protected override void OnUpdate() { updates++; }

			public override void End() { ends++; }
		}

		[Fact]
		public void BuffRunsUntilItsTimeIsUpThenEndsOnce()
		{
			StandIn.Reset();
			BuffManager buffs = new BuffManager();
			// A 0.25-second buff over five 0.1-second frames: 0.5 seconds pass, and the asserts
			// expect three updates, exactly one end, and id 56 gone.
			CountingBuff buff = new CountingBuff(0.25f, 56);
			Assert.True(buffs.jpd(buff));
			for (int i = 0; i < 5; i++)
			{
				StandIn.Frame(0.1f);
				buffs.Update();
			}
			Assert.Equal(3, buff.updates);
			Assert.Equal(1, buff.ends);
			Assert.False(buffs.HasBuff(56));
		}

		[Fact]
		public void SameIdKeepsTheLongerTimeAndPurifyEndsOnlyDebuffs()
		{
			StandIn.Reset();
			BuffManager buffs = new BuffManager();
			CountingBuff chaos = new CountingBuff(1f, 67);
			CountingBuff passive = new CountingBuff(9999999f, 29);
			buffs.jpd(chaos);
			buffs.jpd(passive);
			// Adding a second buff with id 67 returns false, yet the stored duration becomes 3,
			// the longer of the two.
			Assert.False(buffs.jpd(new CountingBuff(3f, 67)));
			Assert.Equal(3f, buffs.jpd(67).GetDuration());
			Assert.True(buffs.jpx());
			// The id-67 buff ends once, and the id-29 buff stays.
			buffs.RemoveDebuffs();
			Assert.False(buffs.jpx());
			Assert.Equal(1, chaos.ends);
			Assert.True(buffs.HasBuff(29));
		}

		[Fact]
		public void FaceGoesBackToDefaultAndALowerFaceWaits()
		{
			StandIn.Reset();
			Mesh mesh = new Mesh();
			mesh.uv = new Vector2[8];
			Vector2[] hitUVs = { new Vector2(0.5f, 0.5f), new Vector2(0.75f, 0.5f), new Vector2(0.5f, 0.75f), new Vector2(0.75f, 0.75f) };
			List<BaseCharacterFace> faces = new List<BaseCharacterFace>
			{
				new BaseCharacterFace(1, 0, 0.1f, new Vector2[4], 1, new float[1], new int[1]),
				new BaseCharacterFace(2, 1, 0.125f, new Vector2[4], 1, new float[1], new int[1]),
				new BaseCharacterFace(5, 4, 0.3f, hitUVs, 1, new float[1], new int[1]),
			};
			CharacterFaceManager manager = new CharacterFaceManager(faces, 1, mesh);
			manager.kji(1);
			manager.kji(5);
			// Showing face 5 writes its UVs into the mesh, so uv[7] receives hitUVs[3].
			Assert.Equal(hitUVs[3], mesh.uv[7]);
			// Asking for face 2 while face 5 shows leaves face 5 current.
			manager.kji(2);
			Assert.Equal(5, manager.CurrentFaceId);
			// Four 0.1-second frames outlast face 5's 0.3 seconds, and the manager ends at face 1,
			// not face 2.
			for (int i = 0; i < 4; i++)
			{
				StandIn.Frame(0.1f);
				manager.__nbd4fc42a21f1f860a1030e6e();
			}
			Assert.Equal(1, manager.CurrentFaceId);
		}
	}
}
