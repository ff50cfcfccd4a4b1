/*
 * Static registry mapping each BroadCastType to one handler delegate. SendBroadCast looks up the
 * type and invokes its delegate with the given arguments, and types with no registration are
 * skipped. Each send is logged unless the type is UIRefreshSetMainDayGiftData.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 广播消息的广播类
/// </summary>
public class BroadCastItem
{
    public BroadCastType type;
    public DelegateMethod delegateMethod;
    //一个函数的声明
    public delegate void DelegateMethod(params object[] _obj);
}
/// <summary>
/// 广播消息管理器
/// 单例、静态类
/// </summary>
public class MgrBroadCast 
{
    //初始化字典
    public static Dictionary<BroadCastType, BroadCastItem> broadCastItemList = new Dictionary<BroadCastType, BroadCastItem>();
    //注册广播
    public static void ReginBroadCast(BroadCastType _type, BroadCastItem.DelegateMethod _delegateMethod)
    {//注册
        // A second registration for a type already present is ignored, so the first handler stays
        // until UnReginBroadCast removes it.
        if (!broadCastItemList.ContainsKey(_type))
        {
            BroadCastItem _broadCast = new BroadCastItem();
            _broadCast.type = _type;
            _broadCast.delegateMethod = _delegateMethod;
            broadCastItemList.Add(_type, _broadCast);
        }

    }
    //解注册广播
    public static void UnReginBroadCast(BroadCastType _type)
    {
        if (broadCastItemList.ContainsKey(_type))
        {
            broadCastItemList[_type] = null;
            broadCastItemList.Remove(_type);
        }
    }
    //发送广播
    public static void SendBroadCast(BroadCastType _type, params object[] _obj)
    {
        // This type is excluded from both log lines.
        if (_type!= BroadCastType.UIRefreshSetMainDayGiftData)
            DebugGame.Log("准备刷新数据BroadCastType：" + _type.ToString(),DebugColor.Blue);
        if (broadCastItemList.ContainsKey(_type))
        {
            if (_type != BroadCastType.UIRefreshSetMainDayGiftData)
                DebugGame.Log("刷新数据成功BroadCastType：" + _type.ToString(),DebugColor.Blue);
            // The params array is handed on as the handler's own params argument.
            broadCastItemList[_type].delegateMethod(_obj);
        }
    }

}
