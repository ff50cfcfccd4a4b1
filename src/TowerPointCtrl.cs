/*
 * Drives the capture-flag tower UI: three per-team fill images, a center image, and the world
 * light columns owned by a CaptureFlagSystem. Init must hand over the CaptureFlagSystem before the
 * Start coroutine gets past its wait, because Start reads that system's lights and flagNum. Start
 * maps team IDs to images and lights. It then restores ownership and per-team points from the
 * Photon room properties, so a player who joins late sees the current state. After that, SetPoint
 * animates fill heights as points arrive and calls SetTeamCapture when a team reaches exactly 10
 * while nobody holds the flag; InCapture and the two root objects carry the shared state between
 * these calls.
 */
using DG.Tweening;
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 获取旗点队伍的UI控制器
/// </summary>
public class TowerPointCtrl : MonoBehaviour
{
    public Image Team_1_PointImage;
    public Image Team_2_PointImage;
    public Image Team_3_PointImage;
    public Image CenterTower_Image;

    public Transform nobodyRoot_Trans;
    public Transform hasbodyRoot_Trans;

    private CaptureFlagSystem myFlagSystem;

    [HideInInspector]
    public bool InitDown;

    /// <summary>
    /// Filled only in Start, so SetPoint and SetTeamCapture depend on it being built, which
    /// InitDown signals.
    /// </summary>
    private Dictionary<int, Image> TowerDic = new Dictionary<int, Image>(); //key--阵营ID
    /// <summary>
    /// Team ID to the last fill tween started for it. Once a key exists its tween is replaced
    /// rather than added, and a playing tween is killed first.
    /// </summary>
    private Dictionary<int, Tweener> allTowerTweener = new Dictionary<int, Tweener>();//动效

    /// <summary>
    /// Team ID to its colored light column from the flag system; the keys match TowerDic.
    /// </summary>
    private Dictionary<int, GameObject> towerLightPrefab_Dic = new Dictionary<int, GameObject>();//光柱预制体Dic

    [HideInInspector]
    public bool InCapture;

