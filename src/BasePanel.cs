/*
 * Abstract UI panel. Init marks the panel as initialized, and OnOpen and OnClose toggle its
 * GameObject through CommonFunction.SetObjActive. Subclasses supply RefreshData and Destroy.
 */
using UnityEngine;
/// <summary>
/// 界面基类
/// </summary>
public abstract class BasePanel : MonoBehaviour
{

    protected bool _isInit;


    public virtual void Init()
    {
        _isInit = true;
    }

    public virtual void OnOpen()
    {
        CommonFunction.SetObjActive(gameObject, true);
    }

    public virtual void OnClose()
    {
        CommonFunction.SetObjActive(gameObject, false);
    }

    public abstract void RefreshData();
    public abstract void Destroy();
}
