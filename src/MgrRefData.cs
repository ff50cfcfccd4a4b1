/*
 * Loads reference data tables. Init must run before StartLoad, since it builds the ordered list of
 * 27 table singletons that StartLoad walks. StartLoad is a coroutine that calls Init on each
 * non-null table and waits 0.05 s after each one, so a full load takes about 1.35 s. InitLogout
 * resets the same 27 tables directly, in a different order, without delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MgrRefData
{
    public static MgrRefData Instance = null;
    List<RefBase> loadingList;
    public MgrRefData()
    {

    }
    public void Init()
    {
        // Rebuilt on each call; the order of the Add calls is the load order.
        loadingList = new List<RefBase>();
        loadingList.Add(RefTaskList.Instance);
        loadingList.Add(RefRankList.Instance);
        loadingList.Add(RefMusicList.Instance);
        loadingList.Add(RefLanguageList.Instance);
        loadingList.Add(RefHeroList.Instance);
        loadingList.Add(RefPositionList.Instance);
        loadingList.Add(RefWeaponList.Instance);
        loadingList.Add(RefSkillList.Instance);
        loadingList.Add(RefShopList.Instance);
        loadingList.Add(RefGiftList.Instance);
        loadingList.Add(AIConfigList.Instance);
        loadingList.Add(AIDataList.Instance);
        loadingList.Add(RefMedalRankLevelList.Instance);
        loadingList.Add(RefLotteryList.Instance);
        loadingList.Add(RefRandomNameList.Instance);

        //符文相关
        loadingList.Add(RefRuneSkillDataList.Instance);
        loadingList.Add(RefElementRuneList.Instance);
        loadingList.Add(RefBuffRuneDataList.Instance);
        loadingList.Add(RefSpecialRuneDataList.Instance);
        loadingList.Add(RefFlyRuneDataList.Instance);
        loadingList.Add(RefFlyPerformanceRuneList.Instance);
        loadingList.Add(RefRuneFxDataList.Instance);
        loadingList.Add(RefPropertyRuneList.Instance);
        loadingList.Add(RefAreaRuneList.Instance);
        loadingList.Add(RefAreaPerformanceRuneList.Instance);
        loadingList.Add(RefPassiveDataList.Instance);
        loadingList.Add(RefRuneList.Instance);

    }

    // 手动 0.05s间隔加载
    public IEnumerator StartLoad()
    {
        // A null entry is skipped but still costs its 0.05 s wait.
        for (int i = 0; i < loadingList.Count; i++)
        {
            RefBase curRef = loadingList[i];
            if (curRef != null)
            {
                LoadTable(curRef);
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    // ref表数据重置
    public void InitLogout()
    {
        RefTaskList.Instance.InitLogout();
        RefHeroList.Instance.InitLogout();
        RefRankList.Instance.InitLogout();
        RefLanguageList.Instance.InitLogout();
        RefMusicList.Instance.InitLogout();
        RefSkillList.Instance.InitLogout();
        RefShopList.Instance.InitLogout();
        RefGiftList.Instance.InitLogout();
        AIConfigList.Instance.InitLogout();
        AIDataList.Instance.InitLogout();
        RefMedalRankLevelList.Instance.InitLogout();
        RefLotteryList.Instance.InitLogout();
        RefPositionList.Instance.InitLogout();
        RefRandomNameList.Instance.InitLogout();

        //符文相关
        RefRuneSkillDataList.Instance.InitLogout();
        RefSpecialRuneDataList.Instance.InitLogout();
        RefBuffRuneDataList.Instance.InitLogout();
        RefElementRuneList.Instance.InitLogout();
        RefFlyRuneDataList.Instance.InitLogout();
        RefFlyPerformanceRuneList.Instance.InitLogout();
        RefRuneFxDataList.Instance.InitLogout();
        RefPropertyRuneList.Instance.InitLogout();
        RefAreaRuneList.Instance.InitLogout();
        RefAreaPerformanceRuneList.Instance.InitLogout();
        RefPassiveDataList.Instance.InitLogout();
        RefRuneList.Instance.InitLogout();
        RefWeaponList.Instance.InitLogout();
    }
    // 初始化加载数据
    void LoadTable(RefBase _curRef)
    {
        // Loading a table is just its own Init call.
        _curRef.Init();
    }
}
