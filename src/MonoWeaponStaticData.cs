/*
 * Serialized arrays of shot offsets and camera shake times and ranges; its Unity callbacks are
 * empty.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoWeaponStaticData : MonoBehaviour
    {
		public Vector2[] SHOOT_POSITION_OFFSET;

		public float[] CAMERA_SHAKE_TIME;

		public float[] CAMERA_SHAKE_RANGE;

		public void Awake()
		{
		}

		public void Start()
		{
		}

		public void Update()
		{
		}
	}
}
