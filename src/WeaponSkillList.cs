/*
 * Registers a fixed set of weapon skills in two shared singletons. Each builder method assembles a
 * RuneSkillData from element, buff, special-behaviour, effect and property parts. It adds that
 * object to ParseSkillTxt.Instance.RuneSkillDic under the skill's ID string, then fills a
 * RefRuneSkillData record and adds it to
 * BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList. Init is the only entry point and
 * runs the builders in a fixed order, so records reach refList in that order. A skill's two
 * entries are tied by one number: the dictionary key string and the int parsed from it. Some
 * values are set on the record and then copied onto the skill data so the two agree.
 */
using SkillTrigger;

/// <summary>
/// Keeps no state of its own; everything it builds is stored in the two singletons it writes to.
/// </summary>
public class WeaponSkillList
{
    /// <summary>
    /// Does nothing, so no skill is registered until Init is called.
    /// </summary>
    public WeaponSkillList()
    {
    }

    /// <summary>
    /// Calls every builder once, top to bottom. The builders only add entries and never check for
    /// existing ones, so each call to Init adds all of these IDs again. Moving a call changes where
    /// that skill's record lands in refList.
    /// </summary>
    public void Init()
    {
        SKill_30000001();
        SKill_30000002();
        SKill_30000003();
        SKill_30000004();
        SKill_30000005();
        SKill_30000006();
        SKill_30000007();
        SKill_30000008();
        SKill_30000010();
        SKill_30000011();
        SKill_30000012();
        SKill_30000013();
        SKill_30000014();
        SKill_30000015();
        SKill_30000016();
        SKill_30000017();
        SKill_30000018();
        SKill_30000019();
        SKill_30000020();
        SKill_30000021();
    }

    #region Skill

