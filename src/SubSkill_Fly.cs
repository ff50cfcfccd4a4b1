using UnityEngine;

/// <summary>
/// Projectile sub skill. A chain or dart parent hands its flying effect on through SetFx, and the
/// start-effect trigger then reuses it instead of taking a new one from the pool.
/// </summary>
public class SubSkill_Fly : SubSkillBase
{
    public void SetFx(GameObject fx)
    {
        _fx = fx;
    }
}
