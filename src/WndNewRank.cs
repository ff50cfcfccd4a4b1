/*
 * Shows the leaderboard window. Each open sets the localized headers and POSTs to the leaderboard
 * server with the device id in a header, and a successful reply is read as a JSON array of
 * entries. Rows are pooled in itemList: existing rows are reused, missing ones are cloned from
 * objItem under objGrid, and extra rows are hidden. The entry whose DeviceUniqueId matches this
 * device also fills the separate self row.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class WndNewRank : BaseWndSingleton<WndNewRank, WndNewRankMono>
{
    // host:port of the leaderboard server (a setting of the start)
    public static string LeaderboardAddress = "203.0.113.10:9966";
    /// <summary>
    /// Row pool kept across opens; rows are added but never removed.
    /// </summary>
    List<WndNewRankItem> itemList;
    WndNewRankItem itemSelf;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);

        itemList = new List<WndNewRankItem>();

        itemSelf = new WndNewRankItem();
        itemSelf.Init(mono.objSelf.gameObject);

        CommonFunction.SetButtonClick(mono.btnClose, (obj) => 
        {
            OnClose();
        });

        CommonFunction.SetButtonClick(mono.btnCloseBg, (obj) =>
        {
            OnClose();
        });
    }

    public override void OnOpen()
    {
        base.OnOpen();

        OnData();
    }

    public override void OnClose()
    {
        MgrMusic.Instance.SoundPlayShot(3);

        base.OnClose();
    }

    private void OnData()
    {
        CommonFunction.SetText(mono.txtTitleName, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100404));
        CommonFunction.SetText(mono.txtRank_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100401));
        CommonFunction.SetText(mono.txtName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100402));
        CommonFunction.SetText(mono.txtSorce_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100403));

        // Before the first successful reply the pool is empty, so the self row stays hidden until
        // data arrives.
        if (itemList.Count == 0)
        {
            itemSelf.Hide();
        }

        OnGetPlayerLeaderboardData();
    }

    //获取玩家的排行榜数据
    private void OnGetPlayerLeaderboardData() 
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Content-Type"] = "application/json";
        headers["charset"] = "utf-8";
        headers.Add("DeviceUniqueId", MgrGameDataLogin.DeviceUniqueId);

        string url = "http://" + LeaderboardAddress + "/Offine/GetLeaderboard.ashx";
        // The coroutine runs on the mono component. The replies "error" and "errorDeviceUniqueId"
        // are skipped and leave the rows as they were.
        mono.StartCoroutine(CommonFunction.Post(url, null, headers, s =>
        {
            if (s != "error" && s != "errorDeviceUniqueId")
            {
                JsonValue json = JsonUtilityPlus.ToObject(s);
                JsonValue selfJson = null;
                // An empty array skips every update, so previously shown rows stay visible.
                if (json.GetLength() > 0)
                {
                    int count = json.GetLength();
                    int itemCount = itemList.Count;
                    for (int i = 0; i < count; i++)
                    { 
                        JsonValue item = json.Get(i);
                        if (item.Get("DeviceUniqueId").GetString() == MgrGameDataLogin.DeviceUniqueId)
                        {
                            selfJson = item;
                        }

                        // This branch handles an index beyond the pool. With 10 pooled rows and 12
                        // entries, rows 0-9 are reused and 2 new ones are created. With 7 entries,
                        // rows 7-9 are hidden by the loop below.
                        if (i > itemCount - 1)
                        {
                            GameObject obj = CommonFunction.GetItemWnd(mono.objGrid, mono.objItem.gameObject);
                            WndNewRankItem newItem = new WndNewRankItem();
                            newItem.Init(obj);
                            newItem.Show();
                            newItem.OnUpdateData(item);
                            itemList.Add(newItem);
                        }
                        else 
                        {
                            itemList[i].Show();
                            itemList[i].OnUpdateData(item);
                        }
                    }

                    // selfJson stays null when this device is not in the reply, and is passed to
                    // OnUpdateSelfData as it is.
                    itemSelf.Show();
                    itemSelf.OnUpdateSelfData(selfJson);
                    for (int i = count; i < itemCount; i++)
                    {
                        itemList[i].Hide();
                    }
                }
            }
        }));
    }
}
