/*
 * Gives every player on the caster's side a timed effect on a 15-second cooldown. DefaultAction
 * fetches the team list and, for the branch selected by randomType (set to 1 here), sends each
 * player a speed buff and a hit effect to all clients over Photon RPCs, then restarts the
 * cooldown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HeroPassive_80004 : BaseHeroPassiveSkill
{
    private void Start()
    {
        CountDownTime = 15f;
    }

    public override void DefaultAction()
    {
        int randomType = 1;
        List<PlayerCtrl> players = RoomDataManager.instance.GetTeamPlayerCtrl(playerCtrl.SideID);
        switch (randomType)
        {
            case 0:
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        players[i].photonView.RPC("RPC_AddHP", Photon.Pun.RpcTarget.All, 10, playerCtrl.OwnerID);
                        players[i].photonView.RPC("RPC_HitEffectShow", Photon.Pun.RpcTarget.All, Vector3.zero, HitPoolType.SKILL_ID_80004_Blood, playerCtrl.OwnerID, -1);
                    }
                }
                break;
            case 1:
                {
                    // The buff is built and serialised once before the loop, so every teammate
                    // receives the same JSON: value 0.3 for 3 seconds, tagged with skill id 80004.
                    SkillEffect se = new SkillEffect();
                    se.effectType = SkillEffectType.EffectSelfSpeed;
                    se.effectTime = 3f;
                    se.effectValue = 0.3f;
                    se.skillId = 80004.ToString();
                    string seJson = se.ToJson().ToStringForJS();
                    for (int i = 0; i < players.Count; i++)
                    {
                        // The buff key joins the skill id and the effect type's number with an
                        // underscore, so this skill's speed buff always carries the same key on a
                        // given player.
                        players[i].Base_RPC_BuffAdd(Photon.Pun.RpcTarget.All, se.skillId + "_" + (int)se.effectType, seJson);
                        players[i].photonView.RPC("RPC_HitEffectShow", Photon.Pun.RpcTarget.All, Vector3.zero, HitPoolType.SKILL_ID_80004_Speed, playerCtrl.OwnerID, -1);
                    }
                }
                break;
            default:
                DebugGame.LogError("出现未配置随机数：" + randomType);
                break;
        }
        CountDownBegin();

    }
}
