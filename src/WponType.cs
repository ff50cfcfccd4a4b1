using UnityEngine;


/// <summary>
/// Numbers start at 1, so default(WponType), which is 0, is neither Direct nor Circle.
/// </summary>
public enum WponType
{
    Direct = 1,	//直线飞出
    Circle = 2,	//环绕自身
}
