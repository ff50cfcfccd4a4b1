/*
 * On enable, resets the collider to InitCenter and InitSize and zeroes the timer; once Delay
 * seconds have passed, each frame eases the size toward EndSize by Time.deltaTime times
 * ColliderChange.
 */
using UnityEngine;

/// <summary>
/// 火焰扩散组件
/// </summary>
public class BoxFxColliderChange : MonoBehaviour
{
    public Vector3 InitCenter;      //碰撞器位置
    public Vector3 InitSize;        //碰撞器大小
    public Vector3 EndSize;         //扩张后碰撞器大小
    public float ColliderChange;    //碰撞器平滑数值
    public BoxCollider BoxCollider;
    public float Delay;             //检测延迟时间
    private float _time;

    void OnEnable()
    {
        BoxCollider.center = InitCenter;
        BoxCollider.size = InitSize;
        _time = 0;
    }

    private void Update()
    {
        _time += Time.deltaTime;
        if (_time >= Delay)
        {
            BoxCollider.size = Vector3.Lerp(BoxCollider.size, EndSize, Time.deltaTime * ColliderChange);
            Vector3 center = BoxCollider.center;
            // Setting center z to half of size z keeps the box's near face at local z 0, so the
            // box grows only forward.
            center.z = BoxCollider.size.z / 2;
            BoxCollider.center = center;
        }
    }
}
