/*
 * Produces random nine-digit ids. RandomID() draws from a shared System.Random, URandomID from
 * UnityEngine.Random, and the string overload places id1, id2 and index in front of nine digits
 * drawn from RandomTool. A leading digit from 1 to 9 keeps the integer versions in the range
 * 100000000 to 999999999, which fits in an int.
 */
using System;
using System.Text;
using UnityEngine;

public static class UUID
{
    private static readonly System.Random sharedRand = new System.Random();

    public static int RandomID()
    {
        StringBuilder build = new StringBuilder();
        // One shared generator is used, so calls within the same tick still get different ids.
        //第一个数不为0
        build.Append(sharedRand.Next(1, 10));
        // i runs from 1 to 8, adding eight more digits after the first for nine in total.
        for (var i = 1; i < 9; i++)
        {
            build.Append(sharedRand.Next(0, 10));
        }
        // At most 999,999,999, below int.MaxValue, so the parse cannot overflow.
        int id = int.Parse(build.ToString());
        return id;
    }

    public static string RandomID(string id1, string id2, int index = 0)
    {
        StringBuilder build = new StringBuilder();

        build.Append(id1);
        build.Append(id2);
        // With id1 "a", id2 "b" and index 3 the prefix is "ab3", followed by nine more characters.
        build.Append(index);

        //第一个数不为0
        build.Append(RandomTool.Range(1, 10));
        for (var i = 1; i < 9; i++)
        {
            build.Append(RandomTool.Range(0, 10));
        }
        return build.ToString();
    }

    //Unity自己产生随机数 整形区间[min, max)，实数区间[min, max]。概率也相同
    public static int URandomID()
    {
        StringBuilder build = new StringBuilder();
        //第一个数不为0       
        build.Append(UnityEngine.Random.Range(1,10));
        for (var i = 1; i < 9; i++)
        {
            build.Append(UnityEngine.Random.Range(0, 10));
        }
        // Digits come from Range(1,10) and Range(0,10) with exclusive upper bounds, so the result
        // has the same range as RandomID().
        int id = int.Parse(build.ToString());

        return id;
    }
}
