/*
 * Default match mode that the specific modes extend. Init creates the event hub, binds event 401
 * to GameStart and hands the hub to a FightTaskManager. State changes go to every player
 * controller as event 411. Each countdown second raises the time-countdown skill trigger, applies
 * percentage regeneration to the local player and refreshes room display data.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameModeBasic : GameModeBase
{
    /// <summary>
    /// Set once the state has been sent after the local player finished initialising, so OnUpdate
    /// does not repeat it.
    /// </summary>
    protected bool HasInit;

    protected int[] AiWponIndexArr;

    protected int AIWponIndex;
    protected FightTaskManager _taskManger;
    public FightTaskManager TaskManager
    {
        get { return _taskManger; }
    }

    public override void Clear()
    {
        // Needs Init to have run first, since _notify is created there.
        _notify.CleanUp();
    }

    public override void GameOver()
    {
        _modeState = ModeState.End;
        NotifyModeState();
        TimerSystem.Inst.RemoveAll();
        //游戏模式的公共处理
    }

    protected virtual void NotifyModeState()
    { 
        //这里添加消息监听，通知玩家模式开始或者结束。
        List<PlayerPrivateData> list = RoomDataManager.instance.GetAllPlayerData();
        for (int i = 0, count = list.Count; i < count; i++)
        {
            PlayerPrivateData player = list[i];
            if (player != null && player.BaseCtrl != null)
            {
                player.BaseCtrl.Notify.broadcast<ModeState>(411, _modeState);
            }
        }
    }

    public override void Init()
    {
        _notify = new EventNotifyBase<ushort>();
        _notify.add<object[]>(401, GameStart);
        _taskManger = new FightTaskManager();
        _taskManger.Init(_notify);
    }

    public override void OnUpdate()
    {
        // State sent during Init can arrive before the local player is ready, so it is sent once
        // more here when InitDown becomes true.
        if (!HasInit && PlayerCtrl.LocalPlayerInstance != null && PlayerCtrl.LocalPlayerInstance.InitDown)
        {
            NotifyModeState();
            HasInit = true;
        }
    }

    protected override void GameStart(object[] data)
    {
    }

    public override void GameCountDownEverySec(int nowTime)
    {
        if (PlayerCtrl.LocalPlayerInstance != null)
        {
            // Raised as event 111 on the active mode's hub with the TimeCountDown condition,
            // targeting the local player itself.
            GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>
                (111, SkillTrigger.ConditionType.TimeCountDown,
                    new PassiveItemParam(new string[] { "1" }, new SkillTarget(new Vector3(0, 0, 0), new Vector3(0, 0, 0), "0", SkillTargetEnum.Self, false), "0", PlayerCtrl.LocalPlayerInstance.OwnerID));
        }

        if (HpUIRoot.Instance != null)
        {
            HpUIRoot.Instance.CheckAngelRotate();
        }
        // 增加计划回血功能
        if(PlayerCtrl.LocalPlayerInstance != null && PlayerCtrl.LocalPlayerInstance.ppData !=null)
        {
            if (PlayerCtrl.LocalPlayerInstance.ppData.player_5012_Rate > 0 && PlayerCtrl.LocalPlayerInstance.Health > 0)
            {
                // The heal is rounded up, so maxHealth 250 at rate 0.01 gives 2.5 and heals 3. A
                // player with Health 0 or less gets nothing.
                int healthAdd = Mathf.CeilToInt(PlayerCtrl.LocalPlayerInstance.maxHealth * PlayerCtrl.LocalPlayerInstance.ppData.player_5012_Rate);
                PlayerCtrl.LocalPlayerInstance.Base_AddBlood(healthAdd, true);
            }
        }

        if (RoomDataManager.instance != null)
        {
             RoomDataManager.instance.RefreshShowData();
        }
    }
}
