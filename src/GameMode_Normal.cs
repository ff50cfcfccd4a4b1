/*
 * Team match mode built on the basic per-second work. Every three seconds it awards score for held
 * flags. On the master client it also backs up room player data and adjusts game time on fixed
 * ticks.
 */
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;

public class GameMode_Normal : GameModeBasic
{

    public override void Clear()
    {
        _notify.CleanUp();
    }

    public override void Init()
    {
        base.Init();

        // State is set before the broadcast so players receive Start.
        _modeState = ModeState.Start;

        //通知其他玩家模式开始（所有玩家数据初始化完毕）
        NotifyModeState();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    protected override void GameStart(object[] data)
    {
    }

    public override void GameCountDownEverySec(int nowTime)
    {
        base.GameCountDownEverySec(nowTime);
        if (LaunchManager.instance.teamFlagCountArray.Length >= 3)
        {
            // Runs at 3, 6, 9 and so on. Each PlayerCtrl on a side from 1 to the array length
            // gains ten points per flag its team holds, so a side holding 2 flags earns 20.
            if (nowTime % 3 == 0 && nowTime > 0)
            {
                List<PlayerPrivateData> _playerList = RoomDataManager.instance.GetAllPlayerData();
                for (int i = 0; i < _playerList.Count; i++)
                {
                    if (_playerList[i] != null && _playerList[i].BaseCtrl != null && _playerList[i].BaseCtrl is PlayerCtrl && _playerList[i].BaseCtrl.SideID >=1 && _playerList[i].BaseCtrl.SideID <= LaunchManager.instance.teamFlagCountArray.Length)
                    {
                        if (LaunchManager.instance.teamFlagCountArray[_playerList[i].BaseCtrl.SideID - 1] > 0)
                        {
                            (_playerList[i].BaseCtrl as PlayerCtrl).AddScore(LaunchManager.instance.teamFlagCountArray[_playerList[i].BaseCtrl.SideID - 1] * 10);
                        }
                    }
                }
            }
        }

        // Fires at 43, 63, 83 and every 20 ticks after; 3 and 23 are excluded by the bound of 30.
        if (nowTime % 20 == 3 && nowTime > 30 && PhotonNetwork.IsMasterClient)
        {
            RoomDataManager.instance.BackupAllPlayerDataInRoom();//备份房间内所有玩家数据，用于容灾
        }

        // Fires at 2, 32, 62 and so on.
        if (nowTime % 30 == 2 && nowTime > 0 && PhotonNetwork.IsMasterClient)
        {
            MyGameManager.Instance.AdjustGameTime();
        }

        LaunchManager.instance.ShowTime();
    }
}
