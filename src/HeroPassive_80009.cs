/*
 * On a 5-second cooldown, asks all clients by RPC to run skill 80009 at the caster's current
 * position, using a fresh bullet instance id from the caster.
 */
using System.Linq;
using UnityEngine;

public class HeroPassive_80009 : BaseHeroPassiveSkill
{
    private void Start()
    {
        CountDownTime = 5f;
    }

    public override void DefaultAction()
    {

        SkillParameterData spd = new SkillParameterData();
        spd.instanceID = playerCtrl.GetBulletID();
        spd.skillID = 80009;
        spd.bornV3 = playerCtrl.transform.position;
        playerCtrl.photonView.RPC("RPC_SkillAction", Photon.Pun.RpcTarget.All, spd.ToJson().ToStringForJS());

        CountDownBegin();
    }
}
