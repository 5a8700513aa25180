using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The level's camera: it follows the lead player along x inside the design's limits, shakes on
	/// hits, and tells what part of the lane is on screen. The lane's visible half-width narrows by
	/// 0.3 per unit of depth away from the far edge (maxZ - 50), as LevelManagerV2 reckons it.
	/// </summary>
	public class BasicCamera
	{
		private const float WidthNarrowPerDepth = 0.3f;

		private GameObject cameraObject;

		private Camera camera;

		private float minX;

		private float maxX;

		private float minZ;

		private float maxZ;

		private Vector3 position;

		private bool isFollowing = true;

		private float shakeTimeLeft;

		private float shakeRange;

		private Vector3 shakeOffset = Vector3.zero;

		private int indicatorPosition = -1;

		private bool hasDirectorDestination;

		private Color backgroundColor = Color.black;

		public BasicCamera(float minX, float maxX, float minZ, float maxZ)
		{
			this.minX = minX;
			this.maxX = maxX;
			this.minZ = minZ;
			this.maxZ = maxZ;
			this.cameraObject = Object.Instantiate(AssetBundleManager.abl().apbh(InLevelUIData.CAMERA_PATH)) as GameObject;
			if (this.cameraObject != null)
			{
				this.cameraObject.name = "BasicCamera";
				this.camera = this.cameraObject.GetComponent<Camera>();
				this.position = this.cameraObject.transform.position;
			}
		}

		#region position

		public void SetPosition(Vector3 newPosition)
		{
			this.position = newPosition;
			this.ApplyPosition();
		}

		public Vector3 getPosition()
		{
			return this.position;
		}

		public Vector3 GetPosition()
		{
			return this.position;
		}

		public Vector3 GetCenter()
		{
			return this.position;
		}

		public Vector3 apbz()
		{
			return this.position;
		}

		public Transform apby()
		{
			return (this.cameraObject == null) ? null : this.cameraObject.transform;
		}

		/// <summary>
		/// Whether a camera object stands in the scene.
		/// </summary>
		public bool apbw()
		{
			return this.cameraObject != null;
		}

		/// <summary>
		/// Turns following the lead player on or off.
		/// </summary>
		public void ajm(bool follow)
		{
			this.isFollowing = follow;
		}

		/// <summary>
		/// Places the camera on the lead player at once.
		/// </summary>
		public void ajm()
		{
			this.position.x = this.ClampX(this.GetTargetX());
			this.ApplyPosition();
		}

		/// <summary>
		/// The frame update: follow the lead player, play the shake.
		/// </summary>
		public void ajn()
		{
			if (this.isFollowing)
			{
				this.position.x = this.ClampX(this.GetTargetX());
			}
			if (this.shakeTimeLeft > 0f)
			{
				this.shakeTimeLeft -= Time.deltaTime;
				this.shakeOffset = (this.shakeTimeLeft > 0f) ? new Vector3(Random.Range(-this.shakeRange, this.shakeRange), Random.Range(-this.shakeRange, this.shakeRange), 0f) : Vector3.zero;
			}
			this.ApplyPosition();
		}

		private float GetTargetX()
		{
			if (this.indicatorPosition >= 0 && this.hasDirectorDestination)
			{
				return this.indicatorPosition;
			}
			BasicPlayer player = (MonoBasicLevel.levelManager == null) ? null : MonoBasicLevel.levelManager.arnk();
			return (player == null) ? this.position.x : player.__nbd4fc42a21f1f860a1030e6e().x;
		}

		private float ClampX(float x)
		{
			return Mathf.Clamp(x, this.minX, this.maxX);
		}

		private void ApplyPosition()
		{
			if (this.cameraObject != null)
			{
				this.cameraObject.transform.position = this.position + this.shakeOffset;
			}
		}

		public Vector3 GetCameraEstimatePosition()
		{
			return this.position;
		}

		public float GetCameraOffsetY()
		{
			return this.shakeOffset.y;
		}

		#endregion

		#region effects

		/// <summary>
		/// Shakes the camera for the given seconds, by up to range units each way.
		/// </summary>
		public void ajp(float duration, float range)
		{
			// A weaker shake does not cut a stronger one short.
			if (this.shakeTimeLeft > 0f && range < this.shakeRange)
			{
				return;
			}
			this.shakeTimeLeft = duration;
			this.shakeRange = range;
		}

		public void Shake(float duration, float range) { this.ajp(duration, range); }

		public void AddShake(float duration, float range) { this.ajp(duration, range); }

		public void ShockWave(float duration, float range) { this.ajp(duration, range); }

		public void ShakeCamera(float duration, float range) { this.ajp(duration, range); }

		/// <summary>
		/// A shake given by its range on each axis; the camera shakes in x and y alike, so the
		/// larger of the two sets the range.
		/// </summary>
		public void ShakeCamera(float duration, Vector3 range) { this.ajp(duration, Mathf.Max(Mathf.Abs(range.x), Mathf.Abs(range.y))); }

		/// <summary>
		/// Holds the camera where it stands while a fight keeps to an arena of the given width;
		/// Unlock lets it follow the lead player again.
		/// </summary>
		public void LockWidth(int width) { this.ajm(false); }

		public void Unlock() { this.ajm(true); }

		/// <summary>
		/// Sets the colour that the camera clears the screen with.
		/// </summary>
		public void ajm(Color color)
		{
			this.backgroundColor = color;
		}

		public void SetBGColor(Color color) { this.ajm(color); }

		public Color GetBackgroundColor()
		{
			return this.backgroundColor;
		}

		/// <summary>
		/// Sets the x that the indicator points at; the director destination makes the camera go
		/// there.
		/// </summary>
		public void ajn(int indicatorX)
		{
			this.indicatorPosition = indicatorX;
		}

		public void ajr()
		{
			this.hasDirectorDestination = true;
		}

		#endregion

		#region view

		/// <summary>
		/// The visible x range at the depth of the given position.
		/// </summary>
		public Vector2 ajm(Vector3 worldPosition)
		{
			float halfWidth = GlobalVars.GetScreenWidth() / 2 - Mathf.Abs(worldPosition.z + 50f - this.maxZ) * WidthNarrowPerDepth;
			if (halfWidth < 0f)
			{
				halfWidth = 0f;
			}
			return new Vector2(this.position.x - halfWidth, this.position.x + halfWidth);
		}

		public Vector2 CalWidthRange(Vector3 worldPosition)
		{
			return this.ajm(worldPosition);
		}

		public Vector2 GetCameraWorldHorizonValue(Vector3 worldPosition)
		{
			return this.ajm(worldPosition);
		}

		/// <summary>
		/// Whether the position is on screen: inside the visible range at its depth, and inside the
		/// lane's depth.
		/// </summary>
		public bool ajn(Vector3 worldPosition)
		{
			Vector2 range = this.ajm(worldPosition);
			return worldPosition.x > range.x && worldPosition.x < range.y && worldPosition.z >= this.minZ - 50f && worldPosition.z <= this.maxZ + 50f;
		}

		/// <summary>
		/// The screen point of a world position.
		/// </summary>
		public Vector3 apcb(Vector3 worldPosition)
		{
			if (this.camera != null)
			{
				return this.camera.WorldToScreenPoint(worldPosition);
			}
			return worldPosition - this.position;
		}

		#endregion
	}
}
