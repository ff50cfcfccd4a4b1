/*
 * Static helpers that turn DateTime.UtcNow ticks into elapsed seconds, milliseconds or
 * microseconds, measured either since 1970 or since a tick value the caller supplies.
 * TimeStamp1970 caches the 1970 tick base. The static constructor sets it, and InitTimeStamp1970
 * recomputes it if it is negative. TimerSystem captures DateTime.UtcNow.Ticks as an offset and
 * passes it to GetTimeStampMs to measure how much time has passed.
 */
using System;

public static class DateHandle
{
    public static long TimeStamp1970;

    static DateHandle()
    {
        TimeStamp1970 = -1;

        TimeStamp1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks;
    }

    //直接返回4字节的时间戳
    public static int GetIntTimeStamp1970()
    {
        InitTimeStamp1970();
        // This uses UTC time and returns whole seconds since 1970, which fit in int range.
        long timeStamp = DateTime.UtcNow.Ticks - TimeStamp1970;
        return Convert.ToInt32(Ticks2Second(timeStamp));
    }

    //直接返回8字节的时间戳
    public static long GetLongTimeStamp1970()
    {
        InitTimeStamp1970();
        long timeStamp = DateTime.UtcNow.Ticks - TimeStamp1970;
        // Unlike the other getters, this returns raw 100-nanosecond ticks rather than a converted
        // unit.
        return timeStamp;
    }

    //UTC的当前时间距离1970年的时间差
    //offset用于补偿秒钟
    public static long GetTimeStamp1970Sec(long offsetTicks)
    {
        InitTimeStamp1970();
        long timeStamp = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
        return Ticks2Second(timeStamp);
    }

    //UTC的当前时间距离1970年的时间差
    //offset用于补偿秒钟
    public static long GetTimeStamp1970Ms(long offsetTicks)
    {
        InitTimeStamp1970();
        long timeStamp = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
        return Ticks2Ms(timeStamp);
    }

    //UTC的当前时间距离1970年的时间差
    //offset用于补偿微秒
    public static long GetTimeStamp1970Usec(long offsetTicks)
    {
        long timeStamp = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
        return Ticks2Usec(timeStamp);
    }

    //UTC距离初始时间的秒数的偏移
    public static long GetTimeStampSec(long offsetTicks)
    {
        // When offsetTicks comes from an earlier DateTime.UtcNow.Ticks, this gives the whole
        // seconds elapsed since then.
        long timeStamp = DateTime.UtcNow.Ticks - offsetTicks;
        return Ticks2Second(timeStamp);
    }

    //UTC距离初始时间的毫秒数的偏移
    public static long GetTimeStampMs(long offsetTicks)
    {
        long timeStamp = DateTime.UtcNow.Ticks - offsetTicks;
        return Ticks2Ms(timeStamp);
    }

    //UTC距离初始时间的微秒数的偏移
    public static long GetTimeStampUsec(long offsetTicks)
    {
        long timeStamp = DateTime.UtcNow.Ticks - offsetTicks;
        return Ticks2Usec(timeStamp);
    }

    //ticks转换为微秒
    public static long Ticks2Usec(long ticks)
    {
        return ticks / 10;
    }

    //ticks转换为毫秒
    public static long Ticks2Ms(long ticks)
    {
        return ticks / 10000;
    }

    //ticks转换为秒
    public static long Ticks2Second(long ticks)
    {
        // A tick is 100 ns, so a second has 10,000,000 ticks; integer division truncates, so
        // 15,000,000 ticks gives 1.
        return ticks / 10000000;
    }

    //根据需要初始化时间戳基准
    //time_stamp_1970 = -1,说明没有初始化,
    //该页面的时间戳并不依赖与具体平台相关的实现，因此从1970初始化一次即可
    private static void InitTimeStamp1970()
    {
        if (TimeStamp1970 < 0)
        {
            TimeStamp1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks;
        }
    }
}
