/*
 * Manages the normal mode's rank panel and exposes its scene references through a static instance.
 * Start applies the layout that matches the serialized rankPanelIsOpen flag, and the switch
 * button's click handler flips it. Both paths set RoomDataManager's row count, resize the button's
 * RectTransform and call RefreshShowData. Code reading instance depends on Awake having run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyGameMgr_Extensions_Normal : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, though a subclass may assign itself here instead.
    /// </summary>
    public static MyGameMgr_Extensions_Normal instance;

    public List<Transform> rebornPosTransList;

    public List<WndPlayerRankMono> rankItemList;

    public List<WndTeamRank> TeamRankList;

    public WndPlayerRankMono rankItemSelf;


    public bool rankPanelIsOpen;
    public GameObject rankPanelSwitchBtn;
    public GameObject rankPanelSwitchObj_UP;
    public GameObject rankPanelSwitchObj_DOWN;

    public Joystick Joystick;
    public PressIconLogic PressIconLogic;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // This default of 10 rows stays only when no switch button is assigned; otherwise a branch
        // below overwrites it.
        RoomDataManager.instance.RankShowCount = 10;
        if (rankPanelSwitchBtn != null)
        {
            CommonFunction.SetButtonClick(rankPanelSwitchBtn, PanelSwitch);
            // The expanded layout shows 12 rows at a button height of 565. The collapsed layout
            // below shows 5 rows at height 300.
            if (rankPanelIsOpen)
            {
                CommonFunction.SetObjActive(rankPanelSwitchObj_UP, true);
                CommonFunction.SetObjActive(rankPanelSwitchObj_DOWN, false);
                RoomDataManager.instance.RankShowCount = 12;
                rankPanelSwitchBtn.GetComponent<RectTransform>().sizeDelta=new Vector2(360f, 565f);
                RoomDataManager.instance.RefreshShowData();
            }
            else
            {
                CommonFunction.SetObjActive(rankPanelSwitchObj_UP, false);
                CommonFunction.SetObjActive(rankPanelSwitchObj_DOWN, true);
                RoomDataManager.instance.RankShowCount = 5;
                rankPanelSwitchBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(360f, 300f);
                RoomDataManager.instance.RefreshShowData();
            }
        }
    }

    /// <summary>
    /// Click handler registered in Start. It applies the layout opposite to the current flag and
    /// stores the new state last, so the flag matches the layout now on screen.
    /// </summary>
    void PanelSwitch(GameObject go)
    {
        if (rankPanelIsOpen)
        {
            CommonFunction.SetObjActive(rankPanelSwitchObj_UP, false);
            CommonFunction.SetObjActive(rankPanelSwitchObj_DOWN, true);
            RoomDataManager.instance.RankShowCount = 5;
            rankPanelSwitchBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(360f, 300f);
            RoomDataManager.instance.RefreshShowData();
            rankPanelIsOpen = false;
        }
        else
        {
            CommonFunction.SetObjActive(rankPanelSwitchObj_UP, true);
            CommonFunction.SetObjActive(rankPanelSwitchObj_DOWN, false);
            RoomDataManager.instance.RankShowCount = 12;
            rankPanelSwitchBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(360f, 565f);
            RoomDataManager.instance.RefreshShowData();
            rankPanelIsOpen = true;
        }
    }
}
