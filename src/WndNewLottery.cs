/*
 * Runs a six-segment prize wheel window. Opening it fills the segment labels from lottery rows 1
 * to 6 and resets the wheel and buttons, and OnSetData then stores the starting currency amount. A
 * Play click draws a random angle and fixes the winning row from it before the wheel moves, and a
 * DOTween spin then shows the result. When the spin completes, OnGetRewards adds or multiplies
 * that row's amount into addCurrency. A single extra spin is offered after a rewarded video, and
 * it compounds on the first result. Return queues addCurrency as a currency reward and then calls
 * DelayShowReward.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class WndNewLottery : BaseWndSingleton<WndNewLottery, WndNewLotteryMono>
{
    Transform mRoolPanel;
    /// <summary>
    /// True while no spin is running. Each spin clears it when it starts and the tween's completion
    /// sets it back, so clicks during the five-second spin are ignored.
    /// </summary>
    bool isPause = true;
    int cyclesNum = 10;//旋转的圈数
    float duration = 5;//旋转的时间

    /// <summary>
    /// Running total: OnSetData sets it, each spin's reward changes it, and Return queues it. The
    /// default of 2 applies only if OnSetData was never called.
    /// </summary>
    int addCurrency = 2;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.btnPlay, OnClickPlay);
        CommonFunction.SetButtonClick(mono.btnPlayOnce, OnClickPlayOnce);

        // The window closes first. The reward is enqueued before DelayShowReward so that the queue
        // already holds the entry when it is shown. The result window is also closed and the
        // common window's model is shown again.
        CommonFunction.SetButtonClick(mono.btnReturn, (obj) =>
        {
            OnClose();
            RewardNewInfo _info = new RewardNewInfo();
            _info.RewardType = "Currency";
            _info.RewardItemId = "DT";
            _info.RewardItemCount = addCurrency;
            MgrGameDataLogin.Instance._rewardQueue.Enqueue(_info);

            WndNewResult.Instance.OnClose();
            WndNewCommon.Instance.OnShowModel(true);
            MgrGameDataLogin.Instance.DelayShowReward();
        });

    }

    public override void OnOpen()
    {
        base.OnOpen();
        CommonFunction.SetText(mono.txtPlay_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100701));
        CommonFunction.SetText(mono.txtReturn_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100702));
        CommonFunction.SetText(mono.txtPlayOnce_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100703));

        CommonFunction.SetText(mono.txtReward1_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward2_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward3_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward4_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward5_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtReward6_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100704));
        CommonFunction.SetText(mono.txtTips_1_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100705));
        CommonFunction.SetText(mono.txtTips_2_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100706));
        CommonFunction.SetText(mono.txtTipsNum, string.Empty);

        // This registration is repeated on every OnOpen call, including the one OnSetData makes.
        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshLotteryCurrency, UpdateCurrency);

        // Each row's reward string must have at least three '|'-separated fields: field 1 is the
        // type and field 2 the amount, and fewer fields throw. 'DT2' rows, the multipliers in
        // OnGetRewards, get an 'X' prefix, so DT2 with 3 shows 'X3'. A missing row leaves its
        // label unchanged.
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

        // Of the three buttons only Play is shown on open, and the wheel goes back to zero
        // rotation.
        mRoolPanel = mono.objLottery.transform;
        CommonFunction.SetObjActive(mono.btnReturn, false);
        CommonFunction.SetObjActive(mono.btnPlayOnce, false);
        CommonFunction.SetObjActive(mono.btnPlay, true);

        Vector3 temp = new Vector3(0, 0, 0);
        Quaternion rotation = Quaternion.Euler(temp);
        mRoolPanel.localRotation = rotation;
    }

    /// <summary>
    /// OnOpen runs first and does not touch addCurrency, so the amount stored afterwards stays. For
    /// example, 5 is shown as '+5'.
    /// </summary>
    public void OnSetData(int _addCurrency)
    {
        OnOpen();
        addCurrency = _addCurrency;
        CommonFunction.SetText(mono.txtAddCurrency, "+" + addCurrency.ToString());
    }

    public override void OnClose()
    {
        MgrMusic.Instance.SoundPlayShot(3);
        base.OnClose();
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
            // The int Range excludes its upper bound, so random is 1 to 359. Remainders 0–3 and
            // 57–59 within a 60° segment are pushed on by 10°, so the remainder always ends 4–56
            // and is never within 3° of a segment edge. For example, 58 becomes 68 and 359 becomes
            // 369.
            int random = UnityEngine.Random.Range(1, 360);
            int temp = random % 60;
            if (temp <= 3 || temp >= 57)
            {
                random += 10;
            }
            // 3600 is a multiple of 60 and 360, so the row depends only on random: (offset/60 + 1)
            // mod 6, with 0 read as 6. Random 130 gives 3730/60 = 62 and 63 % 6 = 3, so row 3.
            // Random 369 gives 3969/60 = 66 and 67 % 6 = 1.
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

            // The target is negative, opposite to positive z, and shifted by a further 30°, which
            // is half a segment. Random 130 ends at -3760. The prize is already fixed in
            // _LuckyIndex, and the tween only shows it.
            offset = offset - 30;

            mRoolPanel.DORotate(new Vector3(0, 0, offset), duration, RotateMode.FastBeyond360).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                // Play stays hidden from here on. The ad replay and Return appear, and the reward
                // is applied only after the animation.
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
        // The draw is the same as in OnClickPlay, but the wheel is first put back to zero so the
        // spin starts from the same position as the first one.
        if (isPause)
        {
            isPause = false;
            Vector3 temp = new Vector3(0, 0, 0);
            Quaternion rotation = Quaternion.Euler(temp);
            mRoolPanel.localRotation = rotation;
            int offset = 0;
            int random = UnityEngine.Random.Range(1, 360);
            int temp2 = random % 60;
            if (temp2 <= 3 || temp2 >= 57)
            {
                random += 10;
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

                // Only Return comes back, so one replay is offered per opening until OnOpen resets
                // the buttons.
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
        // The buttons are hidden and the replay is started only inside the video callback. If that
        // callback never runs, nothing changes.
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
        // The index 1–6 selects the same row whose label was shown, and i keeps the old total. A
        // total of 2 with a DT2 row of 3 gives 6 and 'X 3'. Another type with 5 gives 7 and '+ 5'.
        // On the replay, the change applies to the total already raised by the first spin.
        RefLottery refData = BaseRefDataSingleton<RefLotteryList>.Instance.GetRefLotteryById(index);
        if (refData != null)
        {
            string[] _strArr = refData.reward.Split('|');
            string _typeStr = _strArr[1];
            int i = addCurrency;
            string str = string.Empty;
            if (_typeStr == "DT2")
            {
                addCurrency = addCurrency * int.Parse(_strArr[2]);
                str = "X " + int.Parse(_strArr[2]).ToString();
            }
            else
            {
                addCurrency = addCurrency + int.Parse(_strArr[2]);
                str = "+ " + int.Parse(_strArr[2]).ToString();
            }

            // The hint shows four times the new total, for example 24 for a total of 6.
            CommonFunction.SetText(mono.txtTipsNum, (addCurrency * 4).ToString());

            WndNewReward2.Instance.OnData(i, addCurrency, str);
        }
    }

    /// <summary>
    /// This expects at least two arguments whose ToString parses as int; with fewer it does
    /// nothing. After a TimerSystem delay of 100, it plays the Return button's EasyTween and counts
    /// the '+n' label linearly from the first value to the second over 2 seconds.
    /// </summary>
    private void UpdateCurrency(params object[] _temp)
    {
        if (_temp.Length > 1)
        {
            TimerSystem.Inst.AddTimer(100, () =>
            {
                int temp = int.Parse(_temp[0].ToString());
                int temp2 = int.Parse(_temp[1].ToString());
                mono.btnReturn.GetComponent<EasyTween>().OpenObjectAnimation();
                DOTween.To(() => temp, x => temp = x, temp2, 2).SetEase(Ease.Linear).OnUpdate(() =>
                   {
                       CommonFunction.SetText(mono.txtAddCurrency, "+" + temp);
                   });
            });

        }
    }
}
