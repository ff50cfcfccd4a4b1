/*
 * Applies lava damage on the master client only. Entering marks the player unsafe, broadcasts the
 * InGrassOrLava passive condition and hits at once. Staying repeats the hit on a 0.25 second
 * accumulator. Leaving clears the flag, cancels the passive and resets both counters. Other
 * clients ignore every trigger event, so damage is decided in one place.
 */
using Photon.Pun;
using UnityEngine;

/// <summary>
/// 岩浆系统
/// </summary>
public class LavaSystem : MonoBehaviour
{
    private float _time;



    void OnTriggerEnter(Collider other)
    {
        if (PhotonNetwork.IsMasterClient == false)
        {
            return;
        }

        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ba = other.GetComponent<PlayerCtrl>();

            if (ba == null)
            {
                return;
            }

            ba.InUnsafeArea = true;
            (GameModeManager.Instance.GameMode.Notify)
                .broadcast<SkillTrigger.ConditionType, PassiveItemParam>(111,
                SkillTrigger.ConditionType.InGrassOrLava, new PassiveItemParam(null, new SkillTarget(Vector3.zero, transform.position, ba.OwnerID, SkillTargetEnum.Self), "0", ba.OwnerID));
            // Entering resets the damage count before the first hit but leaves InLavaTime as it
            // was; only exit sets it back to zero.
            ba.LavaDamageCount = 0;
            ba.LavaDamage();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (PhotonNetwork.IsMasterClient == false)
        {
            return;
        }

        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ba = other.GetComponent<PlayerCtrl>();

            if (ba == null)
            {
                return;
            }

            ba.InUnsafeArea = true;
            ba.InLavaTime += Time.deltaTime;
            // Time.deltaTime here is the fixed step. At 0.02 the sum reaches 0.24 after 12 calls
            // and 0.26 after 13, so a hit lands every 13 physics steps.
            if (ba.InLavaTime > 0.25f)
            {
                ba.InLavaTime = 0;
                ba.LavaDamage();
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (PhotonNetwork.IsMasterClient == false)
        {
            return;
        }
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ba = other.GetComponent<PlayerCtrl>();

            if (ba == null)
            {
                return;
            }
            ba.InUnsafeArea = false;
            if (ba.Notify != null)
            {
                ba.Notify.broadcast((ushort)FightMsg.CancelPassive, SkillTrigger.ConditionType.InGrassOrLava, false);
            }
            ba.InLavaTime = 0;
            ba.LavaDamageCount = 0;

        }

    }
}