    [Beebyte.Obfuscator.SkipRenameAttribute]
    IEnumerator Start()
    {
        // SideID is needed for the mapping below, so this polls once per frame until the local
        // player exists.
        while (PlayerCtrl.LocalPlayerInstance == null)
        {
            yield return new WaitForEndOfFrame();
        }
        // The local player's own side always gets Team_1_PointImage and the green light, and the
        // other two sides take the red and purple slots. For example, on side 2, team 2 maps to
        // Team_1 and green, and team 1 maps to Team_2 and red. A SideID outside 1–3 leaves both
        // maps empty.
        switch (PlayerCtrl.LocalPlayerInstance.SideID)
        {
            case 1:
                TowerDic.Add(1, Team_1_PointImage);
                TowerDic.Add(2, Team_2_PointImage);
                TowerDic.Add(3, Team_3_PointImage);
                towerLightPrefab_Dic.Add(1, myFlagSystem.TowerLight_Green);
                towerLightPrefab_Dic.Add(2, myFlagSystem.TowerLight_Red);
                towerLightPrefab_Dic.Add(3, myFlagSystem.TowerLight_Purple);
                break;
            case 2:
                TowerDic.Add(1, Team_2_PointImage);
                TowerDic.Add(2, Team_1_PointImage);
                TowerDic.Add(3, Team_3_PointImage);
                towerLightPrefab_Dic.Add(1, myFlagSystem.TowerLight_Red);
                towerLightPrefab_Dic.Add(2, myFlagSystem.TowerLight_Green);
                towerLightPrefab_Dic.Add(3, myFlagSystem.TowerLight_Purple);
                break;
            case 3:
                TowerDic.Add(1, Team_3_PointImage);
                TowerDic.Add(2, Team_2_PointImage);
                TowerDic.Add(3, Team_1_PointImage);
                towerLightPrefab_Dic.Add(1, myFlagSystem.TowerLight_Purple);
                towerLightPrefab_Dic.Add(2, myFlagSystem.TowerLight_Red);
                towerLightPrefab_Dic.Add(3, myFlagSystem.TowerLight_Green);
                break;
        }
        // Both roots start hidden; the SetPoint calls below decide which one shows.
        nobodyRoot_Trans.gameObject.SetActive(false);
        hasbodyRoot_Trans.gameObject.SetActive(false);
        var onStart_NeedRetrunToNobody = true;
        // Room property map from flag number to owning team, where -1 or a missing key means
        // unowned.
        var belongDic = PhotonNetwork.CurrentRoom.GetCaptureFlagBelongTo_Dic();
        if (belongDic.ContainsKey(myFlagSystem.flagNum) && belongDic[myFlagSystem.flagNum] != -1)
        {
            SetTeamCapture(belongDic[myFlagSystem.flagNum]);
        }
        else
        {
            // Unowned: every colored light is switched off and the neutral white light is shown.
            foreach (var towerLight_Cache in towerLightPrefab_Dic.Keys)
            {
                CommonFunction.SetObjActive(towerLightPrefab_Dic[towerLight_Cache], false);
            }

            myFlagSystem.TowerLight_White.SetActive(true);
        }

        // A team with an entry for this flag has progress, so the unoccupied view must not be
        // forced. SetPoint with 0 and no reset changes nothing visible.
        var lateJoinDic = PhotonNetwork.CurrentRoom.GetCaptureFlagTime_Dic(1);
        if (lateJoinDic.ContainsKey(myFlagSystem.flagNum))
        {
            SetPoint(1, lateJoinDic[myFlagSystem.flagNum]);
            onStart_NeedRetrunToNobody = false;
        }
        else
        {
            SetPoint(1, 0);
        }
        var lateJoinDic2 = PhotonNetwork.CurrentRoom.GetCaptureFlagTime_Dic(2);
        if (lateJoinDic2.ContainsKey(myFlagSystem.flagNum))
        {
            SetPoint(2, lateJoinDic2[myFlagSystem.flagNum]);
            onStart_NeedRetrunToNobody = false;
        }
        else
        {
            SetPoint(2, 0);
        }
        var lateJoinDic3 = PhotonNetwork.CurrentRoom.GetCaptureFlagTime_Dic(3);
        if (lateJoinDic3.ContainsKey(myFlagSystem.flagNum))
        {
            SetPoint(3, lateJoinDic3[myFlagSystem.flagNum]);
            onStart_NeedRetrunToNobody = false;
        }
        else
        {
            SetPoint(3, 0);
        }
        // None of the three teams has recorded progress on this flag, so the view resets to
        // unoccupied; the team ID passed here is not read on the reset path.
        if (onStart_NeedRetrunToNobody)
        {
            SetPoint(1, 0, true);
        }

        // Set last so outside code can tell that the maps and the initial view are ready.
        InitDown = true;
    }

    void Update()
    {

    }
    /// <summary>
    /// Must run before Start reads myFlagSystem after its wait loop.
    /// </summary>
    public void Init(CaptureFlagSystem cfs)
    {
        myFlagSystem = cfs;
    }
    #region UI光柱变化

