/*
 * Drives the shared layer of the main screen: OnInit subscribes handlers that forward currency
 * broadcasts to WndNewMain and rebuild a 3D hero preview, and OnData performs the full first
 * refresh. The preview is built in two asynchronous steps that must stay in order. UpdateHeroBak
 * replaces the hero model, and only in its load callback calls UpdateHeroArmsBak, which parents
 * the weapon under that model's arms anchor. The class also tweens the preview camera's yaw and
 * decides how the one-off battle buff is granted, either directly or after a rewarded video.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class WndNewCommon : BaseWndSingleton<WndNewCommon, WndNewCommonMono>
{
    /// <summary>
    /// Live hero preview. It is replaced on each hero load and read by the weapon callback as the
    /// weapon's parent.
    /// </summary>
    public GameObject model;
    private GameObject armsModel;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshCommonCurrency, UpdateCurrency);
        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshCommonCurrency2, UpdateCurrency2);
        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshCommonCurrency3, UpdateCurrency3);

        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshCommonHero, UpdateHero);
        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshCommonHeroArms, UpdateHeroArms);
        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshCommonHeroColor, UpdateHeroColor);
        // Hides WndNewMain's name input. DelayShowInput runs on this window's mono and shows it
        // again 0.3 s later.
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.mono.inputFieldPlayerName.gameObject.SetActive(false);
        mono.StartCoroutine(DelayShowInput());
    }
    public override void OnOpen()
    {
        base.OnOpen();
        
    }
    private IEnumerator DelayShowInput()
    {
        yield return new WaitForSeconds(0.3f);
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.mono.inputFieldPlayerName.gameObject.SetActive(true);
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public void OnData()
    {
        OnSelfAdaption();
        UpdateCurrency();
        UpdateHero();
        UpdateHeroColor();
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.OnShowAds(true);
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetPlayerName();
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetPlayerRankData();
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetCurrencyCT();
        MgrGameDataLogin.Instance.DelayShowReward();
    }

    /// <summary>
    /// Letterboxes tall canvases to a 2:1 height-to-width area. Example: a 1080 x 2400 canvas has
    /// ratio 2.22, so x becomes 2160 and offset is (2400 - 2160) / 2 = 120, which insets the window
    /// 120 units at the bottom and the top. Ratios of 2 or less leave the offsets as they are.
    /// </summary>
    void OnSelfAdaption()
    {
        RectTransform transform = MgrNewMain.instance.wndMono.gameObject.transform.parent.gameObject.GetComponent<RectTransform>();
        DebugGame.Log("Canvas:" + transform.sizeDelta.x + " , UI_Offline right: " + transform.sizeDelta.y, DebugColor.Blue);

        float x = transform.sizeDelta.x;
        float y = transform.sizeDelta.y;
        float ratio = y / x;
        if (ratio > 2) 
        {
            RectTransform _rectTBottom = MgrNewMain.instance.wndMono.gameObject.GetComponent<RectTransform>();
            DebugGame.Log("UI_Offline left:" + _rectTBottom.offsetMin.x + " , UI_Offline right: " + _rectTBottom.offsetMax.x);

            x *= 2;
            float offset = (y - x) / 2;
            _rectTBottom.offsetMin = new Vector2(0, offset);
            _rectTBottom.offsetMax = new Vector2(0, -offset);
            DebugGame.Log("UI_Offline new left:" + _rectTBottom.offsetMin.x + " , UI_Offline new right: " + _rectTBottom.offsetMax.x);
        }
    }
    private void UpdateCurrency(params object[] _temp)
    {
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetCurrencyCT();
    }
    private void UpdateCurrency2(params object[] _temp)
    {
        // Needs two or more values, each parsed with int.Parse on its text, so a non-integer
        // throws; shorter payloads do nothing. UpdateCurrency3 follows the same rule.
        if (_temp.Length > 1)
        {
            BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetCurrencyCT2(int.Parse(_temp[0].ToString()), int.Parse(_temp[1].ToString()));
        }
    }
    private void UpdateCurrency3(params object[] _temp)
    {
        if (_temp.Length > 1)
        {
            BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetCurrencyCT3(int.Parse(_temp[0].ToString()), int.Parse(_temp[1].ToString()));
        }
    }
    private void UpdateHero(params object[] _temp)
    {
        // Waits until both reference tables hold rows, since the weapon and placement lookups read
        // them.
        if (BaseRefDataSingleton<RefPositionList>.Instance.refList.Count > 0 && BaseRefDataSingleton<RefWeaponList>.Instance.refList.Count > 0)
        {
            UpdateHeroBak(GameDataManager.PlayerBattleHero, GameDataManager.PlayerBattleHeroArms);
        }
    }
    /// <summary>
    /// Destroys the current hero and requests Hero_&lt;id&gt; from MgrModel. `model` is set only
    /// when the callback runs, and _heroId must parse as an int.
    /// </summary>
    public void UpdateHeroBak(string _heroId , string _armsId)
    {
        Object.Destroy(model);
        BaseMgrSingleton<MgrModel>.Instance.GetModelObj("Hero_" + _heroId, delegate (UiModelItem item)
        {
            model = Object.Instantiate(item.obj);
            ModelMono _modelMono = model.GetComponent<ModelMono>();
            _modelMono.enabled = true;
            _modelMono.heroId = int.Parse(_heroId);
            // SetParent keeps the world transform by default, so the local position and scale are
            // reset afterwards to put the model at the anchor's origin at unit size.
            model.transform.SetParent(mono.objHeroParanct.transform);
            Vector3 _pos = model.transform.localPosition;
            _pos.z = 0;
            _pos.x = 0;
            _pos.y = 0;
            model.transform.localPosition = _pos;

            Vector3 _scale = model.transform.localScale;
            _scale.x = 1;
            _scale.y = 1;
            _scale.z = 1;
            model.transform.localScale = _scale;
            UpdateHeroArmsBak(_armsId);
        });
    }
    private void UpdateHeroArms(params object[] _temp)
    {
        UpdateHeroArmsBak(GameDataManager.PlayerBattleHeroArms);
    }
    public void UpdateHeroArmsBak(string _armsId)
    {
        // An id with no WeaponData keeps the current weapon in place.
        WeaponData _dataInfo = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(int.Parse(_armsId));
        if (_dataInfo != null)
        {
            Object.Destroy(armsModel);
            BaseMgrSingleton<MgrModel>.Instance.GetArmsModelObj(_dataInfo.ModelName, delegate (UiModelItem item)
            {
                armsModel = Object.Instantiate(item.obj);
                // Reads `model` when the load completes, so a hero with a ModelMono must exist by
                // then.
                armsModel.transform.SetParent(model.GetComponent<ModelMono>().armsModel.transform);
                // Looked up by hero id and the weapon's PositionId. Without a row, the weapon sits
                // at the origin with unit scale and no rotation.
                RefPosition refPosition = BaseRefDataSingleton<RefPositionList>.Instance.GetRefPositionByHeroIdAndWeaponId(model.GetComponent<ModelMono>().heroId, _dataInfo.PositionId);
                if (refPosition != null)
                {
                    Vector3 _pos = armsModel.transform.localPosition;
                    _pos.x = refPosition.localX;
                    _pos.y = refPosition.localY;
                    _pos.z = refPosition.localZ;
                    armsModel.transform.localPosition = _pos;

                    Vector3 _scale = armsModel.transform.localScale;
                    _scale.x = 1;
                    _scale.y = 1;
                    _scale.z = 1;
                    armsModel.transform.localScale = _scale;

                    Vector3 _rotate = new Vector3(refPosition.rotaX, refPosition.rotaY, refPosition.rotaZ);
                    Quaternion _rotation = Quaternion.Euler(_rotate);
                    armsModel.transform.localRotation = _rotation;
                }
                else
                {
                    Vector3 _pos = armsModel.transform.localPosition;
                    _pos.x = 0;
                    _pos.y = 0;
                    _pos.z = 0;
                    armsModel.transform.localPosition = _pos;

                    Vector3 _scale = armsModel.transform.localScale;
                    _scale.x = 1;
                    _scale.y = 1;
                    _scale.z = 1;
                    armsModel.transform.localScale = _scale;

                    Vector3 _rotate = new Vector3(0, 0, 0);
                    Quaternion _rotation = Quaternion.Euler(_rotate);
                    armsModel.transform.localRotation = _rotation;
                }
            });
        }
    }
    private void UpdateHeroColor(params object[] _temp)
    {
        
    }
    /// <summary>
    /// Tweens only the local Y angle from its current value to _retationY, using mono.tranpTime /
    /// 1000 as the DOTween duration and zeroing X and Z on every update. The angle is interpolated
    /// as a plain number, so going from 350 to 10 it sweeps back through 180 rather than wrapping.
    /// </summary>
    public void Update3DCameraRotation(float _retationY)
    {
        float _time = mono.tranpTime / 1000;
        float _eulerAngles = mono.obj3DCamera.transform.localRotation.eulerAngles.y;
        DOTween.To(()=> _eulerAngles, x => _eulerAngles = x, _retationY, _time).OnUpdate(() => {
            
            Vector3 _rotate = new Vector3(0, _eulerAngles, 0);
            Quaternion _rotation = Quaternion.Euler(_rotate);
            mono.obj3DCamera.transform.localRotation = _rotation;
        });
    }
    public void OnShowModel(bool b)
    {
        CommonFunction.SetObjActive(mono.objHeroParanct, b);
    }
    /// <summary>
    /// If the buff was already granted, nothing runs, not even _ac. If IsRemoveAds == 1, the flag
    /// is set and _ac runs at once. Otherwise the dialog's OK starts a rewarded video, and only the
    /// video's completion sets the flag and runs _ac.
    /// </summary>
    public void AddBattleBuff(System.Action _ac)
    {
        if (LaunchManager.instance.HadBattleBuffFormAds)
        {

        }
        else if (GameDataManager.IsRemoveAds == 1)
        {
            LaunchManager.instance.HadBattleBuffFormAds = true;
            if (_ac != null)
            {
                _ac();
            }
        }
        else
        {
            BaseWndSingleton<WndNewConfirmation2, WndNewConfirmationMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200108),
            () =>
            {
                AdsManager.instance.ShowRewardVideo(() =>
                {
                    BaseWndSingleton<WndNewConfirmation2, WndNewConfirmationMono>.Instance.OnClose();
                    // WndNewConfirmation2 calls its stored callback on every OK click, so the
                    // callback is cleared once the buff is granted.
                    BaseWndSingleton<WndNewConfirmation2, WndNewConfirmationMono>.Instance._clickOK = null;
                    LaunchManager.instance.HadBattleBuffFormAds = true;
                    if (_ac != null)
                    {
                        _ac();
                    }
                });
            });
        }
    }
}
