/*
 * Runs the same six-segment prize wheel on the same WndNewLotteryMono layout, but as a way out of
 * the game. Return queues addCurrency as a currency reward, sets the game-over delegate and leaves
 * the room after a delay. Opening and closing toggle the window's GameObject directly instead of
 * using the base class. The row is picked as in WndNewLottery except for a smaller nudge, and each
 * reward is shown by counting the '+n' label up in place.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class WndNewLottery2 : BaseWndSingleton<WndNewLottery2, WndNewLotteryMono>
{
    Transform mRoolPanel;
    bool isPause = true;
    /// <summary>
    /// The first Return click sets this and OnOpen clears it, so repeated clicks during the leave
    /// delay queue the reward and schedule LeaveRoom only once.
    /// </summary>
    bool _isReturn;
    int cyclesNum = 10;//旋转的圈数
    float duration = 5;//旋转的时间

    /// <summary>
    /// This is the total queued on Return. OnSetData sets it, and each spin's reward adds to it or
    /// multiplies it.
    /// </summary>
    int addCurrency = 2;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.btnPlay, OnClickPlay);
        CommonFunction.SetButtonClick(mono.btnPlayOnce, OnClickPlayOnce);

        CommonFunction.SetButtonClick(mono.btnReturn, (obj) =>
        {
            MgrMusic.Instance.SoundPlayShot(3);

            if(_isReturn)
            {
                return;
            }

            // The click sound plays even for ignored clicks. _notLeaveRoom is cleared and the
            // reward enqueued before the delayed LeaveRoom, so both are in place when the room is
            // left.
            MyGameManager.Instance._notLeaveRoom = false;

            _isReturn = true;
            RewardNewInfo _info = new RewardNewInfo();
            _info.RewardType = "Currency";
            _info.RewardItemId = "DT";
            _info.RewardItemCount = addCurrency;
            MgrGameDataLogin.Instance._rewardQueue.Enqueue(_info);

            LaunchManager.instance.SetGameOverDelegate();

            // LeaveRoom runs after a TimerSystem delay of 500. This window is not closed here.
            TimerSystem.Inst.AddTimer(500, MyGameManager.Instance.LeaveRoom);
        });

    }

    public override void OnOpen()
    {
        // Clearing the guard lets Return work again on each opening. The GameObject is activated
        // directly, matching OnClose, instead of going through base.OnOpen.
        _isReturn = false;
        CommonFunction.SetObjActive(mono.gameObject, true);
        CommonFunction.SetText(mono.txtPlay_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100701));
        CommonFunction.SetText(mono.txtReturn_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100702));
        CommonFunction.SetText(mono.txtPlayOnce_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100703));

        CommonFunction.SetText(mono.txtReward1_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward2_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward3_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward4_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward5_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward6_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));

        // The label rule is the same as in the first wheel: after splitting on '|', field 1 is the
        // type and field 2 the amount, and 'DT2' rows get an 'X' prefix.
        RefLottery _temp = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(1);
        if (_temp != null)
        {
            string[] _strArr = _temp.reward.Split('|');
            string _typeStr = _strArr[1];
            if (_typeStr == "DT2")
            {
                CommonFunction.SetText(mono.txtReward_1, "X" + _strArr[2]);
            }
            else
            {
                CommonFunction.SetText(mono.txtReward_1, _strArr[2]);
            }
        }

        RefLottery _temp2 = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(2);
        if (_temp2 != null)
        {
            string[] _strArr = _temp2.reward.Split('|');
            string _typeStr = _strArr[1];
            if (_typeStr == "DT2")
            {
                CommonFunction.SetText(mono.txtReward_2, "X" + _strArr[2]);
            }
            else
            {
                CommonFunction.SetText(mono.txtReward_2, _strArr[2]);
            }
        }

        RefLottery _temp3 = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(3);
        if (_temp3 != null)
        {
            string[] _strArr = _temp3.reward.Split('|');
            string _typeStr = _strArr[1];
            if (_typeStr == "DT2")
            {
                CommonFunction.SetText(mono.txtReward_3, "X" + _strArr[2]);
            }
            else
            {
                CommonFunction.SetText(mono.txtReward_3, _strArr[2]);
            }
        }

        RefLottery _temp4 = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(4);
        if (_temp4 != null)
        {
            string[] _strArr = _temp4.reward.Split('|');
            string _typeStr = _strArr[1];
            if (_typeStr == "DT2")
            {
                CommonFunction.SetText(mono.txtReward_4, "X" + _strArr[2]);
            }
            else
            {
                CommonFunction.SetText(mono.txtReward_4, _strArr[2]);
            }
        }

        RefLottery _temp5 = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(5);
        if (_temp5 != null)
        {
            string[] _strArr = _temp5.reward.Split('|');
            string _typeStr = _strArr[1];
            if (_typeStr == "DT2")
            {
                CommonFunction.SetText(mono.txtReward_5, "X" + _strArr[2]);
            }
            else
            {
                CommonFunction.SetText(mono.txtReward_5, _strArr[2]);
            }
        }

        RefLottery _temp6 = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(6);
        if (_temp6 != null)
        {
            string[] _strArr = _temp6.reward.Split('|');
            string _typeStr = _strArr[1];
            if (_typeStr == "DT2")
            {
                CommonFunction.SetText(mono.txtReward_6, "X" + _strArr[2]);
            }
            else
            {
                CommonFunction.SetText(mono.txtReward_6, _strArr[2]);
            }
        }

        // Of the three buttons only Play is shown on open, and the wheel goes back to zero.
        mRoolPanel = mono.objLottery.transform;
        CommonFunction.SetObjActive(mono.btnReturn, false);
        CommonFunction.SetObjActive(mono.btnPlayOnce, false);
        CommonFunction.SetObjActive(mono.btnPlay, true);

        Vector3 temp = new Vector3(0, 0, 0);
        Quaternion rotation = Quaternion.Euler(temp);
        mRoolPanel.localRotation = rotation;
    }

    /// <summary>
    /// OnOpen leaves addCurrency alone, so the amount set afterwards stays. For example, 4 is shown
    /// as '+4'.
    /// </summary>
    public void OnSetData(int _addCurrency)
    {
        OnOpen();
        addCurrency = _addCurrency;
        CommonFunction.SetText(mono.txtAddCurrency, "+" + addCurrency.ToString());
    }

    public override void OnClose()
    {
        // This only hides the GameObject. Unlike WndNewLottery, there is no close sound and no
        // base.OnClose.
        CommonFunction.SetObjActive(mono.gameObject, false);
    }

    /// <summary>
    /// 开始抽奖
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickPlay(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);
        if (isPause)
        {
            isPause = false;
            int offset = 0;
            // random is 1 to 359. Only remainders 0–4 within a 60° segment get +5 and become 5–9,
            // so 240 becomes 245. Remainders 55–59 are left unchanged.
            int random = UnityEngine.Random.Range(1, 360);
            int temp = random % 60;
            if (temp < 5)
            {
                random += 5;
            }
            // The ten turns drop out, and the row is (random/60 + 1) mod 6 with 0 read as 6.
            // Random 245 gives 3845/60 = 64 and 65 % 6 = 5. Random 359 gives 3959/60 = 65 and 66 %
            // 6 = 0, so row 6.
            offset = cyclesNum * 360 + random;
            int _LuckyIndex = 0;
            if (offset / 60 == 0)
            {
                _LuckyIndex = offset / 60;
            }
            else
            {
                _LuckyIndex = offset / 60 + 1;
            }
            _LuckyIndex = (_LuckyIndex % 6);
            if (_LuckyIndex == 0)
            {
                _LuckyIndex = 6;
            }
            offset = -offset;
            DebugGame.Log("本次旋转的度数： " + offset + "\r\n本次随机的结果： " + random, DebugColor.Cyan);

            // The target is the negated total less another 30°, half a segment. The row is already
            // fixed before the tween begins.
            offset = offset - 30;

            mRoolPanel.DORotate(new Vector3(0, 0, offset), duration, RotateMode.FastBeyond360).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                isPause = true;
                CommonFunction.SetObjActive(mono.btnPlay, false);

                CommonFunction.SetObjActive(mono.btnPlayOnce, true);
                CommonFunction.SetObjActive(mono.btnReturn, true);
                DebugGame.Log("获得奖励为：" + _LuckyIndex, DebugColor.Blue);
                OnGetRewards(_LuckyIndex);
            });
        }
    }

    /// <summary>
    /// 第二次
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickPlay2(GameObject obj)
    {
        if (isPause)
        {
            // The replay first zeroes the wheel so it spins from the same start as the first draw,
            // then repeats the same calculation.
            isPause = false;
            Vector3 temp = new Vector3(0, 0, 0);
            Quaternion rotation = Quaternion.Euler(temp);
            mRoolPanel.localRotation = rotation;
            int offset = 0;
            int random = UnityEngine.Random.Range(1, 360);
            int temp2 = random % 60;
            if (temp2 < 5)
            {
                random += 5;
            }
            offset = cyclesNum * 360 + random;
            int _LuckyIndex = 0;
            if (offset / 60 == 0)
            {
                _LuckyIndex = offset / 60;
            }
            else
            {
                _LuckyIndex = offset / 60 + 1;
            }
            _LuckyIndex = (_LuckyIndex % 6);
            if (_LuckyIndex == 0)
            {
                _LuckyIndex = 6;
            }
            offset = -offset;
            DebugGame.Log("本次旋转的度数： " + offset + "\r\n本次随机的结果： " + random, DebugColor.Cyan);

            offset = offset - 30;

            mRoolPanel.DORotate(new Vector3(0, 0, offset), duration, RotateMode.FastBeyond360).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                isPause = true;

                // Only Return comes back, so the replay is offered once per opening.
                CommonFunction.SetObjActive(mono.btnReturn, true);

                DebugGame.Log("获得奖励为：" + _LuckyIndex, DebugColor.Blue);
                OnGetRewards(_LuckyIndex);
            });
        }
    }

    /// <summary>
    /// 看广告再玩一次
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickPlayOnce(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);
        // The buttons are hidden and the replay is started only when the reward video callback
        // runs.
        AdsManager.instance.ShowRewardVideo(() =>
        {
            CommonFunction.SetObjActive(mono.btnPlayOnce, false);
            CommonFunction.SetObjActive(mono.btnReturn, false);
            OnClickPlay2(null);
        });
    }

    /// <summary>
    /// 获取奖励
    /// </summary>
    /// <param name="index"></param>
    private void OnGetRewards(int index)
    {
        // The chosen row is applied to addCurrency: 'DT2' multiplies and any other type adds, so 4
        // with DT2 and 2 gives 8. The reward string needs three '|' fields with a numeric third
        // field; otherwise the indexing or int.Parse throws.
        RefLottery refData = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(index);
        if (refData != null)
        {
            string[] _strArr = refData.reward.Split('|');
            string _typeStr = _strArr[1];
            int tempCurrency = addCurrency;
            if (_typeStr == "DT2")
            {
                addCurrency = addCurrency * int.Parse(_strArr[2]);
            }
            else
            {
                addCurrency = addCurrency + int.Parse(_strArr[2]);
            }
            MgrMusic.Instance.SoundPlayShot(101);

            // tempCurrency holds the old total. After a TimerSystem delay of 100, the label counts
            // linearly from it to addCurrency over 2 seconds. addCurrency is read when the timer
            // fires, not when the spin ends.
            TimerSystem.Inst.AddTimer(100, () =>
            {
                DOTween.To(() => tempCurrency, x => tempCurrency = x, addCurrency, 2).SetEase(Ease.Linear).OnUpdate(() =>
                {
                    CommonFunction.SetText(mono.txtAddCurrency, "+" + tempCurrency);
                });
            });
        }
    }
}