    /// <summary>
    /// 设置队伍点数
    /// </summary>
    /// <param name="teamID">队伍ID</param>
    /// <param name="point">点数0-10</param>
    /// <param name="returnToNobody">无人状态重置</param>
    public void SetPoint(int teamID, int point, bool returnToNobody = false)
    {
        // Points of zero or below do nothing unless returnToNobody is set.
        if (point <= 0)
        {
            if (returnToNobody)
            {
                // Full reset to the unoccupied state: capture is cleared and fill tweens are
                // stopped. Each fill drops to the base height 0.5, only the white light and the
                // nobody root stay visible, and the captured light is hidden.
                InCapture = false;
                for (int i = 1; i <= 3; i++)
                {
                    if (allTowerTweener.ContainsKey(i) && allTowerTweener[i].IsPlaying())
                    {
                        allTowerTweener[i].Kill();
                    }
                    TowerDic[i].fillAmount = GetFillAmount(0);
                }
                foreach (var towerLight_Cache in towerLightPrefab_Dic.Keys)
                {
                    CommonFunction.SetObjActive(towerLightPrefab_Dic[towerLight_Cache], false);
                }

                myFlagSystem.TowerLight_White.SetActive(true);

                if (!nobodyRoot_Trans.gameObject.activeSelf)
                {
                    nobodyRoot_Trans.gameObject.SetActive(true);
                }
            
                if (hasbodyRoot_Trans.gameObject.activeSelf)
                {
                    hasbodyRoot_Trans.gameObject.SetActive(false);
                }
                if (myFlagSystem.InCapturedLight.activeSelf)
                {
                    myFlagSystem.InCapturedLight.gameObject.SetActive(false);
                }
            }
        }

        else
        {
            // Leaving the unoccupied view also restores each team's own color, because
            // SetTeamCapture may have painted all three in one team's color.
            if (nobodyRoot_Trans.gameObject.activeSelf) //如果同步到任意不为0的点数则关闭无人占领UI
            {
                nobodyRoot_Trans.gameObject.SetActive(false);
                TowerDic[1].color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[1]);
                TowerDic[2].color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[2]);
                TowerDic[3].color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[3]);
                CenterTower_Image.color = Color.white;
            }
            if (!hasbodyRoot_Trans.gameObject.activeSelf)
            {
                hasbodyRoot_Trans.gameObject.SetActive(true);
            }
            if (TowerDic.ContainsKey(teamID))//获取队伍ID的UI
            {
                // While the flag is held, all three fills move to the same height, so it shows a
                // single level. Otherwise only teamID's fill moves; for example, point 5 tweens it
                // to 0.66 over 0.5 s.
                if (InCapture)
                {
                    if (allTowerTweener.ContainsKey(1))
                    {
                        if (allTowerTweener[1].IsPlaying())
                        {
                            allTowerTweener[1].Kill();
                        }

                        allTowerTweener[1] = DOTween.To(() => TowerDic[1].fillAmount, x => TowerDic[1].fillAmount = x, GetFillAmount(point), 0.5f);
                    }
                    else
                    {
                        allTowerTweener.Add(1, DOTween.To(() => TowerDic[1].fillAmount, x => TowerDic[1].fillAmount = x, GetFillAmount(point), 0.5f));
                    }
                    //2
                    if (allTowerTweener.ContainsKey(2))
                    {
                        if (allTowerTweener[2].IsPlaying())
                        {
                            allTowerTweener[2].Kill();
                        }

                        allTowerTweener[2] = DOTween.To(() => TowerDic[2].fillAmount, x => TowerDic[2].fillAmount = x, GetFillAmount(point), 0.5f);
                    }
                    else
                    {
                        allTowerTweener.Add(2, DOTween.To(() => TowerDic[2].fillAmount, x => TowerDic[2].fillAmount = x, GetFillAmount(point), 0.5f));
                    }
                    //3
                    if (allTowerTweener.ContainsKey(3))
                    {
                        if (allTowerTweener[3].IsPlaying())
                        {
                            allTowerTweener[3].Kill();
                        }

                        allTowerTweener[3] = DOTween.To(() => TowerDic[3].fillAmount, x => TowerDic[3].fillAmount = x, GetFillAmount(point), 0.5f);
                    }
                    else
                    {
                        allTowerTweener.Add(3, DOTween.To(() => TowerDic[3].fillAmount, x => TowerDic[3].fillAmount = x, GetFillAmount(point), 0.5f));
                    }
                }
                else
                {
                    // A playing tween is killed before it is replaced, so two tweens never write
                    // the same fillAmount.
                    if (allTowerTweener.ContainsKey(teamID))
                    {
                        if (allTowerTweener[teamID].IsPlaying())
                        {
                            allTowerTweener[teamID].Kill();
                        }

                        allTowerTweener[teamID] = DOTween.To(() => TowerDic[teamID].fillAmount, x => TowerDic[teamID].fillAmount = x, GetFillAmount(point), 0.5f);
                    }
                    else
                    {
                        allTowerTweener.Add(teamID, DOTween.To(() => TowerDic[teamID].fillAmount, x => TowerDic[teamID].fillAmount = x, GetFillAmount(point), 0.5f));
                    }
                }
            }
        }
        // Only exactly 10 points trigger a capture, and only if no team already holds the flag.
        // The capture effect spawns at the flag's position through the local player.
        if (!InCapture && point == 10)  //如果点数加满(在未被占领情况下)
        {
            SetTeamCapture(teamID);
            PlayerCtrl.LocalPlayerInstance.CreateOneHitEffect(myFlagSystem.transform.position, HitPoolType.CaptureTowerLight);
        }
    }

    //设置阵营为占领状态
    public void SetTeamCapture(int teamID)
    {
        // Playing fill tweens are stopped so they cannot pull the fills back down after they are
        // forced to full height.
        InCapture = true;
        foreach (var tweener_Cache in allTowerTweener.Values)
        {
            if (tweener_Cache.IsPlaying())
            {
                tweener_Cache.Kill();
            }
        }
        var teamColor_Cache = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[teamID]);

        // GetFillAmount(10) is 0.82, the top of the fill range.
        TowerDic[1].fillAmount = GetFillAmount(10);
        TowerDic[2].fillAmount = GetFillAmount(10);
        TowerDic[3].fillAmount = GetFillAmount(10);


        // All three fills and the center take the captor's color, read from the hex table in
        // LaunchManager.
        TowerDic[1].color = teamColor_Cache;
        TowerDic[2].color = teamColor_Cache;
        TowerDic[3].color = teamColor_Cache;
        CenterTower_Image.color = teamColor_Cache;

        if (myFlagSystem.TowerLight_White.activeSelf)
        {
            myFlagSystem.TowerLight_White.SetActive(false);
        }


        // Coroutines need an active GameObject. The captured light is therefore delayed by 0.7 s
        // only while this UI is active, and is switched on at once otherwise.
        if (!myFlagSystem.InCapturedLight.activeSelf)
        {
            if (gameObject.activeSelf)
            {
                StartCoroutine(DelayActive());
            }
            else
            {
                myFlagSystem.InCapturedLight.SetActive(true);
            }
        }
        //点亮队伍对应光柱，关闭其余光柱
        foreach (var towerLight_Cache in towerLightPrefab_Dic.Keys)
        {

            // Only the light whose key equals teamID stays on; an ID outside 1–3 turns every
            // colored light off.
            CommonFunction.SetObjActive(towerLightPrefab_Dic[towerLight_Cache], towerLight_Cache == teamID);
        }
    }
    //延迟激活整个光柱
    [Beebyte.Obfuscator.SkipRenameAttribute]
    IEnumerator DelayActive()
    {
        yield return new WaitForSeconds(0.7f);
        myFlagSystem.InCapturedLight.SetActive(true);
        yield break;
    }
    void OnDisable()
    {
        // Disabling stops a pending DelayActive. A captured flag whose light had not yet come on
        // gets it switched on here.
        if (InCapture && !myFlagSystem.InCapturedLight.activeSelf)
        {
            myFlagSystem.InCapturedLight.SetActive(true);
        }
    }
    /// <summary>
    /// 根据点数设置光柱高度
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public float GetFillAmount(int point)
    {
        // Maps points 0–10 onto 0.5–0.82 as 0.5 + point / 10 × 0.32; for example, 5 gives 0.66.
        // The 1f keeps the division in floating point, since integer 5 / 10 would be 0.
        float value = 0.5f;
        value += point * 1f / 10 * 0.32f;
        return value;
    }
    #endregion
}
