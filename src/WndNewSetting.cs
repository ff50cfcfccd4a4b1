/*
 * Drives a settings panel with two music switches and a three-way language choice. Each toggle
 * listener writes its choice as a string into GameDataManager. OnData then reads every stored
 * value back into the toggles and relabels the texts, so the panel mirrors the stored settings. A
 * language change also refreshes the main window's rank display and broadcasts a shop refresh.
 */
using UnityEngine;
using DG.Tweening;

public class WndNewSetting : BaseWndSingleton<WndNewSetting, WndNewSettingMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.objClose, delegate(GameObject obj)
        {
            OnClose();
        });

        CommonFunction.SetButtonClick(mono.objCloseBg, delegate(GameObject obj)
        {
            OnClose();
        });

        // "1" and "0" are the stored forms. ResetIsOn is called after the value is written, and
        // only then is background music paused or restarted with BGMPlay(0, 1.0f).
        mono.objToggleMusic.onValueChanged.AddListener(delegate(bool isOn)
        {
            if (isOn)
            {
                MgrMusic.Instance.SoundPlayShot(3, 1.0f);
                GameDataManager.SystemMusic = "1";
            }
            else
            {
                GameDataManager.SystemMusic = "0";
            }

            MgrMusic.Instance.ResetIsOn();

            if (!isOn)
            {
                MgrMusic.Instance.BGMPause();
            }
            else
            {
                MgrMusic.Instance.BGMPlay(0, 1.0f);
            }

            // OnData re-syncs the toggles. Assigning isOn the value it already holds does not
            // raise onValueChanged again, so this does not loop back into the listener.
            OnData();
        });
        mono.objToggleMusicBg.onValueChanged.AddListener(delegate(bool isOn)
        {

            if (isOn)
            {
                MgrMusic.Instance.SoundPlayShot(3, 1.0f);
                GameDataManager.SystemMusicBg = "1";
            }
            else
            {
                GameDataManager.SystemMusicBg = "0";
            }

            MgrMusic.Instance.ResetIsOn();
            OnData();
        });

        // The three language toggles are kept mutually exclusive by hand; switching the other two
        // off fires their listeners with false, and they do nothing. Reselecting the current
        // language returns before the sound and the refresh.
        mono.objToggleChinese.onValueChanged.AddListener(delegate(bool isOn)
        {
            if (isOn)
            {
                mono.objToggleChinese.isOn = true;
                mono.objToggleEnglish.isOn = false;
                mono.objToggleChinese2.isOn = false;
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    return;
                }
                else
                {
                    MgrMusic.Instance.SoundPlayShot(3, 1.0f);
                    GameDataManager.SystemLanguage = "Chinese";
                    OnRefreshLanguage();
                }
            }
        });

        mono.objToggleEnglish.onValueChanged.AddListener(delegate(bool isOn)
        {
            if (isOn)
            {
                mono.objToggleEnglish.isOn = true;
                mono.objToggleChinese.isOn = false;
                mono.objToggleChinese2.isOn = false;
                if (GameDataManager.SystemLanguage == "English")
                {
                    return;
                }
                else
                {
                    MgrMusic.Instance.SoundPlayShot(3, 1.0f);
                    GameDataManager.SystemLanguage = "English";
                    OnRefreshLanguage();
                }
            }
        });

        mono.objToggleChinese2.onValueChanged.AddListener(delegate(bool isOn)
        {
            if (isOn)
            {
                mono.objToggleChinese2.isOn = true;
                mono.objToggleChinese.isOn = false;
                mono.objToggleEnglish.isOn = false;
                if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    return;
                }
                else
                {
                    MgrMusic.Instance.SoundPlayShot(3, 1.0f);
                    GameDataManager.SystemLanguage = "Chinese2";
                    OnRefreshLanguage();
                }
            }
        });
    }

    //选择新语言后刷新主界面 和商店界面文字信息
    private void OnRefreshLanguage()
    {
        // This panel is relabelled first; then the main window's rank data and, through the
        // broadcast, the shop texts are redrawn in the new language.
        OnData();
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetPlayerRankData();
        MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshShopData);
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // Opening always re-reads the stored settings, so values changed elsewhere appear here.
        OnData();
    }

    public override void OnClose()
    {
        MgrMusic.Instance.SoundPlayShot(3, 1.0f);

        base.OnClose();
    }

    //刷新界面数据显示
    private void OnData()
    {
        mono.objToggleMusic.isOn = GameDataManager.SystemMusic == "1" ? true : false;
        mono.objToggleMusicBg.isOn = GameDataManager.SystemMusicBg == "1" ? true : false;
        mono.objToggleChinese.isOn = GameDataManager.SystemLanguage == "Chinese" ? true : false;
        mono.objToggleEnglish.isOn = GameDataManager.SystemLanguage == "English" ? true : false;
        mono.objToggleChinese2.isOn = GameDataManager.SystemLanguage == "Chinese2" ? true : false;

        CommonFunction.SetText(mono.txtMusic_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100301));
        CommonFunction.SetText(mono.txtMusicBg_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100302));
        CommonFunction.SetText(mono.txtBuy_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100303));

        // objBuy is hidden on every refresh, whatever the settings.
        CommonFunction.SetObjActive(mono.objBuy, false);
    }
}
