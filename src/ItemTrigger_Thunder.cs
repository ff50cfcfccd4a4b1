/*
 * Drops six lightning strikes on a target player. Each strike is a pooled trigger that copies this
 * item's system reference and owner ID, so the shared trigger logic can choose the damage type and
 * pass on the source.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
public class ItemTrigger_Thunder : SceneItemTrigger
{
    public override void BaseAction()
    {
        base.BaseAction();
        for (int i = 0; i < 6; i++)
        {
            // The delays run 500, 1000 and so on up to 3000, with one strike per step.
            TimerSystem.Inst.AddTimer(500 + i * 500, CreateOne);
        }
    }
    void CreateOne()
    {
        CharacterBaseCtrl tarP = RoomDataManager.instance.GetPlayerCtrl(targetOwnerID) as CharacterBaseCtrl;
        // The target is looked up again for each strike, so each one lands where the player is at
        // that moment. If the player is missing, that strike is skipped.
        if (tarP != null)
        {
            GameObject go = WeaponPool.instance.GetGO(WeaponPoolType.SKILL_THUNDER_PUNISH);
            go.GetComponent<SceneItemTrigger>().mySISBase = mySISBase;
            go.GetComponent<SceneItemTrigger>().triOwnerID = triOwnerID;
            go.transform.position = new Vector3(tarP.transform.position.x, transform.position.y, tarP.transform.position.z);
            go.transform.localScale = Vector3.one;
            // The strike's collider opens for 0.1 s after a 1 s delay, and the object is handed
            // back after 2 s.
            go.GetComponent<SceneItemTrigger>().SetActiveTime(1f, 0.1f);
            go.GetComponent<PoolTick>().DestorySelf(2f);
        }
    }
}
