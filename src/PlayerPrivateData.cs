/*
 * Holds one player's match state: identity, level and score values, skill id lists, combat rate
 * modifiers and per-life kill tracking. The JsonValue constructor reads the same keys that ToJson
 * writes, so these values can be sent and rebuilt; the rate modifiers, DamageList and Rank are not
 * part of that payload. Numeric stats use the anti-cheat library's Obscured types, and ToJson
 * writes their decrypted values. OnReborn clears per-life data, and AddContinuousKill keeps a kill
 * streak whose reset is scheduled through MgrTimeDelegate.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class PlayerPrivateData
{
    public CharacterBaseCtrl BaseCtrl;

    public string NickName = string.Empty;

    public ObscuredInt Level = 1;

    public ObscuredInt Stars = 1;

    public ObscuredInt PlayerExp = 0;

    public ObscuredInt PlayerScore = 0;

    public ObscuredInt Rank = 0;

    public ObscuredFloat playerScaleRate = 1;

    public ObscuredFloat Occupation;

    public bool isRobot;

    public bool isCreated;

    public int Ping;

    public ObscuredLong playerMaxExp;

    public bool isConnected;

    public string PlayerID;

    public int HeroID;

    public int TeamID;

    public ObscuredInt WorldRankScore = 0;

    public List<int> SkillIDList = new List<int>();

    public List<string> RuneSkillIDList = new List<string>();

    public List<int> passiveSkillIdList = new List<int>();

    public List<string> PassiveSkillList = new List<string>();

    public ObscuredInt playerMaxHealth = 0;
    public ObscuredInt playerMaxAp = 0;
    public ObscuredInt playerMaxArmor = 0;

    public ObscuredFloat playerReduceRate = 0;
    public ObscuredFloat playerBuffReduceRate = 0;
    public ObscuredFloat playerBuffInCrease = 0;
    public ObscuredFloat playerSpeedRate = 0;
    public ObscuredFloat playerApRate = 1;
    public ObscuredFloat playerCoolCDRate = 0;
    public ObscuredFloat playerDoubleRate = 0;
    public ObscuredFloat playerVampireRate = 0;
    public ObscuredInt playerRegionValue = 0;
    public ObscuredFloat playerBloodRate = 0;
    public ObscuredFloat playerExpRate = 0;
    public ObscuredFloat player_5011_Rate = 0;
    public ObscuredFloat player_5012_Rate = 0;
    public ObscuredFloat player_5013_Rate = 0;
    public ObscuredInt player_5014_Value = 0;
    public ObscuredInt player_5015_Value = 0;
    public ObscuredInt WeaponId;

    public int wasKilledTime = 0;

    public int ContinuousKill = 0;

    public int heroPassiveSkillID;

    //职业点
    public int PassivePoint = 0;

    /// <summary>
    /// Index 0 holds kills, 1 deaths and 2 assists, matching the labels ToString prints.
    /// </summary>
    public int[] ScoreArray = new int[3];

    public Dictionary<string, int> DamageList = new Dictionary<string, int>();

    /// <summary>
    /// "0" means no killer is recorded; lastHitPlayerID uses the same marker, and OnReborn restores
    /// both.
    /// </summary>
    public string wasKilledby_ID = "0";

    public string lastHitPlayerID = "0";

    /// <summary>
    /// Handle of the pending streak-reset timer from MgrTimeDelegate; 0 means none has been
    /// registered yet.
    /// </summary>
    private int CommonTimeIndex = 0;

    public PlayerPrivateData()
    {
    }

    /// <summary>
    /// Rank is not in the payload and is always set to 0 here.
    /// </summary>
    public PlayerPrivateData(JsonValue _json)
    {
        this.Rank = 0;

        this.PlayerID = _json.Get("PlayerID").GetString();
        this.NickName = _json.Get("NickName").GetString();

        this.HeroID = _json.Get("HeroID").GetInt();
        this.TeamID = _json.Get("TeamID").GetInt();

        // 角色数据
        this.Level = _json.Get("Level").GetInt();
        this.Occupation = _json.Get("Occupation").GetFloat();
        this.PlayerExp = _json.Get("PlayerExp").GetInt();
        this.PlayerScore = _json.Get("PlayerScore").GetInt();

        this.isRobot = _json.Get("isRobot").GetBoolean();
        this.isCreated = _json.Get("isCreated").GetBoolean();

        this.WorldRankScore = _json.Get("WorldRankScore").GetInt();


        this.PassivePoint = _json.Get("PassivePoint").GetInt();
        // The lists and ScoreArray are passed by ref, so the helper can replace the instance and
        // not only fill its contents.
        JsonUtilityPlus.CopyJsonToIntList(_json.Get("SkillIDList"), ref SkillIDList);
        JsonUtilityPlus.CopyJsonToStringList(_json.Get("RuneSkillIDList"), ref RuneSkillIDList);
        JsonUtilityPlus.CopyJsonToIntList(_json.Get("passiveSkillIdList"), ref passiveSkillIdList);

        JsonUtilityPlus.CopyJsonToIntList(_json.Get("ScoreArray"), ref this.ScoreArray);
    }

    /// <summary>
    /// Clears only per-life state on respawn: damage record, killer id, kill streak and last
    /// hitter. Level, scores and skills are kept.
    /// </summary>
    public void OnReborn()
    {
        DamageList.Clear();
        wasKilledby_ID = "0";
        ContinuousKill = 0;
        lastHitPlayerID = "0";
    }

    public override string ToString()
    {
        // Needs ScoreArray to have at least three entries; for example kills 2, deaths 1, assists
        // 4 print the nickname, then 击杀:2, 死亡:1 and 助攻:4 separated by tabs.
        return string.Concat(new object[] { this.NickName, "\t\t击杀:", this.ScoreArray[0], "\t死亡:", this.ScoreArray[1], "\t助攻:", this.ScoreArray[2] });
    }

    public JsonValue ToJson()
    {
        JsonValue json = new JsonValue();

        json.Add("PlayerID", this.PlayerID);
        json.Add("NickName", this.NickName);

        json.Add("HeroID", this.HeroID);
        json.Add("TeamID", this.TeamID);

        // 角色数据
        json.Add("Level", Level.GetDecrypted());
        json.Add("Occupation", Occupation.GetDecrypted());
        json.Add("PlayerExp", PlayerExp.GetDecrypted());
        json.Add("PlayerScore", PlayerScore.GetDecrypted());

        json.Add("isRobot", this.isRobot);
        json.Add("isCreated", this.isCreated);

        json.Add("WorldRankScore", WorldRankScore.GetDecrypted());


        json.Add("PassivePoint", PassivePoint);

        JsonValue l_skillIDJson = new JsonValue(new List<object>());
        foreach (var itemID in SkillIDList)
        {
            l_skillIDJson.Add(itemID);
        }
        // An empty list is written as an empty string instead of an empty JSON array; the three
        // blocks below follow the same rule. The default three-slot ScoreArray is written as an
        // array.
        if (l_skillIDJson.GetLength() > 0)
        {
            json.Add("SkillIDList", l_skillIDJson);
        }
        else
        {
            json.Add("SkillIDList", string.Empty);
        }

        JsonValue l_RuneSkillIDJson = new JsonValue(new List<object>());
        foreach (var itemID in RuneSkillIDList)
        {
            l_RuneSkillIDJson.Add(itemID);
        }
        if (l_RuneSkillIDJson.GetLength() > 0)
        {
            json.Add("RuneSkillIDList", l_RuneSkillIDJson);
        }
        else
        {
            json.Add("RuneSkillIDList", string.Empty);
        }

        JsonValue l_PassiveSkillIDJson = new JsonValue(new List<object>());
        foreach (var itemID in passiveSkillIdList)
        {
            l_PassiveSkillIDJson.Add(itemID);
        }
        if (l_PassiveSkillIDJson.GetLength() > 0)
        {
            json.Add("passiveSkillIdList", l_PassiveSkillIDJson);
        }
        else
        {
            json.Add("passiveSkillIdList", string.Empty);
        }

        JsonValue l_ScoreArray = new JsonValue(new List<object>());
        foreach (var item in ScoreArray)
        {
            l_ScoreArray.Add(item);
        }
        if (l_ScoreArray.GetLength() > 0)
        {
            json.Add("ScoreArray", l_ScoreArray);
        }
        else
        {
            json.Add("ScoreArray", string.Empty);
        }

        return json;
    }

    /// <summary>
    /// 增加连续击杀计数
    /// </summary>
    /// <returns></returns>
    public int AddContinuousKill()
    {
        ContinuousKill += 1;
        if (this.CommonTimeIndex != 0)
            BaseMgrSingleton<MgrTimeDelegate>.Instance.OnUnReginTimeDelegate(this.CommonTimeIndex);
        this.CommonTimeIndex = BaseMgrSingleton<MgrTimeDelegate>.Instance.OnReginCommonTimeDelegate(AddContinuousKillTime, 20, false, 0);
        return ContinuousKill;
    }

    private void AddContinuousKillTime()
    {
        ContinuousKill = 0;
    }
}
