/*
 * Abstract skill event behaviour. Init stores the skill id and the owning player, and subclasses
 * supply both the local action and the RPC-driven action.
 */
using UnityEngine;

public abstract class BaseSkillEvent : MonoBehaviour
{
	public int skillID;
	public PlayerCtrl playerCtrl;

	public void Init(int skillid, PlayerCtrl pc)
	{
		skillID = skillid;
		playerCtrl = pc;
	}
	public abstract void SkillActionLocal(SkillParameterData paraData = null);

	public abstract void SkillActionFromRPC(SkillParameterData paraData);
}
