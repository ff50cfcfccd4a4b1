// Stand-in for UnityEngine.RectTransformUtility of the engine (not available here): a screen point is cast
// into the scene (straight along +z for a screen-space overlay, where no camera is given, else through the
// camera) and met with the plane of the rectangle.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            Vector3 origin;
            Vector3 direction;
            if (cam == null)
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, 0f);
                direction = Vector3.forward;
            }
            else
            {
                origin = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
                direction = (cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 1f)) - origin).normalized;
            }
            Vector3 normal = -rect.forward;
            float facing = Vector3.Dot(direction, normal);
            if (Mathf.Abs(facing) < 1e-6f)
            {
                worldPoint = Vector3.zero;
                return false;
            }
            float t = Vector3.Dot(rect.position - origin, normal) / facing;
            worldPoint = origin + direction * t;
            return true;
        }
    }
}
