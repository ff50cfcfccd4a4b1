/*
 * Death screen for the local player. regDeathDelegate shows the killer's name, stores the reborn
 * and quit callbacks and picks buttons by room type. In rooms other than lava rooms it also starts
 * a countdown that ends by showing the reborn button. Each click handler runs its stored callback
 * only if one is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class DeathPanel : MonoBehaviour
{
    Action reborn_del, quitRoom_del, watchGame_del;

    public int _rebornTime;
    public Text _beSkillName;
    public Text _txtRebornTime;
    public GameObject btnReborn;
    public GameObject btnInvited;
    public GameObject btnLeaveRoom;
    public GameObject btnWatchGame;

    public void regDeathDelegate(Action rb, Action qr)
    {
        // If no player matches the killer id, an id shorter than 3 characters counts as an
        // environment kill. That kill only gets a fixed name in lava rooms and otherwise leaves
        // the text unchanged; longer ids get a fixed label.
        CharacterBaseCtrl killer = RoomDataManager.instance.GetGamePlayer(PlayerCtrl.LocalPlayerInstance.ppData.wasKilledby_ID);
        if (killer != null)
        {
            _beSkillName.text = killer.ppData.NickName;
        }
        else
        {
            if (PlayerCtrl.LocalPlayerInstance.ppData.wasKilledby_ID.Length < 3) //如果被天灾击杀
            {
                if(GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight)
                {
                    _beSkillName.text = "岩浆";
                }
            }
            else
            {
                _beSkillName.text = "中立怪物";
            }
        }

        reborn_del = rb;
        quitRoom_del = qr;
        CommonFunction.SetObjActive(btnReborn, false);
        CommonFunction.SetObjActive(btnInvited, false);
        CommonFunction.SetObjActive(btnLeaveRoom, false);

        // Lava rank rooms show only the leave button and start no countdown.
        if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight)
        {
            CommonFunction.SetObjActive(btnReborn, false);
            CommonFunction.SetObjActive(btnInvited, false);
            CommonFunction.SetObjActive(btnLeaveRoom, true);
        }
        else
        {
            // The invited button and starting count appear only when a reborn callback exists, but
            // the countdown runs either way.
            if (reborn_del != null)
            {
                CommonFunction.SetObjActive(btnReborn, false);
                CommonFunction.SetObjActive(btnLeaveRoom, false);
                CommonFunction.SetObjActive(btnInvited, true);
                CommonFunction.SetText(_txtRebornTime, _rebornTime.ToString());
            }
            StartCoroutine(RebornCountDown(_rebornTime));
        }
    }
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator RebornCountDown(int _time)
    {
        // With _rebornTime 3, the text shows 2, 1, 0 at one-second steps and then the reborn
        // button appears; a value of 0 or less shows it at once.
        while (_time > 0)
        {
            yield return new WaitForSeconds(1f);
            _time--;

            CommonFunction.SetText(_txtRebornTime, _time.ToString());
        }

        CommonFunction.SetObjActive(btnReborn, true);
        CommonFunction.SetObjActive(btnInvited, false);
    }

    public void ClickRebornButton()
    {
        if (reborn_del != null)
        {
            reborn_del();
        }
        // The panel hides itself after the reborn callback runs.
        gameObject.SetActive(false);
    }
    public void ClickQuitRoomButton()
    {
        if (quitRoom_del != null)
        {
            quitRoom_del();
        }
    }
    public void ClickWatchGameButton()
    {
        if (watchGame_del != null)
        {
            watchGame_del();
        }
    }
}
