/*
 * Static helpers for skills. They select targets from the players that RoomDataManager returns for
 * a team, owner and target type. They also place effects at a collider's top and find a clear
 * landing point for a blink. Target searches compare squared distances on the XZ plane and skip
 * missing or dead characters. The tag-based overload reduces a skill's tags to a target type and
 * delegates to the radius search.
 */
using System.Collections.Generic;
using UnityEngine;
using IO.Operations;

/// <summary>
/// 战斗技能工具类
/// </summary>
public class SkillTools
{
    /// <summary>
    /// 转换精度误差的浮点型
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    public static float CompareZero(float result)
    {
        // Mathf.Epsilon is the smallest positive float, so only values at zero or one step from it
        // are snapped; ordinary rounding errors such as 1e-7 pass through unchanged.
        if (result >= -Mathf.Epsilon && result <= Mathf.Epsilon)
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// 获取特效位置
    /// </summary>
    /// <param name="fx"></param>
    /// <param name="worldPos"></param>
    /// <returns></returns>
    public static Vector3 GetFxPos(GameObject fx, Vector3 worldPos, bool isAtGround)
    {
        // Effects sit 0.4 below the collider top on the ground, and 0.2 below it otherwise.
        float floatAdd = isAtGround ? -0.4f : -0.2f;
        if (fx.GetComponent<Collider>() is BoxCollider) //如果是 box基础的collider 
        {
            var boxCollider = fx.GetComponent<BoxCollider>();
            // The computed height replaces worldPos.y rather than adding to it. Example: box
            // center.y 1, size.y 2, scale 1, on the ground gives -0.4 + (1 + 1) * 1 = 1.6.
            worldPos.y = floatAdd + (boxCollider.center.y + boxCollider.size.y * 0.5f) * fx.transform.localScale.y;
        }
        else if (fx.GetComponent<Collider>() is SphereCollider)
        {
            var sphereCollider = fx.GetComponent<SphereCollider>();
            worldPos.y = floatAdd + (sphereCollider.radius + sphereCollider.center.y) * fx.transform.localScale.y;
        }
        else if (fx.GetComponent<Collider>() is CapsuleCollider)
        {
            var capsuleCollider = fx.GetComponent<CapsuleCollider>();
            worldPos.y = floatAdd + (capsuleCollider.height * 0.5f + capsuleCollider.center.y) * fx.transform.localScale.y;
        }
        // Applies in every case, including objects with no box, sphere or capsule collider, which
        // keep their incoming y; the result is never below 0.6.
        worldPos.y = Mathf.Max(0.6f, worldPos.y);
        return worldPos;
    }
    /// <summary>
    /// 获取技能攻击目标（第二距离）
    /// (小怪可用，目标不能死亡)
    /// </summary>
    /// <param name="atkPos"></param> 攻击位置
    /// <param name="atker"></param> 攻击者
    /// <param name="targetType"></param> 技能目标类型
    /// <param name="removePlayer"></param> 排除的目标
    /// <returns></returns>
    public static CharacterBaseCtrl GetSkillTarget_SecondDis(Vector3 atkPos, CharacterBaseCtrl atker, SkillTargetEnum targetType, CharacterBaseCtrl removePlayer = null)
    {
        List<PlayerPrivateData> players = RoomDataManager.instance.GetPlayersBySkillTarget(atker.ppData.TeamID, atker.OwnerID, targetType);
        if (removePlayer != null)
        {
            // Removes the excluded player's data from this list before the search.
            players.Remove(removePlayer.ppData);
        }

        // A fixed 7-unit radius, stored squared as 49 to match SqrMagnitude.
        float minDis = 7f * 7f;
        int count = players.Count;
        CharacterBaseCtrl target = null;
        for (int i = 0; i < count; i++)
        {
            CharacterBaseCtrl other = players[i].BaseCtrl;

            // Characters with a positive playerStateNum[4] are excluded, as in GetSkillTarget.
            if (other == null || other.HasDead || other.playerStateNum[4] > 0)
            {
                continue;
            }

            Vector3 otherPos = other.transform.position;
            float dis = Vector2.SqrMagnitude(new Vector2(otherPos.x, otherPos.z) - new Vector2(atkPos.x, atkPos.z));
            // Only strictly closer candidates win, so on a tie the earlier one in the list stays.
            if (minDis > dis)
            {
                target = players[i].BaseCtrl;
                minDis = dis;
            }
        }
        return target;
    }

    /// <summary>
    /// 获取技能攻击目标
    /// (小怪可穿墙：checkCollider=false)
    ///(小怪有aitargetSkill：每个AIskill都要检测是否可攻击到目标)
    /// </summary>
    /// <param name="atker">攻击者</param>
    /// <param name="targetType">技能目标类型</param>
    /// <param name="minDis"></param>   搜集范围
    /// <param name="checkCollider"></param> 掩体检测
    /// <returns></returns>
    public static CharacterBaseCtrl GetSkillTarget(CharacterBaseCtrl atker, SkillTargetEnum targetType, float minDis = 200, bool checkCollider = false)
    {
        List<PlayerPrivateData> players = RoomDataManager.instance.GetPlayersBySkillTarget(atker.ppData.TeamID, atker.OwnerID, targetType);
        int count = players.Count;
        // Squared once so it compares with squared distances: the default 200 becomes 40000. From
        // then on minDis tracks the nearest accepted target.
        minDis *= minDis;
        CharacterBaseCtrl target = null;
        for (int i = 0; i < count; i++)
        {
            CharacterBaseCtrl other = players[i].BaseCtrl;
            if (other == null || other.HasDead || other.playerStateNum[4] > 0)
            {
                continue;
            }

            Vector3 otherPos = other.transform.position;
            float dis = Vector2.SqrMagnitude(new Vector2(otherPos.x, otherPos.z) - new Vector2(atker.transform.position.x, atker.transform.position.z));
            if (minDis > dis)
            {
                // A candidate whose line from the attacker hits layer mask 1024 is skipped without
                // tightening minDis, so a farther unblocked one can still be chosen.
                if (checkCollider && Physics.Linecast(atker.transform.position, otherPos, 1024))
                    continue;

                target = players[i].BaseCtrl;
                minDis = dis;
            }
        }
        return target;
    }

    /// <summary>
    /// 获取技能目标群
    /// </summary>
    /// <param name="atker"></param> 攻击者
    /// <param name="pos"></param> 技能目标点
    /// <param name="targetType"></param>技能目标阵营
    /// <param name="range"></param>
    /// <returns></returns>
    public static CharacterBaseCtrl[] GetSkillTargets(CharacterBaseCtrl atker, Vector2 pos, SkillTargetEnum targetType, float range)
    {
        List<PlayerPrivateData> players = RoomDataManager.instance.GetPlayersBySkillTarget(atker.ppData.TeamID, atker.OwnerID, targetType);
        int count = players.Count;
        List<CharacterBaseCtrl> list = new List<CharacterBaseCtrl>();
        for (int i = 0; i < count; i++)
        {
            CharacterBaseCtrl other = players[i].BaseCtrl;
            // Unlike the single-target searches, this does not check playerStateNum[4].
            if (other == null || other.HasDead)
            {
                continue;
            }

            // pos.y holds the world z coordinate. The boundary counts, so with range 3 a target
            // exactly 3 units away (9 squared) is included.
            float dis = Vector2.SqrMagnitude(new Vector2(pos.x, pos.y) - new Vector2(other.transform.position.x, other.transform.position.z));
            if (dis <= range * range)
            {
                list.Add(other);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// 获取技能攻击目标
    /// </summary>
    /// <param name="atker"></param>
    /// <param name="tags"></param>
    /// <returns></returns>
    public static CharacterBaseCtrl GetSkillTarget(PlayerCtrl atker, SkillTag[] tags)
    {
        SkillTag tagType = SkillTag.All;
        // The last Damage, Projectile, Aoe or Defense tag in the array decides. Tags [Damage,
        // Defense] give Defense, and no matching tag leaves All, which falls through to Self.
        for (int i = 0, count = tags.Length; i < count; i++)
        {
            if (tags[i] == SkillTag.Damage || tags[i] == SkillTag.Projectile || tags[i] == SkillTag.Aoe)
            {
                tagType = SkillTag.Damage;
            }
            else if (tags[i] == SkillTag.Defense)
            {
                tagType = SkillTag.Defense;
            }
        }

        CharacterBaseCtrl target = null;
        switch (tagType)
        {
            case SkillTag.Damage:
            case SkillTag.Projectile:
                // Uses the default 200-unit radius with no cover check.
                target = SkillTools.GetSkillTarget(atker, SkillTargetEnum.Enemy);
                break;
            case SkillTag.Defense:
                target = SkillTools.GetSkillTarget(atker, SkillTargetEnum.SeldAndTeammate);
                break;
            default:
                target = SkillTools.GetSkillTarget(atker, SkillTargetEnum.Self);
                break;
        }
        return target;
    }

    /// <summary>
    /// 是否是技能目标
    /// </summary>
    /// <param name="type"></param>技能目标类型
    /// <param name="player"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    public static bool IsTargetByTargetEnum(SkillTargetEnum type, CharacterBaseCtrl player, CharacterBaseCtrl target)
    {
        if (player == null || target == null)
        {
            return false;
        }

        // Self needs the same object reference. Teammate excludes the caster, while
        // SeldAndTeammate includes it because it compares only SideID.
        if (type == SkillTargetEnum.Self && player == target)
        {
            return true;
        }

        if (type == SkillTargetEnum.Teammate && player != target && player.SideID == target.SideID)
        {
            return true;
        }

        if (type == SkillTargetEnum.SeldAndTeammate && player.SideID == target.SideID)
        {
            return true;
        }

        if (type == SkillTargetEnum.Enemy && player.SideID != target.SideID)
        {
            return true;
        }

        if (type == SkillTargetEnum.All)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 创建一个游戏物体
    /// </summary>
    /// <param name="fxName"></param>
    /// <param name="trans"></param>
    /// <param name="pos"></param>
    /// <param name="isFollow"></param>
    /// <returns></returns>
    public static GameObject CreateFx(string fxName, Transform trans, Vector3 pos, bool isFollow)
    {
        GameObject fx = new GameObject("Obj");

        return fx;
    }


    /// <summary>
    /// Returns a landing point for a blink. If the end point is blocked, it steps back toward the
    /// start in 0.4-unit steps until a downward sphere cast from 30 units up hits nothing on mask
    /// 66560, or the start is reached.
    /// </summary>
    public static Vector3 GetFlashPoint(Vector3 startPos, Vector3 endPos)
    {
        Vector3 dir = (endPos - startPos).normalized;
        // y is zeroed after normalizing, so on a slope each step is shorter than 0.4; moved adds
        // the actual step length.
        dir.y = 0f;
        var sphereRaySave = 0.4f; //球形射线半径
        // The sphere starts 30 units above the point and travels 30 units down, covering the
        // column down to about the point's own height.
        if (!Physics.SphereCast(new Ray(endPos + new Vector3(0, 30, 0), Vector3.down), sphereRaySave, 30, 66560))
        {
            return endPos;
        }

        float maxBack = new Vector2(endPos.x - startPos.x, endPos.z - startPos.z).magnitude;
        float moved = 0f;
        bool use = true;
        do
        {
            // When start and end coincide, dir is zero and maxBack is 0, so a blocked end returns
            // startPos at once.
            if (moved >= maxBack)
            {
                endPos = startPos;
                break;
            }
            endPos += -dir * sphereRaySave;
            moved += (dir * sphereRaySave).magnitude;
            use = Physics.SphereCast(new Ray(endPos + new Vector3(0, 30, 0), Vector3.down), sphereRaySave, 30, 66560);
        } while (use);

        // Example: start (0,0,0) and end (2,0,0), blocked at 2 and 1.6 but clear at 1.2, returns
        // (1.2, 0, 0). The height always comes from startPos.
        endPos = new Vector3(endPos.x, startPos.y, endPos.z);
        return endPos;
    }
}
