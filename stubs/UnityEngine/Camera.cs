// Stand-in for the engine's Camera: keeps its projection and maps points between screen and world; draws nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The scene that would set these is not written; the engine's defaults stand until a test or the host sets them.
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        private float aspect => Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;

        // Half the height of the view at the given distance in front of the camera.
        private float HalfHeight(float depth) => orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeight(position.z);
            float vx = position.x / Screen.width * 2f - 1f;
            float vy = position.y / Screen.height * 2f - 1f;
            Vector3 local = new Vector3(vx * halfHeight * aspect, vy * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeight(local.z);
            if (halfHeight == 0f) return new Vector3(0f, 0f, local.z);
            float vx = local.x / (halfHeight * aspect);
            float vy = local.y / halfHeight;
            return new Vector3((vx + 1f) * 0.5f * Screen.width, (vy + 1f) * 0.5f * Screen.height, local.z);
        }
    }
}
