using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// One face of a character: a run of UV frames (four corners a frame) drawn on the face quad of
	/// its mesh. Step i shows frame timeSpanIntValues[i] from timeSpanValues[i] seconds into the
	/// face on; the face itself is shown for faceScale seconds before the manager goes back to its default face.
	/// faceIdentity is the face's priority: a running face is not cut short by a lower one.
	/// </summary>
	public class BaseCharacterFace
	{
		/// <summary>The face's id; -1 is a face that is never shown.</summary>
		public int faceIndex;
		public int priority;
		public float duration;
		public Vector2[] uvs;
		public int frameCount;
		public float[] stepTimes;
		public int[] stepFrames;

		protected BaseCharacterFace()
		{
		}

		public BaseCharacterFace(int faceID, int faceIdentity, float faceScale, Vector2[] faceColors, int faceMaterial, float[] timeSpanValues, int[] timeSpanIntValues)
		{
			BuildInner(faceID, faceIdentity, faceScale, faceColors, faceMaterial, timeSpanValues, timeSpanIntValues);
		}

		protected void BuildInner(int faceID, int faceIdentity, float faceScale, Vector2[] faceColors, int faceMaterial, float[] timeSpanValues, int[] timeSpanIntValues)
		{
			faceIndex = faceID;
			priority = faceIdentity;
			duration = faceScale;
			uvs = faceColors;
			frameCount = faceMaterial;
			stepTimes = timeSpanValues;
			stepFrames = timeSpanIntValues;
		}

		protected void AddSelectFramesFace(int faceID, int faceIdentity, float faceScale, Vector2[] faceColors, int faceMaterial, float[] timeSpanValues, int[] timeSpanIntValues)
		{
			BuildInner(faceID, faceIdentity, faceScale, faceColors, faceMaterial, timeSpanValues, timeSpanIntValues);
		}

		/// <summary>The number of steps in the face's run; a face with no step tables has one.</summary>
		public int StepCount
		{
			get { return (stepFrames == null || stepFrames.Length == 0) ? 1 : stepFrames.Length; }
		}

		/// <summary>The four UV corners of the frame shown at the given step, or null when the face has none.</summary>
		public Vector2[] GetStepUVs(int step)
		{
			if (uvs == null || uvs.Length < 4)
			{
				return null;
			}
			int frame = (stepFrames == null || stepFrames.Length == 0) ? 0 : stepFrames[step % stepFrames.Length];
			if (frame < 0 || frame * 4 + 4 > uvs.Length)
			{
				frame = 0;
			}
			Vector2[] corners = new Vector2[4];
			System.Array.Copy(uvs, frame * 4, corners, 0, 4);
			return corners;
		}

		/// <summary>When the given step starts, in seconds into the face.</summary>
		public float GetStepTime(int step)
		{
			return (stepTimes == null || step >= stepTimes.Length) ? 0f : stepTimes[step];
		}
	}
}
