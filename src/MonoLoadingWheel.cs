/*
 * Turns its object 30 degrees about Z on every third frame, which averages 10 degrees per frame.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoLoadingWheel : MonoBehaviour
	{
		private const int LOADING_WHEEL_ROTATION_RATE = 30;

		private const int TIME_TO_ROTATE = 3;

		private int _counter;

		public void Awake()
		{
		}

		public void Start()
		{
			this._counter = 0;
		}

		public void Update()
		{
			// The literals 3 and 30 are used here, so the two constants do not control the
			// rotation.
			if (++this._counter == 3)
			{
				this._counter = 0;
				TransformExtension.RotateZ(base.transform, 30f);
			}
		}
	}
}
