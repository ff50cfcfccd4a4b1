/*
 * Keeps this object at the offset from target_T captured in Start, moving it with the target every
 * frame.
 */
using UnityEngine;

/// <summary>
/// 摄像头跟随杂项
/// </summary>
public class MyCameraFollow : MonoBehaviour
{
    [SerializeField]
    Transform target_T;
    Vector3 distanceV3;


    void Start()
    {
        distanceV3 = transform.position - target_T.position;
    }

    void Update()
    {
        transform.position = distanceV3 + target_T.position;
    }
}
