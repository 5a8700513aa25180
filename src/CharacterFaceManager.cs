using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Plays a character's faces on the face quad of its mesh (the last four vertices): kji(id)
	/// shows a face, the per-frame update steps its frames and, once the face's time is up, goes back
	/// to the default face.
	/// </summary>
	public class CharacterFaceManager
	{
		private readonly List<BaseCharacterFace> faces;
		private readonly int defaultFaceId;
		private readonly Mesh mesh;
		private BaseCharacterFace current;
		private float faceTime;
		private int step;

		public CharacterFaceManager(List<BaseCharacterFace> faces, int defaultFaceId, Mesh mesh)
		{
			this.faces = faces ?? new List<BaseCharacterFace>();
			this.defaultFaceId = defaultFaceId;
			this.mesh = mesh;
		}

		public CharacterFaceManager()
			: this(null, 1, null)
		{
		}

		/// <summary>The id of the face shown, or -1 when none is.</summary>
		public int CurrentFaceId
		{
			get { return current == null ? -1 : current.faceIndex; }
		}

		public void kji(BaseCharacterFace face)
		{
			faces.Add(face);
		}

		public void AddFace(BaseCharacterFace face) { kji(face); }
		public void addFaceWithID(BaseCharacterFace face) { kji(face); }
		public void Add(BaseCharacterFace face) { kji(face); }

		/// <summary>Shows the face with the given id, unless a face of higher priority is still running.</summary>
		public void kji(int faceId)
		{
			BaseCharacterFace face = Find(faceId);
			if (face == null)
			{
				return;
			}
			if (current != null && current != face && current.faceIndex != defaultFaceId && faceTime < current.duration && face.priority < current.priority)
			{
				return;
			}
			current = face;
			faceTime = 0f;
			step = 0;
			Apply();
		}

		public void SetFace(int faceId) { kji(faceId); }
		public void ChangeState(int faceId) { kji(faceId); }
		public void ShowFace(int faceId) { kji(faceId); }
		public void SetCurrFace(int faceId) { kji(faceId); }
		public void setFaceWithID(int faceId) { kji(faceId); }
		public void PlayCharacterExpression(int faceId) { kji(faceId); }

		/// <summary>Goes back to the default face at once, whatever face is running.</summary>
		public void kji()
		{
			current = null;
			kji(defaultFaceId);
		}

		/// <summary>The per-frame update: steps the face's frames and ends it when its time is up.</summary>
		public void __nbd4fc42a21f1f860a1030e6e()
		{
			if (current == null)
			{
				return;
			}
			float dt = Time.deltaTime;
			faceTime += dt;
			if (current.faceIndex != defaultFaceId && faceTime >= current.duration)
			{
				current = null;
				kji(defaultFaceId);
				return;
			}
			int next = step;
			while (next + 1 < current.StepCount && current.GetStepTime(next + 1) <= faceTime)
			{
				next++;
			}
			if (next != step)
			{
				step = next;
				Apply();
			}
		}

		public void Update() { __nbd4fc42a21f1f860a1030e6e(); }
		public void DoUpdate() { __nbd4fc42a21f1f860a1030e6e(); }

		private BaseCharacterFace Find(int faceId)
		{
			for (int i = 0; i < faces.Count; i++)
			{
				if (faces[i] != null && faces[i].faceIndex == faceId)
				{
					return faces[i];
				}
			}
			return null;
		}

		private void Apply()
		{
			if (mesh == null)
			{
				return;
			}
			Vector2[] corners = current.GetStepUVs(step);
			Vector2[] meshUVs = mesh.uv;
			if (corners == null || meshUVs == null || meshUVs.Length < 4)
			{
				return;
			}
			System.Array.Copy(corners, 0, meshUVs, meshUVs.Length - 4, 4);
			mesh.uv = meshUVs;
		}
	}
}
