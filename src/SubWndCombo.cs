/*
 * Shows one kill-streak item: the killer and victim names are written, only the Obj_Times entry at
 * index time-2 is activated, and a registered delegate hides the item after 3.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SubWndCombo : BaseSubWndItem<WndComboItemMono>
{
    public override void Init(GameObject _baseWnd)
    {
        base.Init(_baseWnd);
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="KillerName"></param>
    /// <param name="KilledName"></param>
    /// <param name="time"></param>
    public void SetData(string KillerName, string KilledName, int time)
    {
        CommonFunction.SetText(mono.Txt_Killer, KillerName);
        CommonFunction.SetText(mono.Txt_Victim, KilledName);
        for (int i = 0; i < mono.Obj_Times.Count; i++)
        {
            // For example, time 2 activates entry 0, while time 1 or a time past the end of the
            // list leaves every entry inactive.
            CommonFunction.SetObjActive(mono.Obj_Times[i], time - 2 == i);
        }

        MgrTimeDelegate.Instance.OnReginCommonTimeDelegate(() => { this.Hide(); }, 3, false);
    }
}
