/*
 * Acts as a kill floor under the lava arena: any Player-tagged collider with a living PlayerCtrl
 * takes 99999 damage with source "0".
 */
using UnityEngine;

/// <summary>
/// 岩浆最低线
/// </summary>
public class LavaDeadLine : MonoBehaviour
{
    public AnimationCurve curve;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ba = other.GetComponent<PlayerCtrl>();

            if (ba == null || ba.HasDead)
            {
                return;
            }

            // The same hit is repeated on stay and exit, so a player who survives one hit keeps
            // taking it on every physics step while overlapping, and once more on leaving.
            ba.OnDamage(99999, "0");
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ba = other.GetComponent<PlayerCtrl>();

            if (ba == null || ba.HasDead)
            {
                return;
            }

            ba.OnDamage(99999, "0");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ba = other.GetComponent<PlayerCtrl>();

            if (ba == null || ba.HasDead)
            {
                return;
            }

            ba.OnDamage(99999, "0");
        }
    }
}
