/*
 * Stores one integer Type as performance rune data, set by the constructor and changeable through
 * its property.
 */
using System;
using UnityEngine;

public class AppointPerformance : PerformanceRuneDataBase
{
    private int type;

    public AppointPerformance(int type)
    {
        this.Type = type;
    }

    public int Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }
}