    /// <summary>
    /// Builds skill 30000001. Unlike every later builder it never sets StartSize, so the record
    /// keeps the type's default and Data.PointerWidth is not assigned here. Its effect set names
    /// only a projectile, with empty cast and hit names.
    /// </summary>
    private void SKill_30000001()
    {
        string PatchStr = "30000001";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 1);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 6, 2, 0);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "Rune_2009_Projectile", string.Empty, 0.0f, 0.0f, "skill2", "0|0|0", 0, 1);
        PropertyRuneData Pro = new PropertyRuneData();
        // The Special part goes in its own slot and the slot after it is passed null. The other
        // arguments are literals kept per skill, so two builders can differ only in these numbers.
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 8, 0.5f, Special, null, Fx, Pro, 8001);//CD为0会直接读取外部数据表格 

        // Data is registered here, before InitThrust and SkillLvls are assigned on the same
        // variable further down. Any new field should be set on Data in the same way, not on a
        // fresh object.
        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        // For example int.Parse("30000001") gives 30000001, so the record's Id and the dictionary
        // key name the same skill. PatchStr must stay pure digits within int range, or int.Parse
        // throws and the rest of Init does not run.
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_008";//图标
        re.BuffIcon = string.Empty;
        // Reads CD back from the constructed Data instead of repeating a literal, so BaseCd
        // follows whatever value the constructor stored.
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 12;//发射力度
        // The thrust value 12 is set once on the record and copied to Data.InitThrust. Edit
        // re.Thrust, and both sides change together.
        Data.InitThrust = re.Thrust;
        // A single-element array: this skill lists only Size as an upgrade attribute.
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size };//升级属性,需对应服务器技能表格
        // The record is added last, after all its fields are filled.
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000002. It follows the same pattern and also sets sound keys and a StartSize,
    /// which later builders repeat.
    /// </summary>
    private void SKill_30000002()
    {
        string PatchStr = "30000002";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 0);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 6);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "SpinPortalGold", "ExplosionNovaSmallFire", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        // FxSound and HitSound are plain strings assigned after the effect object is built. Here
        // they hold numeric text, while some builders use named keys such as "hitSound_2", so the
        // fields accept either form.
        Fx.FxSound = "2";
        Fx.HitSound = "1004";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0.5f, Special, null, Fx, Pro, 8002);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_009";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 6;//发射力度
        Data.InitThrust = re.Thrust;
        // StartSize 1.4 is copied to Data.PointerWidth in the next line, the same way Thrust is
        // copied to InitThrust. Set both lines together when adding a skill.
        re.StartSize = 1.4f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        // Lists three upgrade attributes, Size, Speed and Distance, in that order.
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000003. Its Special part and effect offset "0|0|0.7" match 30000002, and it
    /// differs in element, effect names, sounds, thrust 8 and StartSize 0.9.
    /// </summary>
    private void SKill_30000003()
    {
        string PatchStr = "30000003";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 0);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 6);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        // Cast effect is empty; only projectile and hit effect names are given, followed by the
        // same numeric and "skill2" arguments used throughout.
        RuneFxData Fx = new RuneFxData(string.Empty, "Fireball_new01", "Rune_1001_Hit", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "1";
        Fx.HitSound = "1001";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 8, 0.5f, Special, null, Fx, Pro, 8003);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_013";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 8;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000004. It uses element value 6 and a Special part whose second argument is
    /// 6, and it fires in repeats set right after.
    /// </summary>
    private void SKill_30000004()
    {
        string PatchStr = "30000004";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 6);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 6, 4, 7, 7, 7);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>
        // Mutiple and MutipleInterval are set on Special after construction. 30000007 uses the
        // same pair of values, 3 and 0.1.
        Special.Mutiple = 3;
        Special.MutipleInterval = 0.1f;
        RuneFxData Fx = new RuneFxData(string.Empty, "MagicMissileSoftGreen", "ExplosionNovaSmallGreen", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "9";
        Fx.HitSound = "1006";
        PropertyRuneData Pro = new PropertyRuneData();
        // The final constructor argument here is 80041, while neighbouring builders pass 8001 to
        // 8021 matching their own ID.
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 2, 0.5f, Special, null, Fx, Pro, 80041);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_019";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 6;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.6f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        // PerfCount joins Size and Distance here, while Speed is left out.
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Distance, RuneSkillData.SkillLvlUp.PerfCount };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000005. It sets Mutiple to 8 but never assigns MutipleInterval, so that field
    /// keeps whatever value the constructor gives it.
    /// </summary>
    private void SKill_30000005()
    {
        string PatchStr = "30000005";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 2);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 9, 5, 5);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>
        Special.Mutiple = 8;
        // One of three builders, with 30000010 and 30000011, that name a cast effect as the first
        // argument instead of string.Empty.
        RuneFxData Fx = new RuneFxData("Rune_2001_Cast", "Rune_2001_Projectile", "Rune_2001_Hit", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        // FxSound reuses the skill's own ID string "30000005", and 30000010 does the same with its
        // ID. HitSound is a named key rather than numeric text.
        Fx.FxSound = "30000005";
        Fx.HitSound = "hitSound_2";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0.5f, Special, null, Fx, Pro, 8005);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_018";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 8;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.6f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000006 with element value 5. It has a plain Special part (last argument 13)
    /// and no repeat settings.
    /// </summary>
    private void SKill_30000006()
    {
        string PatchStr = "30000006";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 5);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 13);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "ShadowMissile", "ShadowExplosion", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "10";
        Fx.HitSound = "1007";
        PropertyRuneData Pro = new PropertyRuneData();
        // The cooldown argument 8 is the value that later comes back as Data.CD for BaseCd.
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 8, 0.5f, Special, null, Fx, Pro, 8006);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_020";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 8;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.8f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000007. Besides the shared repeat values it uses element 2 and a Special part
    /// whose second argument is 6, like 30000004.
    /// </summary>
    private void SKill_30000007()
    {
        string PatchStr = "30000007";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 2);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 6, 4, 8, 6, 6);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>
        Special.Mutiple = 3;
        Special.MutipleInterval = 0.1f;
        RuneFxData Fx = new RuneFxData(string.Empty, "FrostMissileBlue", "FrostExplosionBlue", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "4";
        Fx.HitSound = "1002";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0.5f, Special, null, Fx, Pro, 8007);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_021";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 6;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        // One of two builders, the other being 30000021, that list all four upgrade attributes:
        // Size, Speed, Distance and PerfCount.
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance, RuneSkillData.SkillLvlUp.PerfCount };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000008. It sets MutipleInterval to 0.3 without setting Mutiple, and it uses
    /// the offset string "0|1|0" and no hit effect name.
    /// </summary>
    private void SKill_30000008()
    {
        string PatchStr = "30000008";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 0);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 8);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>
        Special.MutipleInterval = 0.3f;
        RuneFxData Fx = new RuneFxData(string.Empty, "FireballMissilePink2", string.Empty, 0.0f, 0.0f, "skill2", "0|1|0", 0, 1);
        Fx.FxSound = "6";
        Fx.HitSound = "1005";
        PropertyRuneData Pro = new PropertyRuneData();
        // Passes 0f where builders 30000001 to 30000007 pass 0.5f, as do all builders from
        // 30000015 on.
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8008);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_024";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 4;//发射力度
        Data.InitThrust = re.Thrust;
        // StartSize 1.6 is the largest here, and thrust 4 the smallest.
        re.StartSize = 1.6f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000010. It sets Mutiple to 3 with no interval, like 30000005's single Mutiple
    /// assignment, and names cast, projectile and hit effects.
    /// </summary>
    private void SKill_30000010()
    {
        string PatchStr = "30000010";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 0);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 9, 6, 4);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>
        Special.Mutiple = 3;
        RuneFxData Fx = new RuneFxData("Rune_1001_Cast", "Rune_2020_Projectile", "Rune_1001_Hit", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "30000010";
        Fx.HitSound = "hitSound_1";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 6, 0.5f, Special, null, Fx, Pro, 8010);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_015";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 8;//发射力度
        Data.InitThrust = re.Thrust;
        // StartSize 0.3 is the smallest value any builder sets. It is copied to PointerWidth just
        // below.
        re.StartSize = 0.3f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000011 with no element value, a Special part ending 5, 6, 6 and a full
    /// cast/projectile/hit effect set.
    /// </summary>
    private void SKill_30000011()
    {
        string PatchStr = "30000011";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 0);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 5, 6, 6);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData("Rune_5001_Cast", "Rune_2021_Projectile", "Rune_5001_Hit", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "19";
        Fx.HitSound = "1005";
        PropertyRuneData Pro = new PropertyRuneData();
        // The same argument layout as every other builder: ID, parts, type enums, two numbers,
        // Special, null, Fx, Pro, and a final integer.
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 8, 0.5f, Special, null, Fx, Pro, 8011);

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_017";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 8;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 1.4f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000012 with element 2 and thrust 7. From here to the end most records reuse
    /// "Icon_Weapon_011".
    /// </summary>
    private void SKill_30000012()
    {
        string PatchStr = "30000012";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 2);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 5, 10);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        // FxSound "4" and HitSound "1002" repeat the pair used by 30000007 and 30000016.
        RuneFxData Fx = new RuneFxData(string.Empty, "RocketMissileBlue", "ExplosionRoundBlue", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "4";
        Fx.HitSound = "1002";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0.5f, Special, null, Fx, Pro, 8012);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 7;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000013. Its record values (icon, thrust 7, StartSize 0.9) match 30000012, and
    /// only its element, Special part and effects differ.
    /// </summary>
    private void SKill_30000013()
    {
        string PatchStr = "30000013";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 1);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 7, 8);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "StormMissile", "BulletExplosionRed", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "23";
        Fx.HitSound = "1007";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0.5f, Special, null, Fx, Pro, 8013);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 7;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        // The trailing comma inside the initializer is legal C# and still yields a one-element
        // array holding Size.
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000014, the only builder that configures pointer and starting-buff data on
    /// its Special part. It also passes 5f in the slot where others pass 0.5f or 0f.
    /// </summary>
    private void SKill_30000014()
    {
        string PatchStr = "30000014";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 0);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 9, 8);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>
        // SetPointer takes three integers and runs before SetStartBuff. Neither method is called
        // by any other builder.
        Special.SetPointer(5, 8, 8);
        // Every argument is a string of three pipe-separated fields, and "||" gives three empty
        // fields. The second is built by concatenation: 11 + "|" already becomes the string "11|"
        // because one operand is a string, so the result is "11|5|19".
        Special.SetStartBuff("0|0|0", 11 + "|" + 5 + "|" + 19,
            "0.8|0.8|0.1", "0.01|-1|-1", "0|0|0", "12|0|0", "||", "1|1|1");
        RuneFxData Fx = new RuneFxData(string.Empty, "Rune_7001_Projectile_1", "Rune_2001_Hit", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        // FxSound uses the named key "Sprint_1" rather than numeric text.
        Fx.FxSound = "Sprint_1";
        Fx.HitSound = "hitSound_1";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 5f, Special, null, Fx, Pro, 8014);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 7;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000015 with element 5. Its Special part ends with 2, the lowest last argument
    /// among the builders.
    /// </summary>
    private void SKill_30000015()
    {
        string PatchStr = "30000015";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 5);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 2);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "LightningMissilePink", "ExplosionNovaSmallPink", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "3";
        Fx.HitSound = "1005";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8015);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 7;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        // Pairs Size with PerfCount, as 30000016 does.
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.PerfCount };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000016 with element 2. It has the same record values as 30000015 and differs
    /// only in element and effect choice.
    /// </summary>
    private void SKill_30000016()
    {
        string PatchStr = "30000016";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 2);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 8);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        // Reuses the hit effect name "FrostExplosionBlue" from 30000007.
        RuneFxData Fx = new RuneFxData(string.Empty, "PowerOrbFrostElemental", "FrostExplosionBlue", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "4";
        Fx.HitSound = "1002";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8016);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 7;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.PerfCount };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000017 with element 1 and thrust 10. It is the only builder with a negative
    /// value in its offset string.
    /// </summary>
    private void SKill_30000017()
    {
        string PatchStr = "30000017";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 1);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 8);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        // The offset string "0|0|-0.4" replaces the usual "0|0|0.7". Its fields are separated by
        // pipes like the other string lists in this class.
        RuneFxData Fx = new RuneFxData(string.Empty, "Whirlwind", "FireBall_new01_explision", 0.0f, 0.0f, "skill2", "0|0|-0.4", 0, 1);
        Fx.FxSound = "14";
        Fx.HitSound = "1008";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8017);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 10;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Distance };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000018. Its Special part uses 10 for both of its last two arguments, and
    /// thrust is 10.
    /// </summary>
    private void SKill_30000018()
    {
        string PatchStr = "30000018";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 1);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 10, 10);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "MagicMissileFire", "MagicExplosionPink", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "1";
        Fx.HitSound = "1001";
        PropertyRuneData Pro = new PropertyRuneData();
        // Passes 0f, like 30000015 and later, and the final argument 8018 matches its ID.
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8018);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 10;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000019 with element 1. Apart from its effects and sounds it mirrors
    /// 30000018's record values: thrust 10, StartSize 0.9 and Size only.
    /// </summary>
    private void SKill_30000019()
    {
        string PatchStr = "30000019";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 1);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 6, 8);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "Fireball_new02", "SmallExplosionFire", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "17";
        Fx.HitSound = "1001";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8019);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 10;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000020 with element 1. Its Special part ends 8, 10, and it reuses the hit
    /// effect name of 30000017.
    /// </summary>
    private void SKill_30000020()
    {
        string PatchStr = "30000020";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 1);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 8, 10);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "RocketMissilerRed", "FireBall_new01_explision", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "18";
        // HitSound "1009" appears only here.
        Fx.HitSound = "1009";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8020);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        re.Thrust = 10;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);

    }
    /// <summary>
    /// Builds skill 30000021, the last in Init's order, so its record is appended to refList after
    /// all the others.
    /// </summary>
    private void SKill_30000021()
    {
        string PatchStr = "30000021";//<技能ID,SkillID>
        ElementRuneData Element = new ElementRuneData(0, 1);//技能附加临时属性<基础属性(id对应库表),元素(id对应库表)> 不附加属性该项选0
        BuffRuneData Buff = new BuffRuneData();
        //类型为Buff可以给自己附加BUFF效果

        SpecialRuneData Special = new SpecialRuneData(0, 0, 4, 1, 9, 8);//行为类 <类型,行为中的Buff(附加数值),触及范围,按照资源规则填写,持续时间,cd>

        RuneFxData Fx = new RuneFxData(string.Empty, "NovaMissileSmallFire_1", "Rune_1001_Hit", 0.0f, 0.0f, "skill2", "0|0|0.7", 0, 1);
        Fx.FxSound = "20";
        Fx.HitSound = "1007";
        PropertyRuneData Pro = new PropertyRuneData();
        RuneSkillData Data = new RuneSkillData(PatchStr, Element, Buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 4, 0f, Special, null, Fx, Pro, 8021);//CD为0会直接读取外部数据表格 

        ParseSkillTxt.Instance.RuneSkillDic.Add(PatchStr, Data);
        //增加库表数据 请在末尾增加，避免错位
        RefRuneSkillData re = new RefRuneSkillData();
        re.Id = int.Parse(PatchStr);//映射键 (键与SkillData里面保删)
        re.Icon = "Icon_Weapon_011";//图标
        re.BuffIcon = string.Empty;
        re.BaseCd = Data.CD;//基础CD
        // Thrust 7 here, unlike the 10 used by 30000017 to 30000020, and it is copied into
        // InitThrust as in every builder.
        re.Thrust = 7;//发射力度
        Data.InitThrust = re.Thrust;
        re.StartSize = 0.9f;//打击判定大小
        Data.PointerWidth = re.StartSize;
        Data.SkillLvls = new RuneSkillData.SkillLvlUp[] { RuneSkillData.SkillLvlUp.Size, RuneSkillData.SkillLvlUp.Speed, RuneSkillData.SkillLvlUp.Distance, RuneSkillData.SkillLvlUp.PerfCount };//升级属性,需对应服务器技能表格
        BaseRefDataSingleton<RefRuneSkillDataList>.Instance.refList.Add(re);
    }

    #endregion
}
