/*
 * Holds networked health for an armour piece attached to a player and ends the piece at zero.
 * Health and the owning player ID are serialized from the view's owner to the other clients. Any
 * client that calls OnDamage lowers its own copy of health, but only the master client runs the
 * death path. RewardInfo is a plain field bag with no behaviour here.
 */
using UnityEngine;
using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Linq;
using DG.Tweening;

public class RewardInfo
{
    public string itemId;
    public string itemType;
    public string itemValue;

    public string itemInstanceId;
    public int itemIsConvert;
    public string itemConvertId;
    public string itemConvertType;
    public int itemConvertValue;
}

public class ArmouredComBase : MonoBehaviourPunCallbacks, IPunObservable
{
    [HideInInspector] public PlayerCtrl pc;
    public Animator charAni;
    [HideInInspector] public string belongPlayerID = "0";
    protected ObscuredInt health = 300;
    public ObscuredInt maxHealth = 300;
    public int Health
    {
        get { return health; }
    }
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.IsWriting)
        {
            // Reads must come back in this order: health first as a plain int, then the owner ID.
            stream.SendNext(health.GetDecrypted());
            stream.SendNext(belongPlayerID);
        }
        else
        {
            health = (int)stream.ReceiveNext();
            belongPlayerID = (string)stream.ReceiveNext();
        }
    }
    public void OnDamage(int damage)
    {
        if (health <= 0)
            return;

        // The clamp keeps health within 0..maxHealth, so a negative damage can only heal up to the
        // maximum. With 3 health left and 5 damage, health becomes 0.
        health = Mathf.Clamp(health - damage, 0, maxHealth);

        if (health <= 0)
        {
            // Every client subtracts health, but only the master client triggers the death hook,
            // the player's animation RPC and the ownership handover.
            if (PhotonNetwork.IsMasterClient)
            {
                OnDeath();
                pc.photonView.RPC("RPC_GetCharacterAni", RpcTarget.All);
                //傀儡所在玩家的拥有权要设置为玩家自己 以便其Character动画表现
                photonView.TransferOwnership(pc.photonView.Owner);
            }
        }
    }
    /// <summary>
    /// Empty hook that OnDamage calls on the master client. Subclasses put their death behaviour
    /// here.
    /// </summary>
    public virtual void OnDeath()
    {

    }
}
