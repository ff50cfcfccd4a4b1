/*
 * Returns a sound's AudioSource to MgrMusic after a delay; each new call replaces any delay still
 * pending.
 */
using System.Collections;
using UnityEngine;

public class SoundDuration : MonoBehaviour
{
    public float _destroyTime;

    /// <summary>
    /// 延迟回收
    /// </summary>
    /// <param name="delay"></param>
    public void DestroyDelay(float delay)
    {
        // The string form of StopCoroutine and StartCoroutine must match the method name Destroy.
        // A delay of zero or less only cancels the pending recycle and schedules none.
        StopCoroutine("Destroy");
        _destroyTime = delay;
        if (_destroyTime > 0f)
        {
            StartCoroutine("Destroy");
        }
    }

    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(_destroyTime);
        MgrMusic.Instance.RecycleSound(GetComponent<AudioSource>());
    }
}
