/*
 * Shows the local player's crystal count: Init subscribes ShowCount to the player's crystal
 * updates, and OnUIDestroy unsubscribes the same delegate.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShowUI_CrystalKey : ShowUI
{
    public Text crystalCountText;


    public void ShowCount(int count)
    {
        crystalCountText.text = count.ToString();
    }

    public override void Init()
    {
        base.Init();
        PlayerCtrl.LocalPlayerInstance.RegisterCrystalUpdate(ShowCount);
    }
    public override void OnUIDestroy()
    {
        base.OnUIDestroy();
        PlayerCtrl.LocalPlayerInstance.UnRegisterCrystalUpdate(ShowCount);
    }
}
