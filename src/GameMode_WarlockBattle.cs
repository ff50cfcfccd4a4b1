/*
 * Runs the lava survival round. A start countdown is shared through a room property, then a
 * one-second game timer cycles through drop plans. In each plan string, character i marks
 * DropAreaList[i] as staying up ('1') or sinking ('0'). Every client runs DropLand, but only the
 * master client calls RpcLogic, which broadcasts the warning, raise and sink RPCs. The handlers
 * registered in AddNotify, such as ShowWarning and DropArea, apply those to the scene. PlayerDie
 * fills allDeathDataList with ranks counted down from the room size, and CalculateRank hands that
 * list to LaunchManager before leaving the room. Init must run first because it registers the
 * handlers, reads the room size and starts the countdown.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 岩浆战
/// </summary>
public class GameMode_WarlockBattle : GameModeBasic
{
    /// <summary>
    /// Each string is one layout, read by position: character i decides what happens to
    /// _warlockScene.DropAreaList[i], so each string must be at least as long as that list. Init
    /// swaps in a reordered copy for rank dead-fight rooms. Because the field is static, that
    /// replacement stays in place for every later instance.
    /// </summary>
    public static string[] planList = new string[]
    {
        "0000001110001110100111011000000111001110110011101001110000000",
        "0111000110000010001101101111111111111011011000100000110001110",
        "1000111001101101100011110000011100000111100011011011001110001",
        "0000001111001111100110011001100011001100110011111001111000000",
        "0001100101101010001011111011011100010111110010100000101100011",
        "0101011111101010101110011101000001011100111010101011111101010",
    };

    /// <summary>
    /// The default of 10 is overwritten in Init with the room's MaxPlayers. That value sizes the AI
    /// weapon table, seeds the alive counter and sets the first death rank.
    /// </summary>
    protected int _maxPlayer = 10;
    /// <summary>
    /// InitShow in this class replaces this with 60 * 1000. CountDownOver then multiplies whatever
    /// value it holds by 1000 to get the game timer's lifeTime.
    /// </summary>
    protected int ModeTime = (int)(1 * 60);
    public static  readonly int MinHeight = -8;
    public static readonly float NormalHeight = -6.05f;
    /// <summary>
    /// Length of one drop cycle in drop-clock seconds. With 14, RpcLogic sends warnings at tick 10,
    /// raises areas at 13 and sinks areas from 14 on.
    /// </summary>
    protected int _dropTime = 14;
    /// <summary>
    /// Index into planList used by GetNextSavePlan and GetRebornPlan. It defaults to 0.
    /// </summary>
    protected int _rdPlan;
    protected int[] _plans;
    /// <summary>
    /// GameStart points this at the planList array itself, so both names refer to the same strings.
    /// </summary>
    protected string[] _planStrs;
    /// <summary>
    /// Seconds since the last sink. DropLand adds one per game-timer tick, and a Down DropArea
    /// resets it to 0 on every client.
    /// </summary>
    protected int _dropClockTime;

    /// <summary>
    /// Plan used by the next warning, raise and sink. The master sets it to 0 in GameStart, sends
    /// it with each RPC and advances it after each sink, wrapping to 0.
    /// </summary>
    protected int _planIndex;
    protected int _localIndex;
    protected WarLockScene _warlockScene;
    protected TimerSystem.Timer _countDownTimer;

    /// <summary>
    /// The master decrements this and writes it to the room property. Other clients copy the room
    /// value on each tick, so every client displays the master's count.
    /// </summary>
    private int CountDownSecond = 0;

    /// <summary>
    /// Player ids collected by GetDisconnectList, with duplicates ignored.
    /// </summary>
    private List<string> _disConnectList;
    private SyncState _syncState;
    /// <summary>
    /// Flags set while warnings and area changes are handled; Reset clears all four flags.
    /// </summary>
    public struct SyncState
    {
        public bool ShowUIWarning;
        public bool ShowAreaWarning;
        public bool AreaDown;
        public bool AreaUp;
        public void Reset()
        {
            ShowUIWarning = false;
            AreaDown = false;
            AreaUp = false;
            ShowAreaWarning = false;
        }
    }

    /// <summary>
    /// Maps player id to data in death order. Each entry's Rank is fixed when it is first added,
    /// and the last survivor is appended with Rank 1. CalculateRank and ForceOutRoom publish the
    /// values in the dictionary's enumeration order.
    /// </summary>
    public Dictionary<string, PlayerPrivateData> allDeathDataList = new Dictionary<string, PlayerPrivateData>();

    public int DropClockTime
    {
        get { return _dropClockTime; }
    }


    /// <summary>
    /// The order of steps matters here. AddNotify caches _warlockScene, which GameStart reads.
    /// _maxPlayer must hold the room size before CreateAIWponDt sizes its array from it. InitShow
    /// runs last so it can overwrite ModeTime and the alive text.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // Rank dead-fight rooms use the same six layouts in a different order, so a given room
        // plan index maps to a different layout.
        if (GameDataManager.RoomType == RoomType.LavaRankDeadFight)
        {
            planList = new string[]
{
                "1000111001101101100011110000011100000111100011011011001110001",
                "0001100101101010001011111011011100010111110010100000101100011",
                "0000001110001110100111011000000111001110110011101001110000000",
                "0000001111001111100110011001100011001100110011111001111000000",
                "0101011111101010101110011101000001011100111010101011111101010",
                "0111000110000010001101101111111111111011011000100000110001110",
};
        }

        _disConnectList = new List<string>();

        AddNotify();

        _maxPlayer = PhotonNetwork.CurrentRoom.MaxPlayers;
        _syncState = new SyncState();

        CreateAIWponDt();
        GameStart(null);
        if (MyGameManager.Instance.HandGuide != null)
        {
            MyGameManager.Instance.HandGuide.SetActive(true);
        }

        InitShow();
    }

    /// <summary>
    /// Binds mode messages to their handlers and caches the WarLockScene. Overrides that skip a
    /// registration also leave that message unhandled.
    /// </summary>
    protected virtual void AddNotify()
    {
        _notify.add((ushort)ModeMsg.CheckMaster, CheckPlanIndexByMaster);
        _notify.add<string>((ushort)ModeMsg.PlayerDie, PlayerDie);
        _notify.add<int, int>((ushort)ModeMsg.DropArea, DropArea);
        _notify.add<int, int>((ushort)ModeMsg.ShowWarning, ShowWarning);
        _notify.add((ushort)ModeMsg.CountDownOver, CountDownOver);

        _notify.add<string>((ushort)ModeMsg.GetDisConnectList, GetDisconnectList);

        _warlockScene = MyGameMgr_Extensions_Normal.instance.GetComponent<WarLockScene>();
    }


    /// <summary>
    /// The alive counter starts at the full room size.
    /// </summary>
    protected virtual void InitShow()
    {
        ModeTime = (int)(1 * 60) * 1000;

        MyGameMgr_Extensions.GetAliveCountText(MyGameManager.Instance).text = _maxPlayer.ToString();
    }

    /// <summary>
    /// Makes one weapon slot for each player other than the local one. For example, with _maxPlayer
    /// 10 there are 9 slots. Slots 1 to 7 draw from Random.Range(0, itemId + 2), which excludes the
    /// upper bound, as long as itemId + 2 fits within the weapon list. The last two slots, and all
    /// slots when that check fails, draw from the whole weapon list.
    /// </summary>
    protected void CreateAIWponDt()
    {
        AiWponIndexArr = new int[_maxPlayer- 1];
        var reward = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(GameDataManager.PlayerRank);
        for (int i = 1;i <= _maxPlayer - 1; i++)
        {
            if (i <= _maxPlayer - 1 - 2 && reward.itemId + 2 <= BaseRefDataSingleton<RefWeaponList>.Instance.refList.Count)
            {
                AiWponIndexArr[i - 1] = Random.Range(0, reward.itemId + 2);
            }
            else
            {
                AiWponIndexArr[i - 1] = Random.Range(0, BaseRefDataSingleton<RefWeaponList>.Instance.refList.Count);
            }
        }
    }

    /// <summary>
    /// Each call reads the next slot and advances AIWponIndex, so it can only be called as many
    /// times as there are slots. The value returned is 2 in every case.
    /// </summary>
    public virtual int GetAiWpon()
    {
        int wponId = AiWponIndexArr[AIWponIndex++];
        return 2;
    }

    /// <summary>
    /// Resets the shared game time and hides every area's warning and red ground. It then loads the
    /// countdown from the room, selects the plan list and, while the mode state is still None,
    /// blocks UI input and recentres the move stick before starting the countdown timer.
    /// </summary>
    protected override void GameStart(object[] data)
    {
        LaunchManager.instance.GameTime = 0;

        for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
        {
            var thisArea = _warlockScene.DropAreaList[i];
            thisArea.FxGround.SetActive(false);
            thisArea.RedGround.SetActive(false);
        }

        CountDownSecond = PhotonNetwork.CurrentRoom.GetStartCountDown();
        MyGameManager.Instance.countDownText.gameObject.SetActive(true);
        MyGameManager.Instance.countDownText.text = CountDownSecond.ToString();
        MyGameManager.Instance.countDownText.GetComponent<EasyTween>().OpenObjectAnimation();

        // GetRoomLavaPlan must return an index within planList, or this line throws.
        var plans = planList[PhotonNetwork.CurrentRoom.GetRoomLavaPlan()];

        string[] strList = plans.Split(',');
        _planStrs = planList;


        if (PhotonNetwork.IsMasterClient)
        {
            _planIndex = 0;
        }

        // Turning off the GraphicRaycaster stops button input until CountDownOver turns it back
        // on.
        if (_modeState == ModeState.None && PlayerButtonEventReg.instance != null)
        {
            var back = PlayerButtonEventReg.instance.GetComponent<GraphicRaycaster>();
            back.enabled = false;

            PlayerButtonEventReg.instance.playerMoveJS.ResetMoveStick();
        }

        StartCountDown();
    }

    private void GetDisconnectList(string id)
    {
        if (!_disConnectList.Contains(id))
        {
            _disConnectList.Add(id);
        }
    }

    void KillDisConnect()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            for (int i = _disConnectList.Count, k = 0; k < i; k++)
            {
                string pid = _disConnectList[k];
                var ppd = RoomDataManager.instance.GetPlayerDataByPlayerId(pid);
                if (ppd == null)
                {
                    continue;
                }
                if (!ppd.BaseCtrl.HasDead)
                {
                }
            }
        }
    }

    /// <summary>
    /// If the countdown has already reached zero, input is re-enabled straight away. The lifeTime
    /// of (CountDownSecond + 100) seconds, for example 105000 ms for a count of 5, outlasts the
    /// count; CountDownOver removes the timer explicitly.
    /// </summary>
    private void StartCountDown()
    {
        if (CountDownSecond <= 0 && PlayerButtonEventReg.instance != null)
            PlayerButtonEventReg.instance.GetComponent<GraphicRaycaster>().enabled = true;

        _countDownTimer = new TimerSystem.Timer();
        _countDownTimer.lifeTime = (CountDownSecond + 100) * 1000;
        _countDownTimer.interval = 1000;
        _countDownTimer.intervalCallback = ShowCounDownTxt;

        TimerSystem.Inst.AddTimer(_countDownTimer);
    }

    /// <summary>
    /// Runs once a second during the countdown. It keeps input blocked while the state is None and
    /// brings the local count in line with the room. The number is only shown and animated from 5
    /// down. For example, a master starting at 10 publishes 9, 8 and so on, and at 0 sends
    /// RPC_CountDownOver.
    /// </summary>
    private void ShowCounDownTxt(int delta)
    {
        if (_modeState == ModeState.None && PlayerButtonEventReg.instance != null)
        {
            var back = PlayerButtonEventReg.instance.GetComponent<GraphicRaycaster>();
            back.enabled = false;

            PlayerButtonEventReg.instance.playerMoveJS.ResetMoveStick();
        }

        if (PhotonNetwork.IsMasterClient)
        {
            PhotonNetwork.CurrentRoom.SetStartCountDown(--CountDownSecond);
        }
        else
        {
            CountDownSecond = PhotonNetwork.CurrentRoom.GetStartCountDown();
        }


        if (!MyGameManager.Instance.countDownText.gameObject.activeSelf)
            MyGameManager.Instance.countDownText.gameObject.SetActive(true);

        if (CountDownSecond <= 5)
        {
            MyGameManager.Instance.countDownText.text = CountDownSecond.ToString();
            MyGameManager.Instance.countDownText.GetComponent<EasyTween>().OpenObjectAnimation();
        }

        // Only the master announces the end, once, while the countdown state (None) lasts.
        if (PhotonNetwork.IsMasterClient && CountDownSecond == 0 && _modeState == ModeState.None)
        {
            LaunchManager.instance.photonView.RPC("RPC_CountDownOver", RpcTarget.All);
        }
    }


    /// <summary>
    /// Ends the countdown: it re-enables input, stops the countdown timer, moves to Start and
    /// starts the game timer, which calls DropLand every 1000 ms. It shows "GO!" and hides the
    /// ready and countdown texts one second later.
    /// </summary>
    protected virtual void CountDownOver()
    {
        if (PlayerButtonEventReg.instance != null)
            PlayerButtonEventReg.instance.GetComponent<GraphicRaycaster>().enabled = true;

        TimerSystem.Inst.Remove(_countDownTimer);

        _modeState = ModeState.Start; NotifyModeState();

        _gameTime = new TimerSystem.Timer();
        _gameTime.lifeTime = ModeTime * 1000;
        _gameTime.interval = 1000;
        _gameTime.intervalCallback = DropLand;

        TimerSystem.Inst.AddTimer(_gameTime);

        MyGameManager.Instance.countDownText.text = "GO!";
        TimerSystem.Inst.AddTimer(1000, delegate ()
        {
            MyGameManager.Instance.ReadyTxt.gameObject.SetActive(false);
            MyGameManager.Instance.countDownText.gameObject.SetActive(false);
        });

    }

    /// <summary>
    /// A Down state only raises the UI warning flag. A Normal state shows the FxGround marker, at y
    /// = -0.4, on each area whose plan character is '1' but which is not currently Normal, meaning
    /// the areas about to rise. The plan string must cover every index in DropAreaList.
    /// </summary>
    private void ShowWarning(int lavaStateInt, int planIndex)
    {
        if (lavaStateInt == (int)LavaState.Down)
        {
            _syncState.ShowUIWarning = true;
        }
        else if ((int)LavaState.Normal == lavaStateInt)
        {
            _syncState.ShowAreaWarning = true;
            string str = _planStrs[planIndex];
            char[] c = str.ToCharArray();
            for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
            {
                if (c[i] == '1')
                {
                    var thisArea = _warlockScene.DropAreaList[i];
                    if (thisArea.State != LavaState.Normal)
                    {
                        GameObject ground = _warlockScene.DropAreaList[i].FxGround;
                        ground.SetActive(true);
                        var pos = ground.transform.position;
                        pos.y = -0.4f;
                        ground.transform.position = pos;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Runs on every client once per game-timer tick. Every third tick it shows a bubble near the
    /// local player. The displayed countdown is max(0, _dropTime - clock); for example, a clock of
    /// 10 gives 4. Only the master broadcasts that value and runs RpcLogic.
    /// </summary>
    protected void DropLand(int delta)
    {
        _dropClockTime++;

        if (_dropClockTime % 3 == 0)
        {
            _warlockScene.ShowBubbleNear(PlayerCtrl.LocalPlayerInstance.transform, 1);
        }

        int leftSec = Mathf.Max(0, _dropTime - _dropClockTime
           );

        MyGameMgr_Extensions.GetWarlockTimeText(MyGameManager.Instance).text = "塌陷:" + leftSec;

        if (PhotonNetwork.IsMasterClient)
        {
            LaunchManager.instance.photonView.RPC("RPC____UpdateTime", RpcTarget.All, leftSec);
            RpcLogic(); // 同步放到Master发一个，客户端集体使用RPCTarget.All去收
        }
    }

    /// <summary>
    /// 按照时间进度计算要执行的事
    /// </summary>
    private void RpcLogic()
    {
        // Both warnings go out on the same tick, one with the Down state and one with the Normal
        // state, both for the current plan.
        if (_dropClockTime == _dropTime - 4)
        {
            LaunchManager.instance.photonView.RPC("RPC_ShowWarning", RpcTarget.All, (int)LavaState.Down, _planIndex);
        }

        if (_dropClockTime == _dropTime - 4)
        {
            LaunchManager.instance.photonView.RPC("RPC_ShowWarning", RpcTarget.All, (int)LavaState.Normal, _planIndex);
        }

        // One tick before the sink, the master raises the current plan's '1' areas.
        if (_dropClockTime == _dropTime - 1)
        {
            MyGameManager.Instance.photonView.RPC("DropArea", RpcTarget.All, (int)LavaState.Normal, _planIndex);
        }

        // The sink RPC carries the plan index before the increment. The master also records that
        // index in the room before advancing. For example, with six plans, index 5 wraps to 0.
        if (_dropClockTime >= _dropTime)
        {
            MyGameManager.Instance.photonView.RPC("DropArea", RpcTarget.All, (int)LavaState.Down, _planIndex);

            PhotonNetwork.CurrentRoom.SetCurAreaIndex(_planIndex);

            _planIndex++;
            if (_planIndex >= _planStrs.Length)
            {
                _planIndex = 0;
            }
        }
    }

    /// <summary>
    /// Does nothing once the mode has ended. The first death of each id gets Rank = _maxPlayer
    /// minus the deaths already recorded, so with 10 players the first death is rank 10 and the
    /// second is rank 9. A repeated id keeps its rank. The master's alive text shows _maxPlayer
    /// minus deaths, while other clients show one fewer.
    /// </summary>
    protected virtual void PlayerDie(string playerId)
    {
        if (_modeState == ModeState.End)
            return;

        PlayerPrivateData data = RoomDataManager.instance.GetPlayerDataByPlayerId(playerId);
        if (data != null)
        {
            if (!allDeathDataList.ContainsKey(playerId))
            {
                data.Rank = _maxPlayer - allDeathDataList.Count;
                allDeathDataList.Add(playerId, data);
            }

            if (PhotonNetwork.IsMasterClient && _modeState != ModeState.End)
            {
                MyGameMgr_Extensions.GetAliveCountText(MyGameManager.Instance).text = (_maxPlayer - allDeathDataList.Count).ToString();
            }
            else
                MyGameMgr_Extensions.GetAliveCountText(MyGameManager.Instance).text = (_maxPlayer - allDeathDataList.Count - 1).ToString();

            // If the local player dies, sound stops, a death shot plays and the local round ends
            // at once with the rank already assigned.
            if (data.PlayerID == GameDataManager.PlayerID)
            {
                MgrMusic.Instance.SoundAllPause();
                MgrMusic.Instance.SoundPlayShot(5, 1F);
                GameOver();
                CalculateRank();
            }
            else if (_modeState == ModeState.Start && allDeathDataList.Count >= _maxPlayer - 1)
            {
                GameOver();
                var killerPpd = RoomDataManager.instance.GetPlayerDataByPlayerId(data.wasKilledby_ID);

                string topPlayerId = string.Empty;
                var allPlayer_Dic = RoomDataManager.instance.allPlayer_Dic;
                // The winner is the first id in allPlayer_Dic that has no death entry.
                foreach (var kv in allPlayer_Dic)
                {
                    if (!allDeathDataList.ContainsKey(kv.Key))
                    {
                        topPlayerId = kv.Key;
                        break;
                    }
                }

                if (topPlayerId == string.Empty)
                {
                    DebugGame.LogError("没有找到第一名是谁？");
                }
                else
                {
                    var topPpd = RoomDataManager.instance.GetPlayerDataByPlayerId(topPlayerId);
                    if (topPpd != null)
                    {
                        topPpd.Rank = 1;
                        if (allDeathDataList.ContainsKey(topPlayerId))
                        {
                            DebugGame.LogError("第一名怎么提前在死亡名单了:" + topPlayerId);
                        }
                        else
                        {
                            allDeathDataList.Add(topPlayerId, topPpd);
                        }

                    }
                    else
                    {
                        DebugGame.LogError("第一名找不到记录:" + topPlayerId);
                    }
                }
                CalculateRank();
            }
        }
    }

    private void CheckPlanIndexByMaster()
    {
    }

    /// <summary>
    /// 随机掉落区域
    /// </summary>
    /// <param name="cutSelf">上一个不再随机</param>
    /// <returns></returns>
    private int RandomAreaId(bool cutSelf)
    {
        // With cutSelf set, the plan index moves forward by one but never past the last plan, and
        // the new index is returned. For example, with six plans, 5 stays 5. Without cutSelf the
        // result is -1.
        if (cutSelf)
        {
            List<string> tempList = new List<string>(planList);
            tempList.RemoveAt(_planIndex);
            _planIndex = Mathf.Min(_planIndex + 1, planList.Length - 1);
            return _planIndex;
        }

        return -1;
    }


    /// <summary>
    /// The two state blocks are independent ifs; each one reads the same plan string.
    /// </summary>
    private void DropArea(int lavaStateInt, int index)
    {
        string str = _planStrs[index];
        char[] c = str.ToCharArray();

        // Sinks each area marked '0' that is not already Down, then resets the drop clock on every
        // client so the next cycle starts from 0.
        if (lavaStateInt == (int)LavaState.Down)
        {
            _syncState.AreaDown = true;
            for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
            {
                var thisArea = _warlockScene.DropAreaList[i];
                if (c[i] == '0' && thisArea.State != LavaState.Down) //0代表要掉落的地块
                {
                    thisArea.State = LavaState.Down;
                    thisArea.GetComponent<LavaCubeSystem>().FallWarnning((int)LavaState.Down);
                }
            }

            _dropClockTime = 0;
        }

        // Raises each area marked '1' that is not already Normal. The warning markers that
        // ShowWarning turned on are hidden on all areas one second later.
        if (lavaStateInt == (int)LavaState.Normal)
        {
            _syncState.AreaUp = true;
            TimerSystem.Inst.AddTimer(1000, delegate ()
            {
                for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
                {
                    var thisArea = _warlockScene.DropAreaList[i];
                    thisArea.FxGround.SetActive(false);
                }
            });
            for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
            {
                var thisArea = _warlockScene.DropAreaList[i];
                if (c[i] == '1' && thisArea.State != LavaState.Normal)
                {
                    thisArea.State = LavaState.Normal;
                    thisArea.GetComponent<LavaCubeSystem>().GoToNormal((int)LavaState.Up);
                }
            }
        }
    }

    /// <summary>
    /// Turns on the area's Fx object only when one is assigned.
    /// </summary>
    private void SyncFx(int index)
    {
        _warlockScene.AddBubble(index);
        if (_warlockScene.DropAreaList[index].Fx != null)
            _warlockScene.DropAreaList[index].Fx.SetActive(true);
    }

    /// <summary>
    /// Returns every area marked '1' in planList[_rdPlan], whatever its current state.
    /// </summary>
    public List<LavaGround> GetNextSavePlan()
    {
        string planStr = planList[_rdPlan];

        List<LavaGround> resultList = new List<LavaGround>();
        for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
        {
            LavaGround ground = _warlockScene.DropAreaList[i];

            if (planStr[i] == '1')
            {
                resultList.Add(ground);
            }
        }

        return resultList;
    }

    /// <summary>
    /// Same selection as GetNextSavePlan, but keeps only areas that are currently Normal, so the
    /// list can be empty.
    /// </summary>
    public List<LavaGround> GetRebornPlan()
    {
        string planStr = planList[_rdPlan];
        List<LavaGround> resultList = new List<LavaGround>();
        for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
        {
            LavaGround ground = _warlockScene.DropAreaList[i];
            if (planStr[i] == '1')
            {
                if (ground.State == LavaState.Normal)
                {
                    resultList.Add(ground);
                }
            }
        }

        return resultList;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

    }

    /// <summary>
    /// Only the first call changes anything: it sets End, notifies listeners and stops the game
    /// timer.
    /// </summary>
    public override void GameOver()
    {
        if (_modeState != ModeState.End)
        {
            _modeState = ModeState.End; NotifyModeState();
            TimerSystem.Inst.Remove(_gameTime);
        }
    }

    /// <summary>
    /// Chooses the finish text from the local player's rank: 101010 for rank 1 and 101011 for any
    /// other rank. After 100 ms it publishes the death list to LaunchManager and raises the
    /// game-over delegate. It then leaves the room 900 ms after that, about one second after the
    /// call.
    /// </summary>
    protected virtual void CalculateRank()
    {
        MyGameManager.Instance.FinishObj.SetActive(true);
        var ppd = RoomDataManager.instance.GetPlayerDataByPlayerId(PlayerCtrl.LocalPlayerInstance.ppData.PlayerID);
        if (ppd != null)
        {
            if (ppd.Rank == 1)
            {
                CommonFunction.SetText(MyGameManager.Instance.FinishTxt, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101010));
            }
            else
            {
                CommonFunction.SetText(MyGameManager.Instance.FinishTxt, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101011));
            }
        }

        TimerSystem.Inst.AddTimer(100, () =>
        {
            LaunchManager.instance.allPlayerDataList.Clear();
            foreach (string key in allDeathDataList.Keys)
            {
                LaunchManager.instance.allPlayerDataList.Add(allDeathDataList[key]);
            }

            LaunchManager.instance.SetGameOverDelegate();

            TimerSystem.Inst.AddTimer(900, MyGameManager.Instance.LeaveRoom);
        });
    }

    /// <summary>
    /// Passes one player's data to the result window for a refresh.
    /// </summary>
    private void CalculateRank2(PlayerPrivateData _data)
    {
        BaseWndSingleton<WndNewResult2, WndNewResultMono>.Instance.SetDataRefresh(_data);
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Keeps LaunchManager's game time in step once per second. On the master, AdjustGameTime runs
    /// when nowTime is 2, 32, 62 and so on.
    /// </summary>
    public override void GameCountDownEverySec(int nowTime)
    {
        base.GameCountDownEverySec(nowTime);
        LaunchManager.instance.GameTime++;
        if (nowTime % 30 == 2 && nowTime > 0)
        {
            if (PhotonNetwork.IsMasterClient)
            {
                MyGameManager.Instance.AdjustGameTime();
            }
        }
    }


    /// <summary>
    /// Publishes the death list. If the local player has not died, it gives them Rank = MaxPlayers
    /// minus deaths and appends them; for example, 10 players with 3 deaths gives rank 7. The
    /// game-over delegate runs here before the list is filled, the reverse of the order in
    /// CalculateRank.
    /// </summary>
    public void ForceOutRoom()
    {
        Debug.LogError("结算了啊！！~~~~~~~~~~~~~~~~" + System.DateTime.Now);
        LaunchManager.instance.SetGameOverDelegate();
        LaunchManager.instance.allPlayerDataList.Clear();
        foreach (string key in allDeathDataList.Keys)
        {
            LaunchManager.instance.allPlayerDataList.Add(allDeathDataList[key]);
        }

        if (!allDeathDataList.ContainsKey(PlayerCtrl.LocalPlayerInstance.OwnerID))
        {
            PlayerCtrl.LocalPlayerInstance.ppData.Rank = PhotonNetwork.CurrentRoom.MaxPlayers - allDeathDataList.Count;
            LaunchManager.instance.allPlayerDataList.Add(PlayerCtrl.LocalPlayerInstance.ppData);
        }
    }
}
