/*
 * Holds the action data for one skill rune: an id passed to the base class, a Type that
 * ParseRune_Appoint writes into its Aim command, and a BigSize value.
 */
using System;
using UnityEngine;

public class AppointAction : ActionRuneDataBase
{
    private int type;

    private int bigSize;

    public AppointAction(int id , int type) : base(id)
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

    public int BigSize
    {
        get
        {
            return bigSize;
        }

        set
        {
            bigSize = value;
        }
    }
}
