/*
 * Extension methods that store a player's hp and list of buff types in Photon player custom
 * properties. SetBuffList reads the current list, adds or removes one entry, and writes the whole
 * array back. Each call builds a one-key table, so only "hp" or "buffList" is set and other
 * properties are left as they are.
 */
using ExitGames.Client.Photon;
using Photon.Realtime;
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PunPropertiesExtension
{
    public static void SetHp(this Player player,int hp) {
        Hashtable tb = new Hashtable();
        tb["hp"] = hp;
        player.SetCustomProperties(tb);
    }

    public static void SetBuffList(this Player player,bool isAdd,int buffType) {
        // A missing list comes back as null and is treated as empty.
        int[] lastBuffList = GetBuffList(player);
        List<int> buffList = new List<int>();
        if (lastBuffList != null) {
            buffList.AddRange(lastBuffList);
        }
        if (isAdd) {
            // Adds skip values already present and Remove drops the first match, so each type
            // appears at most once: [3,5] plus 5 stays [3,5], and removing 3 gives [5].
            if(!buffList.Contains(buffType))
                buffList.Add(buffType);
        }
        else {
            if (buffList.Contains(buffType))
                buffList.Remove(buffType);
        }
        Hashtable tb = new Hashtable();
        tb["buffList"] = buffList.ToArray();
        player.SetCustomProperties(tb);
    }

    public static int[] GetBuffList(this Player player) {
        object outObj;
        if (player.CustomProperties.TryGetValue("buffList", out outObj))
        {
            // The stored value is cast directly, so anything other than an int[] under "buffList"
            // throws InvalidCastException.
            int[] buffList = (int[])outObj;            
            return buffList;
        }
        return default(int[]);
    }

}
