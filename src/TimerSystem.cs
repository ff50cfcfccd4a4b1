/*
 * A persistent MonoBehaviour that runs millisecond timers from its Update. Each Timer records the
 * UTC tick count when it starts, and on each update it measures elapsed milliseconds from that
 * point. It fires its callback once the lifetime has passed, with an optional interval callback
 * along the way. Finished timers are marked complete and dropped from the list on the next pass.
 * Mode timers sit in both lists so RemoveAllModeList can cancel them together.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TimerSystem : MonoBehaviour
{
    static TimerSystem mInst;

    List<Timer> list = new List<Timer>();
    List<Timer> ModeList = new List<Timer>();

    /// <summary>
    /// Set in OnEnable, so it stays null until a TimerSystem object has been enabled.
    /// </summary>
    public static TimerSystem Inst
    {
        get
        {
            return mInst;
        }
    }

    public Timer AddTimer(Timer timer)
    {
        if (timer != null)
        {
            list.Add(timer);
        }
        return timer;
    }

    public Timer AddTimer(int lifeTime, Callback callback)
    {
        Timer timer = new Timer();
        timer.lifeTime = lifeTime;
        timer.callback = callback;
        list.Add(timer);
        return timer;
    }

    public Timer AddModeTimer(int lifeTime, Callback callback)
    {
        Timer timer = new Timer();
        timer.lifeTime = lifeTime;
        timer.callback = callback;
        list.Add(timer);
        // Also tracked in ModeList so that RemoveAllModeList can cancel it along with the others.
        ModeList.Add(timer);
        return timer;
    }

    public Timer AddTimer(GameObject go, int lifeTime, Callback callback)
    {
        Timer timer = new Timer(go);
        timer.lifeTime = lifeTime;
        timer.callback = callback;
        list.Add(timer);
        return timer;
    }

    public Timer AddTimer(int lifeTime, Callback callback, Callback<int> interval)
    {
        Timer timer = new Timer();
        timer.lifeTime = lifeTime;
        timer.intervalCallback = interval;
        timer.callback = callback;
        list.Add(timer);
        return timer;
    }

    public bool Remove(Timer timer)
    {
        if (list.Contains(timer))
        {
            list.Remove(timer);
            return true;
        }

        return false;
    }

    public void RemoveAllModeList()
    {
        int count = ModeList.Count;
        for (int i = 0; i < count; i++)
        {
            // Marking a timer complete cancels it without running its callback, because
            // UpdateTimer drops completed timers before calling OnUpdate.
            ModeList[i].isComplete = true;
        }
        ModeList.Clear();
    }

    public void RemoveAll()
    {
        list.Clear();
    }

    void OnEnable()
    {
        mInst = this;
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        UpdateTimer();
    }

    void UpdateTimer()
    {
        int i = 0;
        while (i < list.Count)
        {
            // i stays put after a removal, since the next timer shifts into this slot.
            if (list[i].isComplete)
            {
                list[i].Clear();
                list.RemoveAt(i);
                continue;
            }

            try
            {
                list[i].OnUpdate();
            }
            catch(Exception e)
            {
                list.RemoveAt(i);
                DebugGame.LogError("关闭了一个报错的计时器");
                DebugGame.LogError(e.ToString());
            }

            i++;
        }
    }

    public class Timer
    {
        /// <summary>
        /// UTC tick count at start, passed to DateHandle.GetTimeStampMs to get elapsed
        /// milliseconds.
        /// </summary>
        private long uOffset;
        /// <summary>
        /// Elapsed milliseconds at the last interval report.
        /// </summary>
        private int preSec;

        private int offset;

        bool hasGameObject;

        public int lifeTime;
        public int interval = 1000;
        public Callback<int> intervalCallback;

        public bool isComplete
        {
            get;
            set;
        }

        public Callback callback;

        public GameObject go;

        public Timer()
        {
            uOffset = DateTime.UtcNow.Ticks;

            // Right after uOffset is captured this is about 0 ms, so preSec and offset both start
            // near zero.
            preSec = (int)DateHandle.GetTimeStampMs(uOffset);
            offset = preSec;
        }

        public Timer(GameObject go)
        {
            this.go = go;
            this.hasGameObject = true;

            uOffset = DateTime.UtcNow.Ticks;

            preSec = (int)DateHandle.GetTimeStampMs(uOffset);
            offset = preSec;
        }

        public bool canCallbak
        {
            get
            {
                // For timers built with a GameObject, Unity's null check also treats a destroyed
                // object as null, so the timer ends without firing.
                return hasGameObject ? go != null : true;
            }
        }

        public int surplusTime
        {
            get
            {
                // Example: lifeTime 5000 with the last interval report at 2100 ms gives about
                // 2900; between reports the value does not decrease.
                return lifeTime - preSec + offset;
            }
        }

        public void Reset()
        {
            isComplete = false;

            uOffset = DateTime.UtcNow.Ticks;

            preSec = (int)DateHandle.GetTimeStampMs(uOffset);
            offset = preSec;
        }

        public void Reset(GameObject go)
        {
            this.go = go;
            uOffset = DateTime.UtcNow.Ticks;

            preSec = (int)DateHandle.GetTimeStampMs(uOffset);
        }

        public void OnUpdate()
        {
            if (!canCallbak)
            {
                OnComplete();
                return;
            }

            int date = (int)DateHandle.GetTimeStampMs(uOffset);
            // lifeTime is measured in wall-clock milliseconds, so Time.timeScale does not affect
            // when the timer fires.
            if (date >= lifeTime)
            {
                if (canCallbak && callback != null)
                    callback();
                OnComplete();
            }
            else
            {
                Interval(date);
            }
        }

        protected void Interval(int data)
        {
            if (intervalCallback != null)
            {
                int deltTime = data - preSec;
                // Example: with interval 1000, an update at 1016 ms calls intervalCallback(1016)
                // and moves preSec to 1016; the next report needs more than 2016 ms.
                if (deltTime > interval)
                {
                    intervalCallback(deltTime);
                    preSec = data;
                }
            }
        }

        public void Clear()
        {
            go = null;
            intervalCallback = null;
            callback = null;
        }

        void OnComplete()
        {
            isComplete = true;
            // Clear drops the callbacks and the GameObject, so the finished timer holds no
            // references.
            Clear();
        }

        public override string ToString()
        {
            return string.Format("[Timer: offset={0}, lifeTime={1}, interval={2}, go={3}]", offset, lifeTime, interval, go);
        }
    }
}
