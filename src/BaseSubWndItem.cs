/*
 * Wraps a child UI GameObject together with its component of type T. Init must be called first to
 * set both; after that, Show and Hide toggle the object and Discard destroys it.
 */
using UnityEngine;


/// <summary>
/// 子Item基类 纯类类型
/// </summary>
public abstract class BaseSubWndItem<T>
{
    /// <summary>
    /// 子Item对应的GameObj
    /// </summary>
    public GameObject baseWnd;

    /// <summary>
    /// 子Item对应的脚本
    /// </summary>
    public T mono;

    public virtual void Init(GameObject _baseWnd)
    {
        baseWnd = _baseWnd;
        mono = baseWnd.GetComponent<T>();
        // Only logs; mono stays null and Init still completes.
        if (mono == null)
        {
            DebugGame.LogError(_baseWnd.name + " mono  connot find");
        }
    }

    public virtual void Show()
    {
        baseWnd.SetActive(true);
    }

    public virtual void Hide()
    {
        baseWnd.SetActive(false);
    }

    public virtual void Discard()
    {
        Object.Destroy(baseWnd);
    }
}
