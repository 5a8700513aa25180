/*
 * Places one background layer using the SceneData tables and keeps it following the camera with
 * parallax. The constructor reads the layer's path, born position, tile width and follow ratios by
 * mObjectName. CalculateWH then stores the difference of the two values GetCameraWorldHorizonValue
 * returns for the born position, and puts the layer there. UpdateMapPos snaps the layer to the
 * nearest whole tile step from its born x and pulls it toward the camera by the x ratio. It also
 * offsets y by the camera's Y offset times the y ratio.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BaseLandScape
	{
		protected int mLandScapeid;

		protected Transform mRootTransform;

		protected int mObjectName;

		protected float mWH;

		protected Transform mLandScapeTransform;

		protected int mXOffset;

		protected int mYOffset;

		protected Vector3 mBornPosition;

		protected int mWidth;

		protected Vector2 mCameraFollowRatio;

		protected BasicCamera mBasicCamera;

		public BaseLandScape(int landScapeid, int objectName, BasicCamera basicCamera, Transform mapRoot)
		{
			this.mLandScapeid = landScapeid;
			this.mRootTransform = mapRoot;
			this.mObjectName = objectName;
			this.mBasicCamera = basicCamera;
			this.mLandScapeTransform = this.mRootTransform.Find(SceneData.Scene_Path[this.mObjectName]);
			this.mXOffset = (int)SceneData.Scene_Range[this.mObjectName].x;
			this.mYOffset = (int)SceneData.Scene_Range[this.mObjectName].y;
			this.mBornPosition = SceneData.Scene_BornPosition[this.mObjectName];
			this.mWidth = SceneData.Scene_Width[this.mObjectName];
			this.mCameraFollowRatio = SceneData.Scene_LSRatio[this.mObjectName];
			// Runs last because it needs the camera, born position and layer transform set above.
			this.CalculateWH();
		}

		public void Destroy()
		{
			this.Finalize();
		}

		public void Finalize()
		{
			this.mRootTransform = null;
			this.mLandScapeTransform = null;
			this.mBasicCamera = null;
		}

		protected void CalculateWH()
		{
			Vector2 vector = this.mBasicCamera.GetCameraWorldHorizonValue(this.mBornPosition);
			this.mWH = vector.y - vector.x;
			this.mLandScapeTransform.position = this.mBornPosition;
		}

		public void UpdateMapPos()
		{
			Vector3 cameraEstimatePosition = this.mBasicCamera.GetCameraEstimatePosition();
			float x = cameraEstimatePosition.x;
			// Example: born x 0, width 100 and camera x 260 give num 2 and a remainder of 60.
			// Since 60 > 50, num becomes 3 and num3 is 300, and a follow ratio of 0.5 moves the
			// layer to 280.
			int num = (int)((x - this.mBornPosition.x) / (float)this.mWidth);
			float num2 = x - (float)num * (float)this.mWidth - this.mBornPosition.x;
			if (num2 > (float)(this.mWidth / 2))
			{
				num++;
			}
			float num3 = this.mBornPosition.x + (float)num * (float)this.mWidth;
			num3 += (x - num3) * this.mCameraFollowRatio.x;
			if (this.mLandScapeTransform.position.x != num3)
			{
				TransformExtension.SetPositionX(this.mLandScapeTransform, num3);
			}
			float num4 = this.mBornPosition.y + this.mBasicCamera.GetCameraOffsetY() * this.mCameraFollowRatio.y;
			if (this.mLandScapeTransform.position.y != num4)
			{
				TransformExtension.SetPositionY(this.mLandScapeTransform, num4);
			}
		}
	}
}
