/*
 * Builds a fixed table of passive skills and their triggers. Init calls one private builder per
 * id. Each builder assembles element, buff, shape, performance, effect and property parts into a
 * RuneSkillData and adds it to ParseSkillTxt.Instance.RuneSkillDic under its id string. It then
 * stores a PassiveConfigItem with the trigger's ConditionType and condition object in Dic under
 * the same id. The builders for 101xxx and 300001 also add the skill data to SubPassiveDic. The
 * shared id string is the only link between this object's trigger data and the skill data held in
 * ParseSkillTxt.Instance, and Dic stays empty until Init runs.
 */
using System.Collections.Generic;
using SkillTrigger;

/// <summary>
/// After Init, this object holds only trigger data. A caller resolving a fired passive reads
/// SkillId from Dic and looks the RuneSkillData up by that same id in ParseSkillTxt.Instance.
/// </summary>
public class PassiveSkillConfig
{
    /// <summary>
    /// A struct, so reading an entry from Dic yields a copy. Assigning Type, Condition or SkillId
    /// on that copy leaves the stored entry unchanged, and a changed entry has to be written back
    /// through the indexer.
    /// </summary>
    public struct PassiveConfigItem
    {
        /// <summary>
        /// Stored separately from Condition rather than derived from it. The constructor takes both
        /// independently, so when an entry is edited the two have to be kept in agreement by hand.
        /// </summary>
        public ConditionType Type;
        public SkillTriggerConditionBase Condition;
        /// <summary>
        /// In every entry built here this equals the Dic key, because each builder passes the same
        /// skilId string to both.
        /// </summary>
        public string SkillId;
        /// <summary>
        /// Copies the three values with no checks, so a null condition or id is stored as given.
        /// </summary>
        public PassiveConfigItem(ConditionType type,SkillTriggerConditionBase condition,string skillId)
        {
            this.Type = type;
            this.Condition = condition;
            this.SkillId = skillId;
        }
    }
    /// <summary>
    /// Keyed by skill id and filled by the builders through Dictionary.Add, which throws
    /// ArgumentException for a key already present. Every builder's id must therefore be distinct,
    /// and a second Init on the same instance would throw at Dic.Add at the latest.
    /// </summary>
    public Dictionary<string, PassiveConfigItem> Dic = new Dictionary<string, PassiveConfigItem>();
    /// <summary>
    /// Does nothing beyond the field initializer, so Dic is empty until Init is called.
    /// </summary>
    public PassiveSkillConfig()
    {

    }
    /// <summary>
    /// Runs the builders in a fixed sequence. Each builder writes to the shared
    /// ParseSkillTxt.Instance dictionaries before its own Dic entry. If one throws partway, the
    /// exception leaves Init, the shared dictionaries can hold ids that Dic lacks, and later
    /// builders never run.
    /// </summary>
    public void Init()
    {
        // No builder reads anything another builder wrote, so the order only decides insertion
        // sequence. A builder that is not called here never registers its id anywhere.
        PassiveId_100001();
        PassiveId_100002();
        PassiveId_100003();
        
        PassiveId_100004();
        PassiveId_100005();
        PassiveId_100006();
        PassiveId_100007();
        PassiveId_100008();
        PassiveId_100009();
        PassiveId_100010();
        PassiveId_100011();
        PassiveId_100012();
        PassiveId_100013();
        PassiveId_100014();
        PassiveId_100015();
        PassiveId_100016();
        PassiveId_100017();
        PassiveId_100018();
        PassiveId_100019();
        PassiveId_100020();
        PassiveId_100021();
        PassiveId_100022();
        PassiveId_100023();
        PassiveId_100024();
        PassiveId_100025();
        PassiveId_100026();
        PassiveId_100027();
        // The 101xxx builders write to ParseSkillTxt.Instance.SubPassiveDic as well as
        // RuneSkillDic. Every one of those called here does so.
        PassiveId_101001();
        PassiveId_101002();
        PassiveId_101003();
        PassiveId_101004();
        PassiveId_101005();
        PassiveId_101006();
        PassiveId_101007();
        PassiveId_101008();
        PassiveId_101009();
        // Although 300001 sits in its own region, it behaves like the 101xxx builders and also
        // adds to SubPassiveDic.
        PassiveId_300001();
    }
    #region 被动
    /// <summary>
    /// An area damage passive of DamageType.Fixed, fired through
    /// SkillTriggerCondition_UseSkillCount built with 3, the only builder using that class. The
    /// shape objects match RuneSkillType.Area. Every builder here pairs its RuneSkillType with one
    /// shape family: Area with AreaRune, Ball with FlyRuneData, Appoint with AppointAction. Change
    /// them together.
    /// </summary>
    private void PassiveId_100001()
    {
        string skilId = "100001";
        // ElementRuneData(0, 0) and a default PropertyRuneData are built identically in every
        // builder, so neither varies between the passives here.
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        // In every builder, SetDamageBuff goes with FunctionType.Damage and SetFunctionBuff goes
        // with FunctionType.Function; keep the pair matched when switching a skill between the
        // two. All nine arguments are strings, so (4).ToString() simply yields "4".
        bData.SetDamageBuff("100", "1", (4).ToString(), "1", "0", "0", "0", "0", "1");
        // AreaPerformanceRune(1, 0, 1) is the same in all three Area builders (100001 to 100003).
        // Only the AreaRune values and the effect names change between them.
        AreaRune aData = new AreaRune(0, 1, 1, 0.5f, 0, 2);
        AreaPerformanceRune paData = new AreaPerformanceRune(1, 0, 1);
        // The second-to-last argument is 0 here and in every other Damage builder, and 1 in every
        // Function builder.
        RuneFxData fData = new RuneFxData("", "Passive_Freeze_1", "Rune_2001_Hit", 0, 0, "", "0|0|0", 0, 1);
        PropertyRuneData pData = new PropertyRuneData();
        // The two numbers after DamageType (10 and 3 here) vary per builder and are passed
        // straight through. The final 0 is the same in every builder.
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Area, FunctionType.Damage, DamageType.Fixed, 10, 3,
            aData, paData, fData, pData, 0);
        // This runs before the Dic.Add below, so any Dic entry exists only after this shared Add
        // for the same id has returned.
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_UseSkillCount condition = new SkillTriggerCondition_UseSkillCount(3);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.UseSkillCount, condition, skilId);
        // A copied builder that keeps an old skilId fails with an exception here at the latest,
        // because Add rejects the duplicate key.
        Dic.Add(skilId, item);
    }

    /// <summary>
    /// Area damage with DamageType.TargetHpPercent and 0.1f. Its AreaRune differs from 100001's
    /// only in the fourth argument (0.1f against 0.5f), and its buff passes "0" and "0.5" where
    /// 100001 passes "4" and "1".
    /// </summary>
    private void PassiveId_100002()
    {
        string skilId = "100002";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetDamageBuff("100", "1", (0).ToString(), "0.5", "0", "0", "0", "0", "1");
        AreaRune aData = new AreaRune(0, 1, 1, 0.1f, 0, 2);
        AreaPerformanceRune paData = new AreaPerformanceRune(1, 0, 1);
        RuneFxData fData = new RuneFxData("", "Passive_Static_0", "Passive_Static_1", 0, 0, "", "0|0|0", 0, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Area, FunctionType.Damage, DamageType.TargetHpPercent, 0.1f, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        // The NoParam class carries only a number. It serves UseSkill here and BeHit, Reborn,
        // HitPlayer and other categories elsewhere, so ConditionType is what tells these triggers
        // apart.
        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.UseSkill, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Area damage with DamageType.TargetMaxHpPercent and 0.15f, fired on ConditionType.KillPlayer
    /// through SkillTriggerCondition_KillPlayer, whose constructor takes no argument. Its buff call
    /// matches 100002 exactly. The AreaRune differs from 100002's in its third and fourth arguments
    /// (2 and 0.3f).
    /// </summary>
    private void PassiveId_100003()
    {
        string skilId = "100003";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetDamageBuff("100", "1", (0).ToString(), "0.5", "0", "0", "0", "0", "1");
        AreaRune aData = new AreaRune(0, 1, 2, 0.3f, 0, 2);
        AreaPerformanceRune paData = new AreaPerformanceRune(1, 0, 1);
        RuneFxData fData = new RuneFxData("", "Passive_Explode_1", "Passive_Explode_1_Hit", 0, 0, "", "0|0|0", 0, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Area, FunctionType.Damage, DamageType.TargetMaxHpPercent, 0.15f, 3,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_KillPlayer condition = new SkillTriggerCondition_KillPlayer();
		PassiveConfigItem item = new PassiveConfigItem(ConditionType.KillPlayer, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// The only Ball skill here, using FlyRuneData and FlyPerformanceRuneData instead of the area
    /// pair. It deals TargetMaxHpPercent damage with 0.1f and fires on BeHit through NoParam built
    /// with 25, rather than the 100 that most NoParam builders pass.
    /// </summary>
    private void PassiveId_100004()
    {
        string skilId = "100004";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetDamageBuff("100", "1", (0).ToString(), "0.5", "0", "0", "0", "0", "1");

        FlyRuneData aData = new FlyRuneData(0, 3, 6, 6, 6, 999, 1);
        // FlyPerformanceRuneData takes its first value as a string, so (12).ToString() supplies
        // "12" while the other arguments stay numeric.
        FlyPerformanceRuneData paData = new FlyPerformanceRuneData((12).ToString(), 1, 1, 0, 0);
        RuneFxData fData = new RuneFxData("", "Passive_Missle_1", "Passive_Missle_1_Hit", 0, 0, "", "0|0|0", 0, 1);

        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Ball, FunctionType.Damage, DamageType.TargetMaxHpPercent, 0.1f, 3,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(25);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.BeHit, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// The first Appoint skill. AppointAction(0, 1) and AppointPerformance(1) are the same in every
    /// Appoint builder below. This Function buff fires on ConditionType.UseSkillBall through
    /// NoParam built with 25, and both numbers after DamageType are 0.
    /// </summary>
    private void PassiveId_100005()
    {
        string skilId = "100005";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", (0).ToString(), (31).ToString(), "0.1", "0", "0", "0", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(25);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.UseSkillBall, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Appoint damage whose SetDamageBuff puts a name, Passive_Silence_1, in its eighth argument.
    /// Its second number after DamageType is 30. It fires on BeHit through NoParam(100).
    /// </summary>
    private void PassiveId_100006()
    {
        string skilId = "100006";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetDamageBuff("100", "1", (13).ToString(), (3).ToString(), "-1", "0", "0", "Passive_Silence_1", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 0, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Damage, DamageType.Fixed, 0, 30,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.BeHit, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A Function buff naming Passive_AttackBuff_1 in its eighth argument, fired on
    /// ConditionType.Reborn. 100008 has the same trigger and the same effect data.
    /// </summary>
    private void PassiveId_100007()
    {
        string skilId = "100007";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", (0).ToString(), (33).ToString(), "-1", "0.5", "0", "0.01", "Passive_AttackBuff_1", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Same Reborn trigger and effect data as 100007. Its buff passes "-1" for both the fourth and
    /// fifth arguments and "0" where 100007 gives a name.
    /// </summary>
    private void PassiveId_100008()
    {
        string skilId = "100008";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", (0).ToString(), (38).ToString(), "-1", "-1", "0", "0.005", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A Function buff on UseSkill that reuses the Passive_AttackBuff_1 name from 100007. Its last
    /// buff argument is "3", where most builders pass "1".
    /// </summary>
    private void PassiveId_100009()
    {
        string skilId = "100009";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", (0).ToString(), (35).ToString(), "9", "-1", "0", "0.1", "Passive_AttackBuff_1", "3");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.UseSkill, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Repeats through SkillTriggerCondition_TimeCountDown built with 3. 100018 is the only other
    /// TimeCountDown passive.
    /// </summary>
    private void PassiveId_100010()//三秒回血 (19是回血，21是回蓝)
    {
        string skilId = "100010";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        // Packs two buffs into one call, and each of the nine arguments carries exactly two
        // pipe-separated parts in the same order. An int plus a string concatenates, so 0+"|"+0
        // becomes "0|0" and (19) + "|" + (21) becomes "19|21". The part counts are kept equal
        // across all nine arguments.
        bData.SetFunctionBuff("100"+"|"+"100", 0+"|"+0, (19) + "|" + (21) , "0.1" + "|" + "0.1", "0" + "|" + "-1", "0" + "|" + "0", "0" + "|" + "5", "0|0", "1" + "|" + "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "Passive_Heal_1", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_TimeCountDown condition = new SkillTriggerCondition_TimeCountDown(3);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.TimeCountDown, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Pairs ConditionType.KillPlayer with a NoParam condition built with 100, where 100003, 100012
    /// and 100016 use SkillTriggerCondition_KillPlayer. The Type field and the condition object are
    /// set independently. The last buff argument is "10".
    /// </summary>
    private void PassiveId_100011()
    {
        string skilId = "100011";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", (0).ToString(), (36).ToString(), "-1", "0.5", "0", "0.03", "0", "10");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.KillPlayer, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Fires on KillPlayer through SkillTriggerCondition_KillPlayer. The buff's sixth argument,
    /// (8).ToString(), gives "8", and 100023 is the only other builder with a non-zero sixth
    /// argument. Its second number after DamageType is 10.
    /// </summary>
    private void PassiveId_100012()
    {
        string skilId = "100012";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", (0).ToString(), (21).ToString(), "0.1", "-1", (8).ToString(), "0.5", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 10,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_KillPlayer condition = new SkillTriggerCondition_KillPlayer();
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.KillPlayer, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A Function buff on ConditionType.BelowHp through SkillTriggerCondition_BelowHp built with
    /// 0.3f. Its eighth buff argument is the numeric string "4002", where other builders put a name
    /// or "0".
    /// </summary>
    private void PassiveId_100013()//进入瘫痪状态
    {
        string skilId = "100013";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (46).ToString(), "3", "-1", "0", "1", "4002", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 30,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_BelowHp condition = new SkillTriggerCondition_BelowHp(0.3f);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.BelowHp, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Appoint damage with the same buff arguments as 100001, fired on
    /// ConditionType.HitPlayerWhenHeSlowDown through SkillTriggerCondition_HitPlayerWhenSlowDown.
    /// The enum member and the class are spelled differently, so search for both when tracing this
    /// trigger.
    /// </summary>
    private void PassiveId_100014()
    {
        string skilId = "100014";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetDamageBuff("100", "1", (4).ToString(), "1", "0", "0", "0", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 0, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Damage, DamageType.Fixed, 0, 10,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_HitPlayerWhenSlowDown condition = new SkillTriggerCondition_HitPlayerWhenSlowDown(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.HitPlayerWhenHeSlowDown, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A Function buff on BeHit through NoParam(100). Its second number after DamageType is 15, a
    /// value no other builder uses in that position.
    /// </summary>
    private void PassiveId_100015()
    {
        string skilId = "100015";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (7).ToString(), "3", "-1", "0", "15", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 15,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.BeHit, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A KillPlayer passive using the dedicated condition class. 100027 passes the same buff values
    /// except the seventh ("0.5" there, "2" here), but fires on BeHit and has 0 instead of 10 after
    /// DamageType.
    /// </summary>
    private void PassiveId_100016()
    {
        string skilId = "100016";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (28).ToString(), "0.1", "0", "0", "2", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 10,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_KillPlayer condition = new SkillTriggerCondition_KillPlayer();
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.KillPlayer, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Triggered by SkillTriggerCondition_SomeoneDeadInRange built with 10, the only builder using
    /// that class. Its buff differs from 100025's only in the seventh argument (0.05 against 0.1),
    /// and the two differ in trigger.
    /// </summary>
    private void PassiveId_100017()
    {
        string skilId = "100017";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (32).ToString(), "10", "-1", "0", "0.05", "0", "3");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 10,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_SomeoneDeadInRange condition = new SkillTriggerCondition_SomeoneDeadInRange(10);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.SomeoneDeadInRange, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Repeats through SkillTriggerCondition_TimeCountDown built with 2 and names Passive_Shield_2
    /// in the buff's eighth argument.
    /// </summary>
    private void PassiveId_100018()
    {
        string skilId = "100018";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (34).ToString(), "-1", "-1", "0", "15", "Passive_Shield_2", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 10,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_TimeCountDown condition = new SkillTriggerCondition_TimeCountDown(2);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.TimeCountDown, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Appoint damage fired on ConditionType.HitPlayer. Its last buff argument is "10", matched
    /// only by 100011.
    /// </summary>
    private void PassiveId_100019()
    {
        string skilId = "100019";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetDamageBuff("100", "1", (3).ToString(), "5", "1", "0", "2", "0", "10");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 0, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Damage, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.HitPlayer, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// One of four UseSkill passives, together with 100002, 100009 and 100022, all built on
    /// NoParam(100).
    /// </summary>
    private void PassiveId_100020()
    {
        string skilId = "100020";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (29).ToString(), "0.1", "0", "0", "0.5", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.UseSkill, condition, skilId);
        Dic.Add(skilId, item);
    } 
    /// <summary>
    /// Fires on ConditionType.InGrassOrLava and, like 100010, packs two buffs into one call. Here
    /// the eighth argument is "B_002|0", so only its first part carries a name.
    /// </summary>
    private void PassiveId_100021()//草丛藏匿
    {
        string skilId = "100021";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        // Concatenation gives "100|100", "32|16" from (32)+"|"+(16), and "0.5|0.3", each with two
        // parts like 100010's arguments.
        bData.SetFunctionBuff("100"+"|"+"100", "0"+"|"+"0", (32)+"|"+(16), "-1"+"|"+"-1", "-1"+"|"+"-1", "0"+"|"+"0", "0.5"+"|"+"0.3", "B_002|0", "1"+"|"+"1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.InGrassOrLava, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A UseSkill Function buff whose fifth argument is "999". 100024 and 100026 share that value.
    /// </summary>
    private void PassiveId_100022()
    {
        string skilId = "100022";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (21).ToString(), "0.1", "999", "0", "10", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.UseSkill, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A BelowHp passive built with 0.5f. 100013, built with 0.3f, is the other BelowHp entry, and
    /// both set 30 as the second number after DamageType.
    /// </summary>
    private void PassiveId_100023()//背水一战
    {
        string skilId = "100023";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (21).ToString(), "6", "1", (8).ToString(), "0.05", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 30,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_BelowHp condition = new SkillTriggerCondition_BelowHp(0.5f);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.BelowHp, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// The only builder using ConditionType.WhenSkillCD. "999" fills both the fifth and seventh
    /// buff arguments.
    /// </summary>
    private void PassiveId_100024()
    {
        string skilId = "100024";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (30).ToString(), "0.1", "999", "0", "999", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 10,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.WhenSkillCD, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A HitPlayer passive that repeats 100017's buff except for the seventh argument ("0.1" here)
    /// and the trigger.
    /// </summary>
    private void PassiveId_100025()
    {
        string skilId = "100025";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (32).ToString(), "10", "-1", "0", "0.1", "0", "3");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.HitPlayer, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A Reborn passive and the only Function builder whose first number after DamageType is
    /// non-zero (10).
    /// </summary>
    private void PassiveId_100026()
    {
        string skilId = "100026";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (39).ToString(), "-1", "999", "0", "0.3", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 10, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// A BeHit passive through NoParam built with 25, as in 100004. See 100016 for the nearly
    /// identical buff values.
    /// </summary>
    private void PassiveId_100027()
    {
        string skilId = "100027";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (28).ToString(), "0.1", "0", "0", "0.5", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(25);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.BeHit, condition, skilId);
        Dic.Add(skilId, item);
    }
    #endregion

    #region 子技能
    /// <summary>
    /// Every builder from 101001 to 101009 uses ConditionType.Reborn with NoParam(100), passes "-1"
    /// as the buff's fourth argument and "999" as its last. They differ mainly in the buff type and
    /// the seventh argument (35 and 0.1 here).
    /// </summary>
    private void PassiveId_101001()
    {
        string skilId = "101001";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (35).ToString(), "-1", "-1", "0", "0.1", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        // Registers the id in the second shared dictionary under the same key, still before the
        // Dic entry is added.
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Differs from 101001 only in the buff type (41 against 35).
    /// </summary>
    private void PassiveId_101002()
    {
        string skilId = "101002";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (41).ToString(), "-1", "-1", "0", "0.1", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Buff type 40 with "0.05" as the seventh argument; otherwise the same as 101001.
    /// </summary>
    private void PassiveId_101003()
    {
        string skilId = "101003";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (40).ToString(), "-1", "-1", "0", "0.05", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Buff type 16 with "0.1"; otherwise the same as 101001.
    /// </summary>
    private void PassiveId_101004()
    {
        string skilId = "101004";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (16).ToString(), "-1", "-1", "0", "0.1", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Buff type 42; otherwise the same as 101001.
    /// </summary>
    private void PassiveId_101005()
    {
        string skilId = "101005";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        // This one calls RuneSkillDic.Add and SubPassiveDic.Add.
        bData.SetFunctionBuff("100", "0", (42).ToString(), "-1", "-1", "0", "0.1", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// The one sub-skill with a fifth argument of "1" instead of "-1" and a seventh of "2". Its
    /// sixth argument is (0).ToString(), the same text "0" as the literal used elsewhere.
    /// </summary>
    private void PassiveId_101006()
    {
        string skilId = "101006";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (21).ToString(), "-1", "1", (0).ToString(), "2", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Buff type 32 with "0.1"; otherwise the same as 101001.
    /// </summary>
    private void PassiveId_101007()
    {
        string skilId = "101007";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (32).ToString(), "-1", "-1", "0", "0.1", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Buff type 43 with "0.5" as the seventh argument; otherwise the same as 101001.
    /// </summary>
    private void PassiveId_101008()
    {
        string skilId = "101008";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (43).ToString(), "-1", "-1", "0", "0.5", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    /// <summary>
    /// Buff type 44 with "0.2" as the seventh argument; otherwise the same as 101001.
    /// </summary>
    private void PassiveId_101009()
    {
        string skilId = "101009";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetFunctionBuff("100", "0", (44).ToString(), "-1", "-1", "0", "0.2", "0", "999");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 1, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Function, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.Reborn, condition, skilId);
        Dic.Add(skilId, item);
    }
    #endregion

    #region 符文
    /// <summary>
    /// Appoint damage on BeHit through NoParam(100), with SetDamageBuff values "0.01" in the fifth
    /// argument and "15" in the seventh.
    /// </summary>
    private void PassiveId_300001()
    {
        string skilId = "300001";
        ElementRuneData eData = new ElementRuneData(0, 0);
        BuffRuneData bData = new BuffRuneData();
        bData.SetDamageBuff("100", "1", (15).ToString(), "1", "0.01", "0", "15", "0", "1");
        AppointAction aData = new AppointAction(0, 1);
        AppointPerformance paData = new AppointPerformance(1);
        RuneFxData fData = new RuneFxData("", "", "", 0, 0, "", "0|0|0", 0, 1);
        PropertyRuneData pData = new PropertyRuneData();
        RuneSkillData sData = new RuneSkillData(skilId, eData, bData,
            RuneSkillType.Appoint, FunctionType.Damage, DamageType.Fixed, 0, 0,
            aData, paData, fData, pData, 0);
        ParseSkillTxt.Instance.RuneSkillDic.Add(skilId, sData);
        // Added to SubPassiveDic like the 101xxx sub-skills, even though it sits in a separate
        // region; unlike those it is a Damage skill.
        ParseSkillTxt.Instance.SubPassiveDic.Add(skilId, sData);

        SkillTriggerCondition_NoParam condition = new SkillTriggerCondition_NoParam(100);
        PassiveConfigItem item = new PassiveConfigItem(ConditionType.BeHit, condition, skilId);
        Dic.Add(skilId, item);
    }
    #endregion
}
