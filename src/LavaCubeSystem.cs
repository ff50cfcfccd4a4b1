/*
 * Moves one lava floor tile between two heights with DOTween. A warning shows the red overlay,
 * then after a timer delay the tile sinks to GameMode_WarlockBattle.MinHeight, and a separate call
 * raises it back to NormalHeight. In the LavaGuide room type, each step also advances the guide
 * panel text, and after the drop it sets the guide extension to step 3.
 */
using Photon.Pun;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 岩浆地块
/// </summary>
public class LavaCubeSystem : MonoBehaviour
{

    public bool Test;


    /// <summary>
    /// 地块下降警告
    /// </summary>
    /// <param name="seconds"></param>
    public void FallWarnning(int seconds)
    {
        // The warning and drop happen only while the tile object is active. The seconds value
        // becomes the tween duration, not the delay before it.
        if (gameObject.activeSelf)
        {
            GetComponent<LavaGround>().RedGround.SetActive(true);
            if (GameDataManager.RoomType == RoomType.LavaGuide)
            {
                // Guide rooms wait on a mode timer of 3000 and show guide text step 4 before
                // dropping. Other rooms use a plain timer of 2000.
                TimerSystem.Inst.AddModeTimer(3000, () =>
                {
                    BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.SetGuideTxtStep(4);
                    StartDrop(seconds);
                });
                
            }
            else
            {
                TimerSystem.Inst.AddTimer(2000, () =>
                {
                    StartDrop(seconds);
                });
            }
        }
    }

    public void GoToNormal(int seconds)
    {
        if (gameObject.activeSelf)
        {
            StartNormal(seconds);
        }
    }

    private void StartDrop(float seconds)
    {
        GetComponent<LavaGround>().RedGround.SetActive(false);
        if (GameDataManager.RoomType == RoomType.LavaGuide) {
            // The sinking tween is the same in both branches; guide rooms only add the follow-up
            // timer that moves the guide to step 5.
            transform.DOMoveY(GameMode_WarlockBattle.MinHeight, seconds).SetEase(Ease.Linear);
           
            TimerSystem.Inst.AddModeTimer(3000, () =>
            {
                BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.SetGuideTxtStep(5);
                Guide();
            });
        }
        else {
            transform.DOMoveY(GameMode_WarlockBattle.MinHeight, seconds).SetEase(Ease.Linear);
        }
    }

    
    void Guide() {
        
         (GameModeManager.Instance.Extension as MyGameMgr_Extensions_LavaGuide).SetStep(3);
    }
    private void StartNormal(float seconds)
    {
        transform.DOMoveY(GameMode_WarlockBattle.NormalHeight, seconds).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Only logs when a player leaves the tile and changes no state.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ba = other.GetComponent<PlayerCtrl>();
            if (ba == null)
            {
                return;
            }

            DebugGame.Log("离开地块.......", DebugColor.Blue);
        }

    }
}
