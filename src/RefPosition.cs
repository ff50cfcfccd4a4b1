/*
 * Serializable record holding an item id, two hero ids of different types and a weapon id, with
 * two sets of local position and rotation values, the second set prefixed with b.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RefPosition
{
    public int itemId;
    public int heroId;
    public string heroId2;
    public int weaponId;
    public float localX;
    public float localY;
    public float localZ;
    public float rotaX;
    public float rotaY;
    public float rotaZ;
    public float bLocalX;
    public float bLocalY;
    public float bLocalZ;
    public float bRotaX;
    public float bRotaY;
    public float bRotaZ;
}
