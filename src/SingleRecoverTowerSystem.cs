/*
 * Heals each player standing in the trigger once every treatRate seconds by treatNum percent of
 * their missing health. Each player is timed separately by OwnerID.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleRecoverTowerSystem : MonoBehaviour
{

    Dictionary<string, float> stayTimeDict = new Dictionary<string, float>();

    public int treatNum = 2;
    public float treatRate = 1;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerCtrl p = other.GetComponent<PlayerCtrl>();
            if(p != null)
            {
                if (!stayTimeDict.ContainsKey(p.OwnerID))
                {
                    stayTimeDict.Add(p.OwnerID, 0);
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerCtrl p = other.GetComponent<PlayerCtrl>();
            if (p != null)
            {
                if (stayTimeDict.ContainsKey(p.OwnerID))
                {
                    stayTimeDict[p.OwnerID] += Time.deltaTime;
                    if (stayTimeDict[p.OwnerID] > treatRate)
                    {
                        // Subtracting treatRate keeps the leftover time, so ticks stay evenly
                        // spaced instead of drifting by a frame each time.
                        stayTimeDict[p.OwnerID] -= treatRate;
                        // For example, max 1000 and health 400 with treatNum 2 gives 600 × 0.02 =
                        // 12. A missing amount of 30 gives 0.6, which rounds up to 1, and full
                        // health gives 0.
                        float f = ((int)p.ppData.playerMaxHealth - (int)p.Health) * (treatNum / 100f);
                        p.Base_AddBlood(Mathf.CeilToInt(f), false);
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
			PlayerCtrl p = other.GetComponent<PlayerCtrl>();
			if (p != null)
			{
                if (stayTimeDict.ContainsKey(p.OwnerID))
                {
                    stayTimeDict.Remove(p.OwnerID);
                }
            }

        }
    }
}
