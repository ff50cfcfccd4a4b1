/*
 * Heals the caster for 30% of max health, spread over five ticks one second apart, on a 30-second
 * cooldown that restarts as soon as the heal coroutine starts.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class HeroPassive_80006 : BaseHeroPassiveSkill
{
    private void Start()
    {
        CountDownTime = 30f;
    }

    public override void DefaultAction()
    {
        StartCoroutine(AddHP((int)playerCtrl.ppData.playerMaxHealth * 0.3f));
        CountDownBegin();
    }

    [Beebyte.Obfuscator.SkipRename]
    IEnumerator AddHP(float allHP)
    {
        playerCtrl.photonView.RPC("RPC_HitEffectShow", Photon.Pun.RpcTarget.All, transform.position, HitPoolType.SKILL_ID_80006, playerCtrl.OwnerID, -1);
        // Each tick is the total divided by five and truncated: a max health of 1001 gives 300.3,
        // so 60 per tick and 300 healed in all.
        int oneSecondAdd = (int)(allHP / 5);
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(1);
            playerCtrl.photonView.RPC("RPC_AddHP", Photon.Pun.RpcTarget.All, oneSecondAdd, playerCtrl.OwnerID);
        }
    }
}
