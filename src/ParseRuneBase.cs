/*
 * Base for turning RuneSkillData into a skill script. Subclasses build the SkillMain and the
 * sub-skill string, while helpers here each append one command line of the form Name(args);\n,
 * with blank argument slots left between commas. The string is assembled by plain concatenation,
 * so the argument order in each line is the contract with whatever parses it.
 */
using System;
using System.Text;
using UnityEngine;

public abstract class ParseRuneBase : IParseRune
{
    /// <summary>
    /// 技能持有者
    /// </summary>
    protected string _ownerId;

    /// <summary>
    /// 技能命中次数
    /// </summary>
    protected int _hitCount;


    /// <summary>
    /// 技能检测的地图层
    /// </summary>
    protected string _checkLayers;

    public abstract SkillMain GetSkillMain(string ownerId,RuneSkillData runeSkillData);

    protected abstract void ParseCollider(StringBuilder stringBuilder, RuneSkillData dt);

    public abstract string GetSubSkillString(RuneSkillData runeSkillData,int index,int shotCount=1);

    protected abstract void ParseAction(StringBuilder stringBuilder, RuneSkillData dt);

    protected virtual void ParseAnimation(StringBuilder strBuilder, RuneFxData _fxData,int shotCount=1)
    {
        // Nothing is appended when the animation name is empty or shotCount is above 1.
        if (_fxData.Animation.Equals(string.Empty) || shotCount>1)
            return;
        // Every "skill" substring is removed, so an Animation of "skill3" yields
        // "PlayAnimation(100, 0, , , ,3);\n".
        strBuilder.Append("PlayAnimation(100, 0, , , ,"+ _fxData.Animation.Replace("skill", string.Empty) + ");\n");
    }

    protected virtual void ParseSound(StringBuilder stringBuilder, RuneFxData _fxData, int shotCount=1)
    {
        if (_fxData.FxSound.Equals(string.Empty) || shotCount >1)
            return;
        // With FxDelay 0.5 and FxSound "hit" this appends "PlaySound(100, 0.5, , , ,hit, 1,
        // 2);\n"; the delay is the only value that changes besides the sound.
        stringBuilder.Append("PlaySound(100, " + _fxData.FxDelay + ", , , ,"+ _fxData.FxSound + ", 1, 2);\n");
    }

    protected virtual void ParseCastFx(StringBuilder strBuilder, RuneSkillData dt)
    {
        if (string.IsNullOrEmpty(dt.RuneFxData.Cast) || !dt.RuneFxData.Cast.Equals("0"))
            return;
    }

    protected virtual void ParseStartFx(StringBuilder strBuilder, RuneSkillData dt)
    {
        // Values are joined with string concatenation, so floats are written in the current
        // culture's format, which ParseRuneSkill.ParseRune sets to the invariant one.
        strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, 0, 0, " + dt.FxScale + ");\n");
    }

    /// <summary>
    /// With DamageType cast to 2, Damage 50, Hit "h1" and Thrust 3, the appended line is
    /// "HitTarget(103, , , , , 2,50,1,h1,3);\n", with a fixed 1 between damage and hit effect.
    /// </summary>
    protected virtual void ParseHitTarget(StringBuilder stringBuilder, RuneSkillData dt)
    {
        stringBuilder.Append("HitTarget(103, , , , , ");
        //伤害运算公式类型
        stringBuilder.Append((int)dt.DamageType);
        stringBuilder.Append(",");
        //数组索引，这里只会用到Base[0]
        stringBuilder.Append(dt.Damage);
        stringBuilder.Append(",");
        stringBuilder.Append(1);
        //命中特效
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.Hit);
        //击退数值
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Thrust);
        stringBuilder.Append(");\n");
    }
}
