/*
 * Serializable pairing of a HeroId with a HeroPrefab reference, defaulting to null.
 */
using System;
using UnityEngine;

[Serializable]
public class MyGamePlayer
{
    public int HeroId;

    public GameObject HeroPrefab = null;
}
