/*
 * A tick-driven scheduler. Callers register callbacks with a delay, and each OnInvokeRepeating
 * call advances an internal clock by 0.1 and runs the items that are due. One-shot items are
 * removed after running, and repeating items are rescheduled by their delay. Items are keyed by
 * delegateType, which is either an enum value or an automatic id. OnUnReginTimeDelegate removes
 * every item with a given key. InitLogout resets the clock, the list and the id counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class MgrTimeDelegate : BaseMgrSingleton<MgrTimeDelegate>
{
    /// <summary>
    /// The clock only moves through OnInvokeRepeating, so delays count calls times 0.1; for
    /// example, a delay of 1.0 comes due on the tenth call.
    /// </summary>
    private double curTime;

    private List<TimeDelegateItem> list = new List<TimeDelegateItem>();
    /// <summary>
    /// Last automatic id issued, so automatic ids start at 27.
    /// </summary>
    private int commonTimeType = 26;

    public void InitLogout()
    {
        curTime = 0;
        list.Clear();
        commonTimeType = 26;
    }

    public void OnInvokeRepeating()
    {
        curTime += 0.1f;
        // Walking backwards lets items be removed without shifting the ones not yet visited.
        for (int i = (list.Count - 1); i >= 0; i--)
        {
            TimeDelegateItem item = list[i];
            if (item.nextTime <= curTime)
            {
                item.delegateMethod();
                if (item.isRepeat)
                    item.nextTime = curTime + item.delayTime;
                else
                {
                    list.Remove(item);
                    item = null;
                    // After a removal the scan restarts from the end, so items already passed this
                    // tick are checked again.
                    i = list.Count - 1;
                }
            }
        }
    }

    /// <summary>
    /// 注册定时方法
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_delegateMethod"></param>
    /// <param name="_delayTime"></param>
    /// <param name="_isRepeat"></param>
    public void OnReginTimeDelegate(
        TimeDelegateType _type,
        TimeDelegateItem.DelegateMethod _delegateMethod,
        double _delayTime,
        bool _isRepeat = false)
    {
        TimeDelegateItem item = new TimeDelegateItem();
        item.delayTime = _delayTime;
        // Due time counts from the current clock, so a delay of 0 runs on the next
        // OnInvokeRepeating call.
        item.nextTime = curTime + _delayTime;
        item.isRepeat = _isRepeat;
        item.delegateMethod = _delegateMethod;
        item.delegateType = (int)_type;
        list.Add(item);
    }

    /// <summary>
    /// 注册定时方法
    /// </summary>
    /// <param name="_delegateMethod"></param>
    /// <param name="_delayTime"></param>
    /// <param name="_isRepeat"></param>
    public int OnReginCommonTimeDelegate(
        TimeDelegateItem.DelegateMethod _delegateMethod,
        double _delayTime,
        bool _isRepeat = false,
        int _timeType = 0)
    {
        TimeDelegateItem item = new TimeDelegateItem();
        item.delayTime = _delayTime;
        item.nextTime = curTime + _delayTime;
        item.isRepeat = _isRepeat;
        item.delegateMethod = _delegateMethod;
        // A type of 0 takes the next automatic id. An explicit type only moves the counter forward,
        // so later automatic ids continue past it.
        if (_timeType == 0)
        {
            commonTimeType++;
            _timeType = commonTimeType;
        }
        else if (_timeType > commonTimeType)
        {
            commonTimeType = _timeType;
        }
        item.delegateType = _timeType;
        list.Add(item);
        // Example: with the counter at 26, type 0 returns 27. Type 40 returns 40 and raises the
        // counter to 40, so the next type 0 returns 41. Type 30 then returns 30 and leaves the
        // counter alone.
        return _timeType;
    }

    /// <summary>
    /// 删除定时方法
    /// </summary>
    /// <param name="_type"></param>
    public void OnUnReginTimeDelegate(int _type)
    {
        for (int i = (list.Count - 1); i >= 0; i--)
        {
            TimeDelegateItem item = list[i];
            // Removes every item with this key, whether it was registered by enum or by automatic
            // id.
            if (item.delegateType == _type)
            {
                list.Remove(item);
                item = null;
            }
        }
    }
}

public class TimeDelegateItem
{
    public double delayTime = 0;
    public double nextTime = 0;
    public bool isRepeat = false;

    /// <summary>
    /// 延时方法
    /// </summary>
    public delegate void DelegateMethod();
    public TimeDelegateItem.DelegateMethod delegateMethod;

    public int CommonDelayIndex = 0;
    public int delegateType;
}
