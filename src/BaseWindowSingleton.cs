using System;
using UnityEngine;

/// <summary>
/// 窗体基类 可以单例的类
/// T1是单例脚本
/// </summary>
/// <typeparam name="T1"></typeparam>
public class BaseWindowSingleton<T1> : BaseWnd
{

    protected bool _isInit = false;

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool IsShow
    {
        get
        {
            // Throws if wnd is null; check that the window exists before reading IsShow.
            return wnd.activeSelf;
        }
    }

    /// <summary>
    /// 打开窗体回调
    /// </summary>
    public override void OnOpen()
    {
        // All open/close methods do nothing while wnd is null, so a window must have wnd assigned
        // before OnOpen has any effect.
        if (wnd != null)
        {
            if (!isOpen)
            {
                // The flag makes OnInit run at most once, on the first real open; it is called
                // with null and only resets isOpen, so it does not touch wnd.
                if (!_isInit)
                {//保证OnInit只执行一次
                    OnInit(null);

                }
                _isInit = true;
                wnd.gameObject.SetActive(true);
            }

            // isOpen is set even when the window was already open, so calling OnOpen twice is
            // harmless.
            isOpen = true;
        }
    }
    /// <summary>
    /// 中间关闭窗口回调
    /// </summary>
    public override void OnMidOpen()
    {
        if (wnd != null)
        {
            wnd.gameObject.SetActive(true);
            isOpen = true;
        }
    }
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public override void OnClose()
    {
        if (wnd != null)
        {
            wnd.gameObject.SetActive(false);
            isOpen = false;
        }
    }
    /// <summary>
    /// 中间关闭窗口
    /// </summary>
    public override void OnMidClose()
    {
        if (wnd != null)
        {
            wnd.gameObject.SetActive(false);
            isOpen = false;
        }
    }

    /// <summary>
    /// 初始化窗口
    /// 生成窗口时调用
    /// </summary>
    /// <param name="_wnd"></param>
    public override void OnInit(GameObject _wnd)
    {
        isOpen = false;
    }

    /// <summary>
    /// 是否打开，是否在堆栈中
    /// true 是
    /// false 不是
    /// </summary>
    public bool isOpen = false;
    /// <summary>
    /// 是否添加到堆栈
    /// 用于包含点击按钮弹出的子页签和功能屏蔽
    /// true 添加
    /// false 不添加 默认添加
    /// </summary>
    public bool isAddUiStack = true;

   
}

/// <summary>
/// 窗体基类 可以单例的类
/// T1是单例脚本
/// T2是脚本挂载类型
/// </summary>
/// <typeparam name="T1"></typeparam>
public abstract class BaseWndSingleton<T1, T2> : BaseWnd
    where T2 :BaseMono
{
    //单例变量
    private static T1 instance;

    //脚本在预制体上
    public T2 mono;

    //得到单例变量
    public static T1 Instance
    {  
        get 
        {
            //如果单例对象变量为null
            //new  T2()需要泛型约束
            if (instance == null)
            instance = Activator.CreateInstance<T1>();
            return instance;
        }  
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool IsShow
    {
        get 
        {
            return wnd.activeSelf;
        }
    }

    public override void OnOpen()
    {
        if (wnd != null)
        {
            if (!isOpen)
            {
                // The !isOpen check keeps a second OnOpen from registering the same window with
                // MgrNewUI twice; OnMidOpen has no such check and registers every time.
                wnd.gameObject.SetActive(true);
                //约定大于配置
                if (mono.isALLWnd)
                    MgrNewUI.Instance.AddBaseWnd(this);
            }
                
            isOpen = true;
        }
        else
        {
            // instance may still be null here if this object was not created through Instance, in
            // which case this line throws instead of logging.
            Debug.LogWarning("未初始化" + instance.GetType());
        }
    }

    //中期打开窗口
    public override void OnMidOpen()
    {
        if (wnd != null)
        {
            wnd.gameObject.SetActive(true);
            isOpen = true;
            if (mono.isALLWnd)
                MgrNewUI.Instance.AddBaseWnd(this);
        }
        else
        {
            Debug.LogWarning("未初始化" + instance.GetType());
        }
    }

    //关闭窗口
    public override void OnClose()
    {
        if (wnd != null)
        {
            wnd.gameObject.SetActive(false);
            isOpen = false;

            //产品不规范，存在直接关闭窗口的情况
            //约定大于配置
            //三个特例
            //主界面三个shell
            //主界面赏金头
            //主界面右上角的按钮
            if (mono.isALLWnd)
                MgrNewUI.Instance.DeleteBaseWnd(this);
        }
    }

    //关闭窗口
    public override void OnMidClose()
    {
        if (wnd != null)
        {
            wnd.gameObject.SetActive(false);
            isOpen = false;
            if (mono.isALLWnd)
                MgrNewUI.Instance.DeleteBaseWnd(this);
        }
    }

    //初始化窗口
    public override void OnInit(GameObject _wnd)
    {
        wnd = _wnd;
        isOpen = false;
        //获得预制体上的脚本对象
        mono = wnd.gameObject.GetComponent<T2>();
        if(mono == null)
        {//如果没有找到脚本
            DebugGame.LogError(wnd.name + "cannot find MonoScript");
        }

    }
    /// <summary>
    /// 是否打开，是否在堆栈中
    /// true 是
    /// false 不是
    /// </summary>
    public bool isOpen = false;
    /// <summary>
    /// 是否添加到堆栈
    /// 用于包含点击按钮弹出的子页签和功能屏蔽
    /// true 添加
    /// false 不添加 默认添加
    /// </summary>
    public bool isAddUiStack = true;

  
   
}


/// <summary>
/// 窗体抽象基类
/// </summary>
public abstract class BaseWnd
{
    /// <summary>
    /// 窗体物体
    /// </summary>
    public GameObject wnd;

    /// <summary>
    /// 初始化窗体
    /// </summary>
    /// <param name="_wnd"></param>
    public abstract void OnInit(GameObject _wnd);
    /// <summary>
    /// 打开窗口
    /// </summary>
    public abstract void OnOpen();
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public abstract void OnClose();

    /// <summary>
    /// 中期打开窗口
    /// </summary>
    public abstract void OnMidOpen();
    /// <summary>
    /// 中期关闭窗口
    /// </summary>
    public abstract void OnMidClose();
}
