/*
 * Exposes team-mode reborn positions and tower-count texts through a static instance assigned in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MyGameMgr_Extensions_Team : MonoBehaviour {

    public static MyGameMgr_Extensions_Team instance;
    public List<RebornPosition> teamRebornPositionList;
    public List<Text> towerCountTextList;



    void Awake()
    {
        instance = this;
    }


}
