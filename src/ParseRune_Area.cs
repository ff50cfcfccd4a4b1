/*
 * Turns area-type rune data into a SkillMain. GetSkillMain makes one SubSkill_Area per shot and
 * gives each a text script from GetSubSkillString, an enemy target and a staggered start.
 * ParsePerformance then attaches chain or division follow-ups to each shot. The script is
 * assembled line by line in a fixed order: animation, sound and cast effect (first shot only),
 * then start effect, action, collider and hit. Chain follow-ups are fly sub-skills whose script
 * comes from ParseRuneSkill.Instance.Fly, while the division follow-up is an area sub-skill built
 * by this class. Both build their own RuneSkillData from fixed values and a share of the parent's
 * damage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ParseRune_Area : ParseRuneBase
{
    public override SkillMain GetSkillMain(string ownerId, RuneSkillData runeSkillData)
    {
        _ownerId = ownerId;
        List<SubSkillBase> subSkillBase = new List<SubSkillBase>(); 

        // Both casts use as, so rune data of another type leaves null here and the first member
        // access below throws a NullReferenceException.
        AreaPerformanceRune areaPerf = runeSkillData.PerformanceData as AreaPerformanceRune;
        AreaRune area = runeSkillData.ActionData as AreaRune;

        int performanceCount = 1;

        // MultiShot uses areaPerf.Count as the number of shots; every other performance type fires
        // a single shot.
        if (areaPerf.Type == (int)AreaPerfType.MultiShot)
        {
            performanceCount = areaPerf.Count;
        }

        for (int i = 0; i < performanceCount; i++)
        {
            // The Continue flag is computed from the performance type and passed identically to
            // every shot's SubSkill_Area.
            SubSkillBase subSkill = new SubSkill_Area(areaPerf.Type == (int)AreaPerfType.Continue);

            // Only the first shot keeps SkillId as its sub-skill id; every later shot shares
            // SkillId + "_1". GetSubSkillString receives index i and shot count i + 1, so only
            // shot 0 gets animation, sound and cast lines.
            if (i > 0)
            {
				subSkill.Init(runeSkillData.SkillId, runeSkillData.SkillId + "_1", GetSubSkillString(runeSkillData, i, i + 1));
            }
            else
            {
                subSkill.Init(runeSkillData.SkillId, runeSkillData.SkillId, GetSubSkillString(runeSkillData, i, i + 1));
            }

            // Area shots always target enemies with zero vectors, whereas the fly parser takes the
            // target kind from RuneFxData.SkillTarget.
            SkillTarget skillTarget = new SkillTarget(
                                          Vector3.zero,
                                          Vector3.zero,
                                          "0",
                                          SkillTargetEnum.Enemy,
                                          true);

            subSkill.SetSkillTarget(skillTarget);

            // Shots are staggered by index: self-centred circle or square areas by 0.4 per shot,
            // every other case by 0.7. Example: the third shot (i = 2) starts at 0.8 for a self
            // circle and at 1.4 otherwise; the first shot always starts at 0.
            if (area.AreaType == (int)AreaType.SelfArea)
            {
                if (area.Type == (int)AreaActionType.Circle || area.Type == (int)AreaActionType.Square)
                {
                    subSkill.SetStartParam(i * 0.4f);
                }
                else
                {
                    subSkill.SetStartParam(i * 0.7f);
                }
            }
            else
            {
                subSkill.SetStartParam(i * 0.7f);
            }

            // Each shot gets its own performance object and its own follow-up chain, so chain
            // links multiply with the number of shots.
            ParsePerformance(subSkill, runeSkillData);

            subSkillBase.Add(subSkill);
        }

        SkillMain skillMain = new SkillMain();
        skillMain.Init(runeSkillData.SkillId, subSkillBase.ToArray(), false);

        return skillMain;
    }

    /// <summary>
    /// Assembles the script for one sub-skill. Index 0 adds the animation with shotCount, a sound
    /// and the cast step. Any other index, such as the 2 passed by Division, starts directly at the
    /// start effect.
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

    protected override void ParseCastFx(StringBuilder strBuilder, RuneSkillData dt)
    {
        // A null or empty cast effect name ends this step before the area data is read.
        if (string.IsNullOrEmpty(dt.RuneFxData.Cast))
        {
            return;
        }

        var areaPerf = dt.ActionData as AreaRune;

        int empty = 0;

        if (areaPerf.AreaType == (int)AreaType.SelfArea)
        {
            empty = 1;
        }
    }

    /// <summary>
    /// Writes the start-effect line. The flag after the position is 1 for self-centred areas and 0
    /// otherwise, followed by the area duration and the rune's fx scale. Example: a self area with
    /// duration 3 writes ", 1, 3, 0," before the scale.
    /// </summary>
    protected override void ParseStartFx(StringBuilder strBuilder, RuneSkillData dt)
    {
        AreaRune area = dt.ActionData as AreaRune;
        AreaPerformanceRune areaPerf = dt.PerformanceData as AreaPerformanceRune;

        int empty = 0;

        if (area.AreaType == (int)AreaType.SelfArea)
        {
            empty = 1;
        }

        strBuilder.Append("PlayStartFx(100, " 
                       + dt.RuneFxData.FxDelay 
                       +  ", , , , " 
                       + dt.RuneFxData.Projectile + ", "
                       + dt.RuneFxData.Position + ", "
						+ empty + ", "
						+ areaPerf.Duration + ", 0,"
                       + dt.FxScale +  ");\n"
                       );
    } 

    /// <summary>
    /// Area skills write no action line: this override appends nothing, so the script goes straight
    /// from the start effect to the collider.
    /// </summary>
    protected override void ParseAction(StringBuilder stringBuilder, RuneSkillData dt)
    {
    }
        

    /// <summary>
    /// Picks the performance object from the area performance type. Chain attaches areaPerf.Count
    /// fly links and Division one area follow-up. Any other type, including MultiShot and Continue,
    /// gets SkillPerfAreaBase and no follow-up.
    /// </summary>
    private void ParsePerformance(SubSkillBase parentSkill, RuneSkillData dt)
    {
        AreaPerformanceRune areaPerf = dt.PerformanceData as AreaPerformanceRune;

        switch ((AreaPerfType)areaPerf.Type)
        {
            case AreaPerfType.Chain:
                parentSkill.SkillPerf = new SkillPerfAreaChain(parentSkill);
                Chain(parentSkill, dt.SkillId + "_0_1", areaPerf.Count, dt);
                break;

            case AreaPerfType.Division:
                parentSkill.SkillPerf = new SkillPerfAreaDivision(parentSkill);
                Division(parentSkill, dt.SkillId + "_0_1", dt);
                break;

            default:
            parentSkill.SkillPerf = new SkillPerfAreaBase(parentSkill);
                break;
        }
    }

    /// <summary>
    /// Builds one fly link per call and then recurses on the new link, so remainCount 3 gives three
    /// links, each the next skill of the one before. A count of 0 or 1 still yields one link. All
    /// links share subSkillId and the parent's skill id.
    /// </summary>
    private void Chain(SubSkillBase parentSkill, string subSkillId, int remainCount, RuneSkillData parentDt)
    {
        SubSkillBase chainSkill = new SubSkill_Fly();

        ElementRuneData erd = new ElementRuneData(0, 0);

        BuffRuneData brd = new BuffRuneData();
        brd.SetDamageBuff("100", "0", (0).ToString(), "0.5", "0", "0", "0", "0", "1");

        RuneSkillType type = RuneSkillType.Ball;

        FlyRuneData fdt = new FlyRuneData(0, 1, 8, 8, 8, 18, 1);

        FlyPerformanceRuneData fpdt = new FlyPerformanceRuneData((12).ToString(), 3, 3, 3, 1);

        RuneFxData richFxData = new RuneFxData(
                                    string.Empty,
                                    "Rune_1001_Projectile_1",
                                    "Rune_1001_Hit",
                                    0f,
                                    0f,
                                    string.Empty,
                                    "0|0|0",
                                    0,
                                    1f
                                );

		// Element types 1 to 5 select the matching projectile and hit effects; any other type
		// keeps the type-1 names passed to the constructor above.
		if(parentDt.ElementData.Type == 1)
		{
			richFxData.Projectile = "Rune_1001_Projectile_1";
			richFxData.Hit = "Rune_1001_Hit";
		}
		else if(parentDt.ElementData.Type == 2)
		{
			richFxData.Projectile = "Rune_2001_Projectile_1";
			richFxData.Hit ="Rune_2001_Hit";
		}
		else if(parentDt.ElementData.Type == 3)
		{
			richFxData.Projectile = "Rune_3001_Projectile_1";
			richFxData.Hit ="Rune_3001_Hit";
		}
		else if(parentDt.ElementData.Type == 4)
		{
			richFxData.Projectile = "Rune_4001_Projectile_1";
			richFxData.Hit ="Rune_4001_Hit";
		}
		else if(parentDt.ElementData.Type == 5)
		{
			richFxData.Projectile = "Rune_5001_Projectile_1";
			richFxData.Hit ="Rune_5001_Hit";
		}
		

        PropertyRuneData prd = new PropertyRuneData();

        // Every link deals 0.8 of the original parent's damage, not of the previous link: parent
        // damage 50 gives 40 on each link.
        RuneSkillData dt = new RuneSkillData(
                               string.Empty,
                               erd,
                               brd,
                               type,
                               FunctionType.Damage,
                               DamageType.Fixed,
                               parentDt.Damage * 0.8f,
                               0f,
                               fdt,
                               fpdt,
                               richFxData,
                               prd,
                               0
                           );

        // Index 2 keeps animation, sound and cast lines out of the link's script.
        chainSkill.Init(parentDt.SkillId, subSkillId, ParseRuneSkill.Instance.Fly.GetSubSkillString(dt, 2, 1));
        chainSkill.SkillPerf = new SkillPerfFlyChain(chainSkill);
        parentSkill.SetNextSkill(new SubSkillBase[] { chainSkill });

        if (remainCount - 1 > 0)
        {
            Chain(chainSkill, subSkillId, remainCount - 1, parentDt);
        }
    }

    /// <summary>
    /// Adds a single area follow-up and, unlike Chain, never recurses. The follow-up keeps the
    /// parent's Continue setting and deals 0.6 of the parent's damage, so 50 becomes 30. Its script
    /// is built by this class with index 2, so only start effect, collider and hit lines are
    /// written.
    /// </summary>
    private void Division(SubSkillBase parentSkill, string subSkillId, RuneSkillData parentDt)
    {
        SubSkillBase chainSkill = new SubSkill_Area(((parentDt.PerformanceData as AreaPerformanceRune).Type == (int)AreaPerfType.Continue));

        ElementRuneData erd = new ElementRuneData(
            0,
            0 );

        BuffRuneData brd = new BuffRuneData();
        brd.SetDamageBuff("100", "0", (13).ToString(), "0.5", "0", "0", "0", "0", "1");
            

        AreaRune area = new AreaRune(
            0,
            1,
            2,
            0f,
            0f,
            2f
        );
            

        AreaPerformanceRune areaPerf = new AreaPerformanceRune(
            1,
            0f,
            1);
            
        string areaAnim = "Rune_explosion_001";
        string hit = "Rune_1001_Hit";
        


        // Element types 1 to 5 select the explosion and hit effects; other types keep the type-1
        // defaults assigned above.
        if(parentDt.ElementData.Type == 1)
        {
            areaAnim = "Rune_explosion_001";
            hit = "Rune_1001_Hit";
        }
        else if(parentDt.ElementData.Type == 2)
        {
            areaAnim = "Rune_explosion_002";
            hit = "Rune_2001_Hit";
        }
        else if(parentDt.ElementData.Type == 3)
        {
            areaAnim = "Rune_explosion_003";
            hit = "Rune_3001_Hit";
        }
        else if(parentDt.ElementData.Type == 4)
        {
            areaAnim = "Rune_explosion_004";
            hit = "Rune_4001_Hit";
        }
        else if(parentDt.ElementData.Type == 5)
        {
            areaAnim = "Rune_explosion_005";
            hit = "Rune_5001_Hit";
        }
        RuneFxData runeFxData = new RuneFxData(
                                    string.Empty,
                                    areaAnim,
                                    hit,
                                    0f,
                                    0.2f,
                                    string.Empty,
                                    "0|-1|0",
                                    0,
                                    1f
                                );

        PropertyRuneData prd = new PropertyRuneData();

        RuneSkillData dt = new RuneSkillData(
            string.Empty,
            erd,
            brd,
            RuneSkillType.Area,
            FunctionType.Damage,
            DamageType.Fixed,
            parentDt.Damage * 0.6f,
            0f,
            area,
            areaPerf,
            runeFxData,
            prd,
            0
        );

        chainSkill.Init(parentDt.SkillId, subSkillId, GetSubSkillString(dt, 2, 1));
        chainSkill.SkillPerf = new SkillPerfAreaDivision(parentSkill);
        parentSkill.SetNextSkill(new SubSkillBase[] { chainSkill });
    }

    /// <summary>
    /// Writes the collider line. Continue areas get 0.3 with a trailing 0; every other area type
    /// gets 999 with a trailing 1, and area.StartTime sits between them. The layers are always
    /// LayerManager's player and wall layers joined by "|".
    /// </summary>
    protected override void ParseCollider(StringBuilder stringBuilder, RuneSkillData dt)
    {
        
        var areaPerf = dt.PerformanceData as AreaPerformanceRune;
        var area = dt.ActionData as AreaRune;

        stringBuilder.Append("CheckCollider(103, , , , , ");
        stringBuilder.Append("2");
        stringBuilder.Append(",");
        stringBuilder.Append(LayerManager.LAYER_PLAYER + "|" + LayerManager.LAYER_WALL);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.SkillTarget);
        stringBuilder.Append(",");
        if (areaPerf.Type == (int)AreaPerfType.Continue)
        {
            stringBuilder.Append("0.3");
        }
        else
        {
            stringBuilder.Append("999");
        }
        stringBuilder.Append(",");
        stringBuilder.Append(area.StartTime);
        stringBuilder.Append(",");
        if (areaPerf.Type == (int)AreaPerfType.Continue)
        {
            stringBuilder.Append("0");
        }
        else
        {
            stringBuilder.Append("1");
        }
        stringBuilder.Append(");\n");
    }

    /// <summary>
    /// Writes the hit line: the damage type as an int, the damage, then a fixed 999 where the fly
    /// parser writes its hit count, then the hit effect name and the thrust.
    /// </summary>
    protected override void ParseHitTarget(StringBuilder stringBuilder, RuneSkillData dt)
    {
        stringBuilder.Append("HitTarget(103, , , , , ");
        stringBuilder.Append((int)dt.DamageType);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Damage);
        stringBuilder.Append(",");
        stringBuilder.Append(999);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.RuneFxData.Hit);
        stringBuilder.Append(",");
        stringBuilder.Append(dt.Thrust);
        stringBuilder.Append(");\n");
    }
}
