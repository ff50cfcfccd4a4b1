/*
 * Pays out a reward callback only after two separate native ad events, and keeps a rewarded video
 * preloaded. ShowRewardVideo stores the callback and clears both flags. OnRewardCompleted sets
 * needCheckCB, while OnRewardVideoClose or a resume from pause sets needUseCB. Update runs the
 * callback once both flags are set, in either order. A close, a load failure or a resume restarts
 * IE_LoadAD, which waits and then asks Android2Unity to load every 4 seconds until an ad is ready.
 */
using Beebyte.Obfuscator;
using System.Collections;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;
    [HideInInspector]
    public bool needCheckCB;
    [HideInInspector]
    public bool needUseCB;
    public const string Method_LoadAD = "IE_LoadAD";
    private Callback RewardCallback;

    private void Awake()
    {
        // Only the first instance registers. Later ones stay alive but are never reachable through
        // instance.
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Update()
    {
        // Runs the callback at most once per ShowRewardVideo. If the ad closes without completing,
        // needCheckCB stays false and no reward is given.
        if (needCheckCB && needUseCB && RewardCallback != null)
        {
            RewardCallback();
            RewardCallback = null;
            needCheckCB = false;
            needUseCB = false;
        }
    }

    /// <summary> 是否存在可播放的广告 </summary>
    public bool IsRewardVideoReady()
    {
        if (!Android2Unity.InAndroid && !Android2Unity.InIPhone)
        {
            return false;
        }
        return Android2Unity.instance.IsRewardVedioReady();
    }

    /// <summary> 展示激励视频 </summary>
    public void ShowRewardVideo(Callback cb)
    {
        // Clearing both flags keeps events from an earlier ad from firing the new callback. If no
        // ad is ready, the callback is stored but nothing is shown.
        needCheckCB = false;
        needUseCB = false;
        RewardCallback = cb;
        if (IsRewardVideoReady())
        {
            ShowRewardVideo();
        }
    }

    /// <summary> 展示激励视频 </summary>
    private void ShowRewardVideo()
    {
        Android2Unity.instance.ShowRewardVideo();
    }

    /// <summary> 广告播放完成(完成or未完成&关闭) </summary>
    public void OnRewardVideoClose()
    {
        if (Android2Unity.InAndroid || Android2Unity.InIPhone)
        {
            needUseCB = true;
            // Stopping by name first keeps a single retry loop running. The coroutine's method
            // name must stay equal to Method_LoadAD.
            StopCoroutine(Method_LoadAD);
            StartCoroutine(Method_LoadAD, 4f);
        }
    }

    /// <summary> 广告加载失败 </summary>
    public void OnLoadFailed()
    {
        if (Android2Unity.InAndroid || Android2Unity.InIPhone)
        {
            StopCoroutine(Method_LoadAD);
            StartCoroutine(Method_LoadAD, 3f);
        }
    }

    /// <summary> 广告播放成功 </summary>
    public void OnRewardCompleted()
    {
        needCheckCB = true;
    }

    [SkipRename]
    private IEnumerator IE_LoadAD(float f)
    {
        DebugGame.Log(f + "秒后重新check广告", DebugColor.Null);
        yield return new WaitForSeconds(f);
        if (Android2Unity.InAndroid || Android2Unity.InIPhone)
        {
            // Example: a close at time 0 makes the first load request at 4 seconds, then repeats
            // every 4 seconds until an ad is ready.
            while (!this.IsRewardVideoReady())
            {
                Android2Unity.instance.LoadRewardVideo();
                yield return new WaitForSeconds(4f);
            }
        }
    }


    private void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            DebugGame.Log("回到游戏，核对广告状态", DebugColor.Null);
            // Setting needUseCB on resume lets a completion received earlier be rewarded even if
            // no close event arrives.
            needUseCB = true;
            StopCoroutine(Method_LoadAD);
            StartCoroutine(Method_LoadAD, 0.1f);
        }
    }
}
