/*
 * Resets to StartSize on each enable, then each frame covers deltaTime times ChangeSpeed of the
 * remaining gap to EndSize, so the change slows near the end.
 */
using UnityEngine;

public class FxScaleChange : MonoBehaviour
{
    public Vector3 StartSize;
    public Vector3 EndSize;
    public float ChangeSpeed;

    void OnEnable()
    {
        transform.localScale = StartSize;
    }
    void Update()
    {
        transform.localScale = Vector3.Lerp(transform.localScale, EndSize, Time.deltaTime * ChangeSpeed);
    }
}
