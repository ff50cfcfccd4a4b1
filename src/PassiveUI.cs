/*
 * Drives the passive-skill choice and display for one player. CreateRandomSkill builds a pool with
 * GetRandomPassivePool, binds up to three random picks to the slot components and routes their
 * clicks to SelectPassiveSkill. SelectPassiveSkill hides the choice and applies the pick, plus a
 * combined passive when the owned count leaves 2 modulo 4. AddUIPassive draws owned passives into
 * rows of four in Grid, with _curPassiveInfo holding the row being filled across calls. Init must
 * run first, because the display and combine steps read _playerCtrl.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PassiveUI : MonoBehaviour
{
    #region 外部引用
    public GameObject Root; // 技能UI
    /// <summary>
    /// CreateRandomSkill indexes this list from 0 for each pick, so it needs at least three entries
    /// whenever the pool holds three or more passives.
    /// </summary>
    public List<SkillPassiveCompoent> _randomPassiveSkillList = new List<SkillPassiveCompoent>(); // 随机到的3个技能
    public GameObject Obj_MyPassiveSkillInfo; // 自己的技能
    public GameObject Btn_OpenPassiveSkillInfo; // 打开技能
    public GameObject Btn_ClosePassiveSkillInfo; // 关闭技能

    public Transform Grid; // 组合技能的
    public GameObject _randomPassiveObj; // 三个随机到的技能按钮
    public PassiveSkillInfoMono PassiveInfoPrefab;
    public GameObject EmptyPanel;
    public SkillPassiveCompoent CombinePassive;
    /// <summary>
    /// Set by Init and read by AddUIPassive, UpdateMyPassiveSkillList and the combine check in
    /// SelectPassiveSkill.
    /// </summary>
    private PlayerCtrl _playerCtrl;
    #endregion

    #region 初始化数值
    public void Init(PlayerCtrl playerCtrl)
    {
        _playerCtrl = playerCtrl;
    }

    public void InitPassiveSkill()
    {
        CommonFunction.SetObjActive(_randomPassiveObj, false);
    }
    #endregion

    #region 刷新UI显示
    /// <summary>
    /// 3、获取可随机的被动技能池
    /// </summary>
    /// <param name="_playerCtrl"></param>
    public List<PassiveData> GetRandomPassivePool(PlayerCtrl _playerCtrl)
    {
        // The allowed skill types come from the owned list; passives of any other type never enter
        // the pool.
        List<int> list = BaseRefDataSingleton<RefPassiveDataList>.Instance.GetRandomPassivesType(_playerCtrl.ppData.PassiveSkillList);
        int count = BaseRefDataSingleton<RefPassiveDataList>.Instance.SubList.Count;
        List<PassiveData> randomPool = new List<PassiveData>();
        // Counts copies of each owned id; for example, owned ["7","7","9"] records 7 twice and 9
        // once.
        Dictionary<string, int> exsitSkill = new Dictionary<string, int>();
        for (int i = 0, iLen = _playerCtrl.ppData.PassiveSkillList.Count; i < iLen; i++)
        {
            string key = _playerCtrl.ppData.PassiveSkillList[i];
            if (!exsitSkill.ContainsKey(key))
                exsitSkill.Add(key, 1);
            else
                exsitSkill[key]++;
        }
        for (int i = 0; i < count; i++)
        {
            PassiveData data = BaseRefDataSingleton<RefPassiveDataList>.Instance.SubList[i];
            if (list.Contains(data.SkillType))
            {
                // Ids are matched in string form, the form the owned list uses, so id 12 is looked
                // up as "12".
                if (!exsitSkill.ContainsKey(data.Id.ToString()) || exsitSkill[data.Id.ToString()] < 3) //若已经持有了同样技能3次，则不加入技能池
                {
                    randomPool.Add(data);
                }
            }
        }
        return randomPool;
    }

    /// <summary>
    /// 4、刷新右下角的三个技能显示
    /// </summary>
    /// <param name="_playerCtrl"></param>
    public void CreateRandomSkill(PlayerCtrl _playerCtrl)
    {
        //2、随机选择3条显示
        if (GameDataManager.GuideLevel < 2)
        {
            // During the guide (GuideLevel below 2) the panel root is forced visible through
            // PlayerButtonEventReg.instance.
            CommonFunction.SetObjActive(PlayerButtonEventReg.instance.PassivePanel.Root, true);
        }

        List<PassiveData> list = GetRandomPassivePool(_playerCtrl);
        if (list.Count > 0)
        {
            // Each pick is removed from the pool, so the picks are distinct; with a pool of two,
            // only slots 0 and 1 are rebound before the loop stops.
            for (int i = 0; i < 3 && list.Count > 0; i++)
            {
                // Random.Range with int arguments excludes the upper bound, so the index runs from
                // 0 to Count-1.
                PassiveData data = list[UnityEngine.Random.Range(0, list.Count)];
                list.Remove(data);
                SkillPassiveCompoent passive = _randomPassiveSkillList[i];
                passive.SetRefSkill(data, _playerCtrl);
                // onClick is assigned, not added to, so rebinding a slot replaces its previous
                // handler.
                EventTriggerListener.Get(passive.skillButton).onClick = this.SelectPassiveSkill;
            }
            CommonFunction.SetObjActive(_randomPassiveObj, true);
        }
        else
        {
            CommonFunction.SetObjActive(_randomPassiveObj, false);
        }
    }

    // 被动UI
    private PassiveSkillInfoMono _curPassiveInfo;

    // 选择一个被动技能
    private void SelectPassiveSkill(GameObject go)
    {
        if(GameDataManager.GuideLevel < 2)
        {
            // While in the guide, picking a passive reports guide step 5 through UpdateLocalGuide.
            MyGameManager.Instance.UpdateLocalGuide(5);
        }
        SkillPassiveCompoent passiveSkill = go.GetComponent<SkillPassiveCompoent>();
        CommonFunction.SetObjActive(_randomPassiveObj, false);
        int count = passiveSkill.PlayerCtrl.ppData.PassiveSkillList.Count;
        PassiveData data = null;
        // The check uses the count before this pick is applied: with 2 or 6 owned, the two most
        // recent ids (positions count-2 and count-1) are combined with the pick.
        if (_playerCtrl.ppData.PassiveSkillList.Count % 4 == 2) // 尝试进行组合
        {
            PassiveData _passive0 = BaseRefDataSingleton<RefPassiveDataList>.Instance.GetDataByID(_playerCtrl.ppData.PassiveSkillList[count - 2]);
            PassiveData _passive1 = BaseRefDataSingleton<RefPassiveDataList>.Instance.GetDataByID(_playerCtrl.ppData.PassiveSkillList[count - 1]);
            data = BaseRefDataSingleton<RefPassiveDataList>.Instance.Combine(_passive0, _passive1, passiveSkill.PassiveDt);
            CombinePassive.SetRefSkill(data, passiveSkill.PlayerCtrl);
            CommonFunction.SetObjActive(CombinePassive.gameObject, true);

            // The combined passive is shown only briefly; the timer hides it again after 1500.
            TimerSystem.Inst.AddTimer(1500, () =>
            {
                if (CombinePassive.gameObject != null)
                {
                    CommonFunction.SetObjActive(CombinePassive.gameObject, false);
                }
            });
        }

        // The pick is applied first and the combined passive, if any, second.
        passiveSkill.PlayerCtrl.SetPassiveSkill(passiveSkill.PassiveDt);
        if (data != null)
        {
            passiveSkill.PlayerCtrl.SetPassiveSkill(data);
        }
    }

    // 添加被动技能到UI显示
    public void AddUIPassive(PassiveData passive)
    {
        // The slot comes from the owned count at call time, so whether the new passive is already
        // in PassiveSkillList decides where it is drawn.
        AddUIPassive(passive, _playerCtrl.ppData.PassiveSkillList.Count);
    }

    private void AddUIPassive(PassiveData passive, int count)
    {
        // The slot comes from the count given modulo 4: the owned count, or while the list is
        // rebuilt the number shown so far. 1 opens a new row, 2 and 3 fill the middle
        // slots, and 0 fills the fourth slot. For example, count 5 starts the second row. Indices
        // 2, 3 and 0 rely on _curPassiveInfo from an earlier index-1 call.
        int index = count % 4;

        if (index == 1) // 第一个
        {
            _curPassiveInfo = Instantiate(PassiveInfoPrefab, Grid);
            _curPassiveInfo.gameObject.SetActive(true);
            CommonFunction.SetObjActive(_curPassiveInfo.gameObject, true);
            CommonFunction.SetObjActive(_curPassiveInfo.Passive_Icon1.gameObject, true);
            CommonFunction.SetObjActive(_curPassiveInfo.Name1.gameObject, true);

            CommonFunction.SetIcon(_curPassiveInfo.Passive_Icon1, passive.Icon_Id);
            CommonFunction.SetText(_curPassiveInfo.Name1, passive.Name);
        }
        else if (index == 2)
        {
            CommonFunction.SetObjActive(_curPassiveInfo.Passive_Icon2.gameObject, true);
            CommonFunction.SetObjActive(_curPassiveInfo.Name2.gameObject, true);
            CommonFunction.SetIcon(_curPassiveInfo.Passive_Icon2, passive.Icon_Id);
            CommonFunction.SetText(_curPassiveInfo.Name2, passive.Name);
        }
        else if (index == 3)
        {
            CommonFunction.SetObjActive(_curPassiveInfo.Passive_Icon3.gameObject, true);
            CommonFunction.SetObjActive(_curPassiveInfo.Name3.gameObject, true);
            CommonFunction.SetIcon(_curPassiveInfo.Passive_Icon3, passive.Icon_Id);
            CommonFunction.SetText(_curPassiveInfo.Name3, passive.Name);
        }
        else if (index == 0)
        {
            CommonFunction.SetObjActive(_curPassiveInfo.Passive_Icon4.gameObject, true);
            CommonFunction.SetObjActive(_curPassiveInfo.Name4.gameObject, true);
            CommonFunction.SetIcon(_curPassiveInfo.Passive_Icon4, passive.Icon_Id);
            CommonFunction.SetText(_curPassiveInfo.Name4, passive.Name);
            _curPassiveInfo.Txt_Des.gameObject.SetActive(true);
            _curPassiveInfo.Txt_Des.text = passive.Description;
        }
    }

    // 显示玩家技能栏
    public void UpdateMyPassiveSkillList()
    {
        int count = _playerCtrl.ppData.PassiveSkillList.Count;
        // Only ids that resolve to data advance shown, so an unknown id leaves no gap: ids A,
        // unknown, B fill slots 1 and 2 of the first row.
        int shown = 0;
        for (int i = 0; i < count; i++)
        {
            PassiveData data = BaseRefDataSingleton<RefPassiveDataList>.Instance.GetDataByID(_playerCtrl.ppData.PassiveSkillList[i]);
            if (data == null)
            {
                continue;
            }
            AddUIPassive(data, ++shown);
        }
    }
    #endregion
}
