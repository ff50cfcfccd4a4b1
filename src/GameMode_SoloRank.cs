/*
 * Solo match mode. It runs master-client backups and time adjustment on the same ticks as the team
 * mode. It also shows a warning panel at tick 123 and spawns a boss at tick 120.
 */
using Photon.Pun;
using UnityEngine;

public class GameMode_SoloRank : GameModeBasic
{

    public override void Clear()
    {
        _notify.CleanUp();
    }

    public override void Init()
    {
        base.Init();

        _modeState = ModeState.Start;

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

        if (nowTime % 20 == 3 && nowTime > 30 && PhotonNetwork.IsMasterClient)
        {
            RoomDataManager.instance.BackupAllPlayerDataInRoom();//备份房间内所有玩家数据，用于容灾
        }

        if (nowTime == 123)
        {
            PlayerButtonEventReg.instance.SetWarningPanelText(2, 3);
            
        }

        // Only the master client spawns, and only while the room's boss count is below 1.
        // PhotonNetwork.Instantiate replicates the boss to the room.
        if (nowTime == (180-60))
        {
            if (PhotonNetwork.IsMasterClient)
            {
                if (RoomDataExtensions.GetRoomBossCreatedTimes(PhotonNetwork.CurrentRoom) < 1)
                {
                    PhotonNetwork.Instantiate("Boss", new Vector3(-3.8f, 1.017f, -2.49f), Quaternion.identity, 0);
                }

            }
        }

        if (nowTime % 30 == 2 && nowTime > 0 && PhotonNetwork.IsMasterClient)
        {
            MyGameManager.Instance.AdjustGameTime();
        }

        LaunchManager.instance.ShowTime();
    }
}
