using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A face of a player character; avatarId is the role the face belongs to. The face's UV frames
	/// are its own one-step run.
	/// </summary>
	public class BasePlayerFace : BaseCharacterFace
	{
		public int avatarId;

		public BasePlayerFace(int avatarId, int faceID, int faceIdentity, float faceScale, Vector2[] faceColors, int faceMaterial, int[] timeSpanIntValues)
			: base(faceID, faceIdentity, faceScale, faceColors, faceMaterial, null, timeSpanIntValues)
		{
			this.avatarId = avatarId;
		}
	}
}
