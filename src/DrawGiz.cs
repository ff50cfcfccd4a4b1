/*
 * Draws two editor gizmo lines on either side of an effect object, using endpoints that Init
 * captures once from the effect's transform at that moment.
 */
using UnityEngine;

public class DrawGiz : MonoBehaviour
{
    private Vector3 _leftStart;
    private Vector3 _leftEnd;
    private Vector3 _rightStart;
    private Vector3 _rightEnd;
    public void Init(GameObject fx)
    {
        // The far ends come from TransformPoint, so they follow the effect's scale. The near ends
        // sit 2 world units along its right axis whatever the scale is.
        _rightStart = fx.transform.TransformPoint(new Vector3(2, 0, 8));
        _rightEnd = fx.transform.position + fx.transform.right * 2;

        _leftStart = fx.transform.TransformPoint(new Vector3(-2, 0, 8));
        _leftEnd = fx.transform.position + fx.transform.right * -2;
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawLine(_leftStart, _leftEnd);
        Gizmos.DrawLine(_rightStart, _rightEnd);
    }
}
