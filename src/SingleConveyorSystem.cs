/*
 * Pushes each tracked player along the head-to-tail direction every frame at speedPower, until
 * that player leaves the trigger or dies. Start fixes the direction once, and players are only
 * accepted after that.
 */
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

public class SingleConveyorSystem : MonoBehaviour
{

    public Transform Head_Trans;
    public Transform Tail_Trans;
    Vector3 dirV3;
    bool initDown = false;
	Dictionary<string, PlayerCtrl> stayPlayerDict = new Dictionary<string, PlayerCtrl>();
	// Use this for initialization
	void Start()
    {
        if (Head_Trans != null && Tail_Trans != null)
        {
            // Both ends must be assigned before Start; otherwise initDown stays false and no
            // player is ever added.
            dirV3 = (Tail_Trans.position - Head_Trans.position).normalized;
            initDown = true;
        }
	}

    int count = 0;
	// Update is called once per frame
	void Update()
	{
        

        if (stayPlayerDict.Count > 0)
        {

			// Dead players are collected first and removed after the loop, since removing from a
			// Dictionary while enumerating its keys throws.
			List<string> removeList = new List<string>();
			foreach (string key in stayPlayerDict.Keys)
            {
                if(stayPlayerDict[key].HasDead || (int)stayPlayerDict[key].Health <= 0)
                {
                    removeList.Add(key);
                }
                else
                {
                    stayPlayerDict[key].ConstraintMove(dirV3, speedPower);
                }
            }

            if (removeList.Count > 0)
            {
                for (int i = 0; i < removeList.Count; i++)
                {
                    if (stayPlayerDict.ContainsKey(removeList[i]))
                    {
                        stayPlayerDict.Remove(removeList[i]);
                    }
                }
            }
        }
	}

    public float speedPower = 1;

    void OnTriggerEnter(Collider other)
    {
        if (!initDown)
        {
            return;
        }

		// Any player is tracked here, not only the local one, keyed by OwnerID. A repeat entry
		// keeps the first reference.
		if (other.CompareTag("Player") )
		{
            PlayerCtrl p = other.GetComponent<PlayerCtrl>();
            if(p != null)
            {
				if (!stayPlayerDict.ContainsKey(p.OwnerID))
				{
                    stayPlayerDict.Add(p.OwnerID,p);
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
				if (stayPlayerDict.ContainsKey(p.OwnerID))
				{
					stayPlayerDict.Remove(p.OwnerID);
				}
			}
		}
    }

}
