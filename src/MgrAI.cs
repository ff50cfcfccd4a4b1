/*
 * BaseAI.Init adds a NavMeshAgent to a player; MgrAI holds a list of BaseAI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class BaseAI : MonoBehaviour
{
    public NavMeshAgent nMA = null;
    public PlayerCtrl playerCtrl = null;

    private void Update()
    {
    }

    public void Init(PlayerCtrl _playerCtrl)
    {
        playerCtrl = _playerCtrl;
        nMA = playerCtrl.gameObject.AddComponent<NavMeshAgent>();
        // The agent starts stopped, so it does not move the player until something resumes it.
        nMA.isStopped = true;
    }
}

public class MgrAI
{
    public List<BaseAI> aiList;
    public MgrAI()
    {
        aiList = new List<BaseAI>();
    }

    public void ADDAi(PlayerCtrl _playerCtrl)
    {
    }
}
