/*
 * Turns fly-type rune data into a SkillMain made of projectile sub-skills. GetSkillMain first
 * reads optional hit-count and collision-layer overrides from the reference table into fields. It
 * then loops over shots and projectiles, spreading projectiles vertically and delaying later
 * shots, and adds a second curve sub-skill per projectile when the fly type is Curve.
 * ParsePerformance attaches division, chain or dart follow-ups through SetNextSkill, whose scripts
 * come from GetFixedLineString or GetDartBackSkillString. The collider and hit steps read those
 * fields, so their values depend on the last GetSkillMain run on this instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;


public class ParseRune_Fly : ParseRuneBase
{
    public override SkillMain GetSkillMain(string ownerId, RuneSkillData runeSkillData)
    {
        _ownerId = ownerId;

        RefRuneSkillData refRuneSkill = BaseRefDataSingleton<RefRuneSkillDataList>.Instance.GetDataByRuneSkillId(runeSkillData.ActionId, runeSkillData.ElementData.Id);

        // The overrides are set only when a reference row matches the action id and element id;
        // otherwise _hitCount and _checkLayers keep whatever values an earlier call left on this
        // instance.
        if (refRuneSkill != null)
        {
            _hitCount = refRuneSkill.HitCount;
            _checkLayers = refRuneSkill.CheckLayer;
        }

        List <SubSkillBase> subSkillBase = new List<SubSkillBase>(); 

        FlyRuneData flyDt = runeSkillData.ActionData as FlyRuneData;
        FlyPerformanceRuneData flyPerfDt = runeSkillData.PerformanceData as FlyPerformanceRuneData;

        int performanceCount = 1;

        // MultiShot repeats the whole spread of projectiles Count times; other types fire once.
        // MultiShot Count 2 with 3 projectiles makes six sub-skills, or twelve when the fly type
        // is Curve.
        if (flyPerfDt.Type == (int)FlyPerformanceType.MultiShot)
        {
            performanceCount = flyPerfDt.Count;
        }
            
        int count = 1;

        for (int j = 0; j < performanceCount; j ++)
        {
            count = flyDt.Count;


            for (int i = 0; i < count; i++)
            {
                string subSkillId = string.Empty;
                // Ids are prefixed with the owner id. The first projectile of the first shot ends
                // in _0_0, the first projectile of a later shot in _0_1, and every other
                // projectile in _1_1, so several projectiles share an id.
                if (i > 0)
                {
                    subSkillId = _ownerId + runeSkillData.SkillId + "_1_1";
                }
                else if (j > 0)
                {
                    subSkillId = _ownerId + runeSkillData.SkillId + "_0_1";
                }
                else
                {
                    subSkillId = _ownerId + runeSkillData.SkillId + "_0_0";
                }

                SubSkill_Fly subSkill;
                string configStr = string.Empty;

                subSkill = new SubSkill_Fly();
                configStr = SkillTrigger.ParseSkillTxt.Instance.GetConfigStr(subSkillId);

				// This generated script is what Init receives. Index i and shot count j + 1 mean
				// only the first projectile of each shot gets animation, sound and cast lines.
				configStr = GetSubSkillString(runeSkillData, i, j + 1);

                subSkill.Init(runeSkillData.SkillId, subSkillId, configStr);

                // Projectiles are spread along the up axis in steps of 25 around the middle, using
                // integer division. With 3 projectiles the offsets are -25, 0 and 25; with 4 they
                // are -50, -25, 0 and 25.
                SkillTarget skillTarget = new SkillTarget(
                                              Vector3.up *  (i - count / 2) * 25f,
                                              Vector3.zero,
                                              "0",
                                              (SkillTargetEnum)runeSkillData.RuneFxData.SkillTarget,
                                              true
                                          );

                subSkill.SetSkillTarget(skillTarget);
                // All projectiles of a shot start together, and each later shot waits 0.2 more, so
                // the third shot (j = 2) starts at 0.4.
                subSkill.SetStartParam(j * 0.2f);

                // Each projectile gets its own performance and its own follow-up tree, so Division
                // or Chain links multiply with the projectile count.
                ParsePerformance(runeSkillData, flyPerfDt, subSkill);

                subSkillBase.Add(subSkill);


                // parse curve
                if (flyDt.Type== (int)FlyType.Curve)
                {
                    // A Curve projectile gets a second sub-skill with zero offset and the same
                    // start delay, using the same performance parsing as the main projectile.
                    string subCurveSkillId = _ownerId + runeSkillData + "_Curve";

                    if (i > 0)
                    {
                        subSkillId = _ownerId + runeSkillData.SkillId + "_Curve1";
                    }
                    else
                    {
                        subSkillId = _ownerId + runeSkillData.SkillId + "_Curve0";
                    }

                    SubSkill_Fly subCurveSkill = new SubSkill_Fly();
                    string subCurveStr = SkillTrigger.ParseSkillTxt.Instance.GetConfigStr(subCurveSkillId);

					// When the stored config lookup returns null or empty, the generated curve
					// script is used instead.
					if (string.IsNullOrEmpty(subCurveStr))
                    {
						subCurveStr = GetCurveString(runeSkillData, i);
                    }

                    subCurveSkill.Init(runeSkillData.SkillId, subCurveSkillId, subCurveStr);

                    SkillTarget skillCurveTarget = new SkillTarget(
						Vector3.zero,
						Vector3.zero,
						"0",
						(SkillTargetEnum)runeSkillData.RuneFxData.SkillTarget,
						true
                    );

                    subCurveSkill.SetSkillTarget(skillCurveTarget);
                    subCurveSkill.SetStartParam(j * 0.2f);
                    ParsePerformance(runeSkillData, flyPerfDt, subCurveSkill);

                    subSkillBase.Add(subCurveSkill);
                }
            }

        }

        SkillMain skillMain = new SkillMain();
        skillMain.Init(runeSkillData.SkillId, subSkillBase.ToArray(), false);

        return skillMain;
    }

    /// <summary>
    /// Chooses the performance and follow-ups. Division adds flyPerf.Count children per level for
    /// Frequency levels, Chain adds Frequency links in a line, and Dart adds one returning
    /// projectile. Any other type gets SkillPerfFlyBase and no follow-up.
    /// </summary>
    private void ParsePerformance(RuneSkillData runeSkillData, FlyPerformanceRuneData flyPerf, SubSkillBase subSkill)
    {
        if (flyPerf.Type == (int)FlyPerformanceType.Division)
        {
            subSkill.SkillPerf = new SkillPerfFlyDivision(subSkill);
            Division(subSkill, runeSkillData.SkillId + "_0_1", 
                     flyPerf.Count, flyPerf.Frequency, runeSkillData);

        }
        else if (flyPerf.Type == (int)FlyPerformanceType.Chain)
        {
            subSkill.SkillPerf = new SkillPerfFlyChain(subSkill);
            Chain(subSkill, _ownerId + runeSkillData.SkillId + "_0_1", 
                  flyPerf.Frequency, runeSkillData);
        }
        else if (flyPerf.Type == (int)FlyPerformanceType.Dart)
        {
            subSkill.SkillPerf = new SkillPerfFlyDart(subSkill);
            Dart(subSkill, _ownerId + runeSkillData.SkillId + "_0_1", runeSkillData);
        }
        else
        {
            subSkill.SkillPerf = new SkillPerfFlyBase(subSkill);
        }
    }


    /// <summary>
    /// Attaches a single return projectile as the next skill; its script comes from
    /// GetDartBackSkillString and it carries its own dart performance.
    /// </summary>
    private void Dart(SubSkillBase subSkill, string subSkillId, RuneSkillData runeSkillData)
    {
        SubSkillBase[] subSkillGroup = new SubSkill_Fly[1];

        SubSkill_Fly subDartBackSkill = new SubSkill_Fly();
        string subStr = string.Empty;

        subStr = SkillTrigger.ParseSkillTxt.Instance.GetConfigStr(subSkillId);

		subStr = GetDartBackSkillString(runeSkillData);

        subDartBackSkill.Init(runeSkillData.SkillId, subSkillId, subStr);
        subDartBackSkill.SkillPerf = new SkillPerfFlyDart(subDartBackSkill);

        subSkillGroup[0] = subDartBackSkill;

        subSkill.SetNextSkill(subSkillGroup);
    }

    /// <summary>
    /// Builds one link per call and recurses into it before attaching it, so remainFrequency 3
    /// gives three links in a line, while 0 or 1 still gives one. Each link flies a fixed line at
    /// ChainSpeed with its effect at full scale.
    /// </summary>
    private void Chain(SubSkillBase subSkill, string subSkillId, int remainFrequency, RuneSkillData runeSkillData)
    {
        SubSkillBase[] subSkillGroup = new SubSkill_Fly[1];

        SubSkill_Fly workSkill = new SubSkill_Fly();
        string subStr = string.Empty;

        subStr = SkillTrigger.ParseSkillTxt.Instance.GetConfigStr(subSkillId);

		subStr = GetFixedLineString(runeSkillData, 1f);

        workSkill.Init(runeSkillData.SkillId, subSkillId, subStr);
        workSkill.SkillPerf = new SkillPerfFlyChain(workSkill);
        subSkillGroup[0] = workSkill;

        if (remainFrequency - 1 > 0)
        {
            Chain(workSkill, subSkillId, remainFrequency - 1, runeSkillData);
        }

        subSkill.SetNextSkill(subSkillGroup);
    }

    /// <summary>
    /// Builds count children per level and recurses for remainFrequency levels, so the tree grows
    /// geometrically. Count 2 with frequency 2 gives 2 children each with 2 more, six sub-skills in
    /// all. Count 0 attaches an empty array. Children use a 0.7 effect scale and fly at
    /// DivisionSpeed.
    /// </summary>
    private void Division(SubSkillBase subSkill, string subSkillId, int count, int remainFrequency, RuneSkillData runeSkillData)
    {
        SubSkillBase[] subSkillGroup = new SubSkill_Fly[count];

        for (int j = 0; j < count; j++)
        {
            SubSkill_Fly workSkill = new SubSkill_Fly();
            string subStr = string.Empty;

            
            subStr = SkillTrigger.ParseSkillTxt.Instance.GetConfigStr(subSkillId);

            subStr = GetFixedLineString(runeSkillData, 0.7f);

            workSkill.Init(runeSkillData.SkillId, subSkillId, subStr);
            workSkill.SkillPerf = new SkillPerfFlyDivision(workSkill);
            subSkillGroup[j] = workSkill;

            if (remainFrequency - 1 > 0)
            {
                Division(workSkill, subSkillId, count, remainFrequency - 1, runeSkillData);
            }
        }

        subSkill.SetNextSkill(subSkillGroup);
    }

    /// <summary>
    /// Index 0 adds the animation with shotCount, a sound and the cast step; other indices start at
    /// the start effect. The collider and hit lines depend on _checkLayers and _hitCount, so a call
    /// made outside GetSkillMain uses whatever values the last GetSkillMain left.
    /// </summary>
    public override string GetSubSkillString(RuneSkillData runeSkillData, int index, int shotCount = 1)
    {
        StringBuilder subSkillStrBuilder = new StringBuilder();

        if (index == 0)
        {
            ParseAnimation(subSkillStrBuilder, runeSkillData.RuneFxData, shotCount);
            ParseSound(subSkillStrBuilder, runeSkillData.RuneFxData, 1);
            ParseCastFx(subSkillStrBuilder, runeSkillData);
        }

        ParseStartFx(subSkillStrBuilder, runeSkillData);
        ParseAction(subSkillStrBuilder, runeSkillData);
        ParseCollider(subSkillStrBuilder, runeSkillData);
        ParseHitTarget(subSkillStrBuilder, runeSkillData);

        return subSkillStrBuilder.ToString();
    }

    /// <summary>
    /// Script for the extra curve sub-skill: a start effect at a fixed small offset, a PlayCurve
    /// line with the rune's speed and distance, then the usual collider and hit lines.
    /// </summary>
    public string GetCurveString(RuneSkillData dt, int index)
    {
        StringBuilder subSkillStrBuilder = new StringBuilder();


        subSkillStrBuilder.Append("PlayStartFx(100, " 
                                  + dt.RuneFxData.FxDelay 
                                  +  ", , , , " 
                                  + dt.RuneFxData.Projectile 
                                  + ", -0.05|0|0, 0, 0, 0, "
                                  + dt.FxScale +  ");\n"
                                 );
		subSkillStrBuilder.Append("PlayCurve(103, , , , , ")
						  .Append(2)
						  .Append(",")
						  .Append(dt.Speed)
						  .Append(",")
						  .Append(dt.Distance)
						  .Append(", , , );\n");

        ParseCollider(subSkillStrBuilder, dt);
        ParseHitTarget(subSkillStrBuilder, dt);

        return subSkillStrBuilder.ToString();
    }

    protected override void ParseStartFx(StringBuilder strBuilder, RuneSkillData dt)
    { 
        var flyDt = dt.ActionData as FlyRuneData;
        string position = dt.RuneFxData.Position;

        // SLine projectiles replace the configured effect position with a fixed value; every other
        // fly type uses RuneFxData.Position.
        if (flyDt.Type == (int)FlyType.SLine)
        {
            position = "3|0|3";
        }

        strBuilder.Append("PlayStartFx(100, " 
                          + dt.RuneFxData.FxDelay 
                          +  ", , , , " 
                          + dt.RuneFxData.Projectile + ", "
                          + position + ", 0, 0, 0, "
                          + dt.FxScale +  ");\n"
        );
    } 

    // ------------------------------------------------------------------------------------------------------------
    // Fly Action 
    // ------------------------------------------------------------------------------------------------------------
	protected string GetFixedLineString(RuneSkillData runeSkillData, float fxScale = 1f)
    {
        // Script for chain and division links: a scaled start effect with zero delay, a
        // straight-line fly, then collider and hit. fxScale multiplies the rune's own scale, so
        // FxScale 1.2 with 0.7 gives 0.84.
        StringBuilder subSkillStrBuilder = new StringBuilder();

        ParseNextSkillFx(subSkillStrBuilder, runeSkillData, fxScale);
        ParseFixedLineAction(subSkillStrBuilder, runeSkillData);
        ParseCollider(subSkillStrBuilder, runeSkillData);
        ParseHitTarget(subSkillStrBuilder, runeSkillData);

        return subSkillStrBuilder.ToString();
    }


    /// <summary>
    /// Follows the same steps as GetSubSkillString but ends with a DartHitTarget line in place of
    /// HitTarget, and logs both the rune data and the result. ParseAnimation receives index as its
    /// shot count, which is 0 whenever that step runs.
    /// </summary>
    protected string GetDartSkillString(RuneSkillData runeSkillData, int index)
    {

        FlyRuneData flyDt = runeSkillData.ActionData as FlyRuneData;
        FlyPerformanceRuneData flyPerfDt = runeSkillData.PerformanceData as FlyPerformanceRuneData;

        StringBuilder subSkillStrBuilder = new StringBuilder();

        if (index == 0)
        {
            ParseAnimation(subSkillStrBuilder, runeSkillData.RuneFxData, index);
            ParseSound(subSkillStrBuilder, runeSkillData.RuneFxData, 1);
            ParseCastFx(subSkillStrBuilder, runeSkillData);
        }

        ParseStartFx(subSkillStrBuilder, runeSkillData);
        ParseAction(subSkillStrBuilder, runeSkillData);
        ParseCollider(subSkillStrBuilder, runeSkillData);

        if (flyDt.Type == (int)FlyType.SLine || flyDt.Type == (int)FlyType.Follow)
        {
            ParseDartHitTarget(subSkillStrBuilder, runeSkillData);
        }
        else
        {
            ParseDartHitTarget(subSkillStrBuilder, runeSkillData);
        }

        Debug.Log(runeSkillData.ToString());
        Debug.Log(subSkillStrBuilder.ToString());
        return subSkillStrBuilder.ToString();
    }

	protected string GetDartBackSkillString(RuneSkillData runeSkillData)
    {
        // Script for the returning dart: a full-scale start effect, the return flight, a collider
        // with fixed values and a hit line with a fixed 999 count.
        StringBuilder subSkillStrBuilder = new StringBuilder();

        ParseNextSkillFx(subSkillStrBuilder, runeSkillData, 1f);
        ParseDartBack(subSkillStrBuilder, runeSkillData);
		ParseDartBackCollider(subSkillStrBuilder, runeSkillData);
        ParseDartBackHitTarget(subSkillStrBuilder, runeSkillData);

        return subSkillStrBuilder.ToString();
    }

    protected void ParseDartBack(StringBuilder stringBuilder, RuneSkillData dt)
    {
        var flyDt = dt.ActionData as FlyRuneData;

        // The return flight always uses the Follow type at 1.5 times the rune speed (speed 8
        // becomes 12), followed by a fixed 99999.
        stringBuilder.Append("PlayDarkBackFly(103, , , , , ");
        stringBuilder.Append((int)FlyType.Follow);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Speed * 1.5f);
        stringBuilder.Append(",");
        stringBuilder.Append(99999);
        stringBuilder.Append(");\n");
    }

    protected void ParseDartBackCollider(StringBuilder stringBuilder, RuneSkillData dt)
    {
        // Unlike ParseCollider, the layers here are always LayerManager's player and wall layers
        // regardless of _checkLayers, followed by the target kind and the fixed values 999, 0 and
        // 0.
        stringBuilder.Append("CheckCollider(103, , , , , ");
        stringBuilder.Append("1");
        stringBuilder.Append(",");
        stringBuilder.Append(LayerManager.LAYER_PLAYER + "|" + LayerManager.LAYER_WALL);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.SkillTarget);
        stringBuilder.Append(",");
        stringBuilder.Append("999");
        stringBuilder.Append(",");
        stringBuilder.Append("0");
        stringBuilder.Append(",");
        stringBuilder.Append("0");
        stringBuilder.Append(");\n");
    }

    protected void ParseNextSkillFx(StringBuilder stringBuilder, RuneSkillData dt, float fxScale)
    {
        var flyDt = dt.ActionData as FlyRuneData;
        var flyPerfDt = dt.PerformanceData as FlyPerformanceRuneData;

        // Zero delay and zero position; the scale is dt.FxScale times fxScale, so chain links keep
        // the rune's scale and division children shrink it.
        stringBuilder.Append("PlayStartFx(100, 0, , , , " + dt.RuneFxData.Projectile + ", 0|0|0, 0, 0, 0, " + dt.FxScale * fxScale + ");\n");
    }

    protected void ParseFixedLineAction(StringBuilder stringBuilder, RuneSkillData dt)
    {
        var flyDt = dt.ActionData as FlyRuneData;
        var flyPerfDt = dt.PerformanceData as FlyPerformanceRuneData;

        // Always writes the Line fly type, whatever flyDt.Type is. Speed is ChainSpeed for Chain,
        // DivisionSpeed for Division and dt.Speed otherwise. Distance comes from flyDt.Distance
        // rather than dt.Distance.
        stringBuilder.Append("PlayFly(103, , , , , ");
        stringBuilder.Append((int)FlyType.Line);
        stringBuilder.Append(",");
        if (flyPerfDt.Type == (int)FlyPerformanceType.Chain)
        {
            stringBuilder.Append(flyDt.ChainSpeed);
        }
        else if (flyPerfDt.Type == (int)FlyPerformanceType.Division)
        {
            stringBuilder.Append(flyDt.DivisionSpeed);
        }
        else
        {
            stringBuilder.Append(dt.Speed);
        }
        stringBuilder.Append(",");
        stringBuilder.Append(flyDt.Distance);
        stringBuilder.Append(", , , ");
        stringBuilder.Append(");\n");
    }

    protected override void ParseAction(StringBuilder stringBuilder, RuneSkillData dt)
    {
        var flyDt = dt.ActionData as FlyRuneData;

        // Writes flyDt.Type as the fly type. Line, Curve, Follow and SLine then write speed and
        // distance and leave the last three slots blank, while Multiple fills the third slot with
        // flyDt.Count. A type outside these five writes only the type and a comma before the
        // closing.
        stringBuilder.Append("PlayFly(103, , , , , ");
        stringBuilder.Append(flyDt.Type);
        stringBuilder.Append(",");
        if (flyDt.Type == (int)FlyType.Line)
        {
            stringBuilder.Append(dt.Speed);
            stringBuilder.Append(",");
            stringBuilder.Append(dt.Distance);
            stringBuilder.Append(", , , ");
        }
        else if (flyDt.Type == (int)FlyType.Curve)
        {
            stringBuilder.Append(dt.Speed);
            stringBuilder.Append(",");
            stringBuilder.Append(dt.Distance);
            stringBuilder.Append(", , , ");
        }
        else if (flyDt.Type == (int)FlyType.Follow)
        {
            stringBuilder.Append(dt.Speed);
            stringBuilder.Append(",");
            stringBuilder.Append(dt.Distance);
            stringBuilder.Append(", , , ");
        }
        else if (flyDt.Type == (int)FlyType.Multiple)
        {
            stringBuilder.Append(dt.Speed);
            stringBuilder.Append(",");
            stringBuilder.Append(dt.Distance);
            stringBuilder.Append(",");
            stringBuilder.Append(flyDt.Count);
            stringBuilder.Append(", , ");
        }
		else if(flyDt.Type == (int)FlyType.SLine)
		{
			stringBuilder.Append(dt.Speed);
			stringBuilder.Append(",");
			stringBuilder.Append(dt.Distance);
			stringBuilder.Append(", , , ");
		}
        stringBuilder.Append(");\n");
    }

    protected override void ParseCollider(StringBuilder stringBuilder, RuneSkillData dt)
    {
        var flyPerfDt = dt.PerformanceData as FlyPerformanceRuneData;

        stringBuilder.Append("CheckCollider(103, , , , , ");
        stringBuilder.Append("1");
        stringBuilder.Append(",");
        // Layers come from _checkLayers when a reference row set them, else from the performance
        // data's CheckLayer. The rest of the line is the target kind and the fixed values 0.3, 0
        // and 0.
        stringBuilder.Append(string.IsNullOrEmpty(_checkLayers) ? flyPerfDt.CheckLayer : _checkLayers);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.SkillTarget);
        stringBuilder.Append(",");
        stringBuilder.Append("0.3");
        stringBuilder.Append(",");
        stringBuilder.Append("0");
        stringBuilder.Append(",");
        stringBuilder.Append("0");
        stringBuilder.Append(");\n");
    }

    protected override void ParseHitTarget(StringBuilder stringBuilder, RuneSkillData dt)
    {
        var flyPerfDt = dt.PerformanceData as FlyPerformanceRuneData;

        stringBuilder.Append("HitTarget(103, , , , , ");
        stringBuilder.Append((int)dt.DamageType);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Damage);
        stringBuilder.Append(",");
        // The hit count is _hitCount when it is nonzero, otherwise the performance data's
        // AcrossCount: _hitCount 0 with AcrossCount 2 writes 2.
        stringBuilder.Append(_hitCount == 0 ? flyPerfDt.AcrossCount : _hitCount);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.Hit);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Thrust);
        stringBuilder.Append(");\n");
    }

    protected void ParseDartHitTarget(StringBuilder stringBuilder, RuneSkillData dt)
    {
        var flyPerfDt = dt.PerformanceData as FlyPerformanceRuneData;

        // Writes the same fields as ParseHitTarget, including the _hitCount fallback, under the
        // DartHitTarget command name.
        stringBuilder.Append("DartHitTarget(103, , , , , ");
        stringBuilder.Append((int)dt.DamageType);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Damage);
        stringBuilder.Append(",");
        stringBuilder.Append(_hitCount == 0 ? flyPerfDt.AcrossCount : _hitCount);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.Hit);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Thrust);
        stringBuilder.Append(");\n");
    }

    protected void ParseDartBackHitTarget(StringBuilder stringBuilder, RuneSkillData dt)
    {
        var flyPerfDt = dt.PerformanceData as FlyPerformanceRuneData;

        stringBuilder.Append("HitTarget(103, , , , , ");
        stringBuilder.Append((int)dt.DamageType);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Damage);
        stringBuilder.Append(",");
        // The returning dart writes a fixed 999 where ParseHitTarget writes its hit count, so
        // _hitCount and AcrossCount have no effect here.
        stringBuilder.Append(999);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.Hit);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Thrust);
        stringBuilder.Append(");\n");
    }

    protected override void ParseCastFx(StringBuilder strBuilder, RuneSkillData dt)
    {
        if (!string.IsNullOrEmpty(dt.RuneFxData.Cast) && ! dt.RuneFxData.Cast.Equals("0"))
        {
        }
    }   

}
