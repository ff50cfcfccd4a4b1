/*
 * Shared base for map items whose readiness, closing and activation are driven from outside.
 * Subclasses define ready, close and action, and call into this base for the common parts. When a
 * trigger-type item becomes ready, its cooldown slider is recycled. When any trigger-type item
 * other than a treasure box is activated, the triggering player gets a crystal effect for three
 * seconds.
 */
using UnityEngine;
using Photon.Pun;

public abstract class SceneItemSystemBase : MonoBehaviour
{
    /// <summary>
    /// barCDType names the cooldown slider that is recycled on ready, while barType is the capture
    /// slider that subclasses register.
    /// </summary>
    public SliderBarType barCDType;

    public SceneItemData sceneItemData;
    public bool sceneItemReady;
    public SliderBarType barType = SliderBarType.Circle;
    public Animator sceneItemAni;
    //Trigger专用
    public float triggerCompleteTime = 1;
    public SceneItemTrigger SI_Trigger;

    public virtual void SceneItemReady()
    {
        if (sceneItemData.sceneItemType == SceneItemType.Trigger)
        {
            SliderBarManager.instance.RecycleSlider(sceneItemData.SceneItemKey, barCDType);
        }
    }

    public abstract void SceneItemClose();

    public virtual void SceneItemAction(string triggerOwnerID)
    {
        if (sceneItemData.sceneItemType == SceneItemType.Trigger && sceneItemData.sceneItemName != SceneItemName.TreasureBox)
        {
            PlayerCtrl p = RoomDataManager.instance.GetPlayerCtrl(triggerOwnerID) as PlayerCtrl;
            if (p != null)
            {
                GameObject go = WeaponPool.instance.GetAttackGO(AttackPoolType.MAP_CRYSTAL_UP);
                go.transform.position = p.transform.position;
                go.transform.SetParent(p.effectObj.transform);
                go.transform.localScale = Vector3.one;
                go.GetComponent<AttackPoolTick>().DestorySelf(3);
            }
        }
    }
}
