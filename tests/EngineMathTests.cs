using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
	[Collection("StandIn")]
	public class EngineMathTests
	{
		private static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected.ToString("F4") + ", got " + actual.ToString("F4"));
		}

		[Fact]
		public void EulerAnglesTurnZThenXThenYAndReadBack()
		{
			Quaternion q = Quaternion.Euler(30f, 45f, 60f);
			Vector3 e = q.eulerAngles;
			Assert.Equal(30f, e.x, 3);
			Assert.Equal(45f, e.y, 3);
			Assert.Equal(60f, e.z, 3);
			Near(Quaternion.Euler(0f, 45f, 0f) * (Quaternion.Euler(30f, 0f, 0f) * (Quaternion.Euler(0f, 0f, 60f) * Vector3.up)), q * Vector3.up);
			Near(Vector3.up, Quaternion.Inverse(q) * (q * Vector3.up));
			// A turn to the left reads back in 0..360, as the game's facing checks expect.
			Near(Vector3.left, Quaternion.Euler(0f, -90f, 0f) * Vector3.forward);
			Assert.Equal(270f, Quaternion.Euler(0f, -90f, 0f).eulerAngles.y, 3);
		}

		[Fact]
		public void AnimationClipsPlayOnTheFrameClockAndQueuedClipsFollow()
		{
			StandIn.Reset();
			Animation animation = new GameObject("figure").AddComponent<Animation>();
			animation["Attack"].speed = 2f;
			animation.Play("Attack");
			animation.CrossFadeQueued("Idle", 0f, QueueMode.CompleteOthers);
			StandIn.Frame(0.3f);
			Assert.True(animation.IsPlaying("Attack"));
			Assert.False(animation.IsPlaying("Idle"));
			Assert.Equal(0.6f, animation["Attack"].time, 3);
			StandIn.Frame(0.3f);
			// The attack clip plays once: at twice its speed it is over after half its length, and rewound.
			Assert.False(animation.IsPlaying("Attack"));
			Assert.Equal(0f, animation["Attack"].time);
			Assert.True(animation.IsPlaying("Idle"));
		}
	}
}
