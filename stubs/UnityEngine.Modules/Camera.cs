// Stand-in for UnityEngine.Camera of the engine (not available here). Nothing is rendered; a camera keeps
// its settings, and converts between world and screen points with a perspective projection from its
// transform, field of view and viewport rectangle on the fixed-size screen.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private float m_FieldOfView = 60f;

        public float orthographicSize { get; set; } = 5f;

        public int cullingMask { get; set; } = -1;

        // The viewport, as fractions of the screen.
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        // The first enabled camera tagged MainCamera, as in the engine. Scene objects here carry no tags
        // unless the code sets them, so without a tagged camera the first enabled camera is the main one.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (!camera.isActiveAndEnabled)
                    {
                        continue;
                    }
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                    if (first == null)
                    {
                        first = camera;
                    }
                }
                return first;
            }
        }

        private Rect PixelRect()
        {
            Rect r = rect;
            return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
        }

        // x, y in pixels; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Rect px = PixelRect();
            Vector3 local = transform.InverseTransformPoint(position);
            float halfHeight = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
            float halfWidth = halfHeight * (px.width / px.height);
            float nx = halfWidth != 0f ? local.x / halfWidth : 0f;
            float ny = halfHeight != 0f ? local.y / halfHeight : 0f;
            return new Vector3(px.x + (nx * 0.5f + 0.5f) * px.width, px.y + (ny * 0.5f + 0.5f) * px.height, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect px = PixelRect();
            float halfHeight = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
            float halfWidth = halfHeight * (px.width / px.height);
            float nx = (position.x - px.x) / px.width * 2f - 1f;
            float ny = (position.y - px.y) / px.height * 2f - 1f;
            return transform.TransformPoint(new Vector3(nx * halfWidth, ny * halfHeight, position.z));
        }
    }
}
