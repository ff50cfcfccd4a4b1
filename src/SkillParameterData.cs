/*
 * Carries one skill cast's parameters. ToJson writes every serialized field under its own key,
 * with the three vectors as three-float lists, and the JsonValue constructor reads the same keys
 * back. A vector whose list does not hold exactly three floats keeps its zero default.
 * effectStay_Tran is never serialized, so it stays null on an instance rebuilt from JSON.
 */
using System.Collections.Generic;
using UnityEngine;

//单个技能参数 支撑技能发起与合法性验证
public class SkillParameterData
{
    public int skillID;
    public float stayTime;

    public Vector3 bornV3 = Vector3.zero;
    public Vector3 skillAngle = Vector3.zero;
    public Vector3 targetPos = Vector3.zero;
    public long instanceID;
    public string playerID = "0";
    public string targetPlayerID = "0";
    /// <summary>
    /// When true, the shot skips its attack delay and is marked as reflected.
    /// </summary>
    public bool isReflect;

    //技能属性
    public int distance;                //弩箭乱射专用
    public float radius;                //普攻专用
    public int width;//弩箭乱射宽度
    public int center;
    /// <summary>
    /// Skill 2103 treats step 1 differently from any other value; skill 7002 passes it on as
    /// SSP.Step.
    /// </summary>
    public int step; //标记技能释放阶段
    /// <summary>
    /// Multiplied with the per-skill scale factor when the bullet is sized.
    /// </summary>
    public float adjustScale = 1f;
    public float damageRate = 1f;  //骇爆专用
    /// <summary>
    /// Becomes the z component of the bullet's speed.
    /// </summary>
    public float moveSpeedEveryFrame = 0.2f;  //骇爆专用
    /// <summary>
    /// Neither written by ToJson nor read by the JSON constructor.
    /// </summary>
    public Transform effectStay_Tran;


    /// <summary>
    /// Keeps the field defaults, such as playerID "0", adjustScale 1 and damageRate 1.
    /// </summary>
    public SkillParameterData(){}

    /// <summary>
    /// Reads each key with its matching getter, so integer fields such as distance, width and step
    /// round-trip as ints while adjustScale and the rates are floats.
    /// </summary>
    public SkillParameterData(JsonValue _json)
    {
        skillID = _json.Get("skillID").GetInt();
        instanceID = _json.Get("instanceID").GetLong();
        stayTime = _json.Get("stayTime").GetFloat();
        isReflect = _json.Get("isReflect").GetBoolean();

        playerID = _json.Get("playerID").GetString();
        targetPlayerID = _json.Get("targetPlayerID").GetString();
        distance = _json.Get("distance").GetInt();
        // Radius is read and sent as a float.
        radius = _json.Get("radius").GetFloat();
        width = _json.Get("width").GetInt();
        center = _json.Get("center").GetInt();
        step = _json.Get("step").GetInt();
        adjustScale = _json.Get("adjustScale").GetFloat();
        damageRate = _json.Get("damageRate").GetFloat(); //骇爆专用
        moveSpeedEveryFrame = _json.Get("moveSpeedEveryFrame").GetFloat(); //骇爆专用

        List<float> floatList1 = new List<float>();
        // The list is filled from the JSON array; any count other than three leaves bornV3 at
        // zero.
        JsonUtilityPlus.CopyJsonToFloatList(_json.Get("bornV3List"), ref floatList1);
        if (floatList1.Count == 3)
        {
            bornV3 = new Vector3(floatList1[0], floatList1[1], floatList1[2]);
        }

        List<float> floatList2 = new List<float>();
        JsonUtilityPlus.CopyJsonToFloatList(_json.Get("skillAngleList"), ref floatList2);
        if (floatList2.Count == 3)
        {
            skillAngle = new Vector3(floatList2[0], floatList2[1], floatList2[2]);
        }

        List<float> floatList3 = new List<float>();
        JsonUtilityPlus.CopyJsonToFloatList(_json.Get("targetPosList"), ref floatList3);
        if (floatList3.Count == 3)
        {
            targetPos = new Vector3(floatList3[0], floatList3[1], floatList3[2]);
        }
    }

    /// <summary>
    /// Keys here must match the constructor's exactly, because both sides look values up by name.
    /// </summary>
    public JsonValue ToJson()
    {
        JsonValue json = new JsonValue();
        json.Add("skillID", skillID);
        json.Add("instanceID", instanceID);
        json.Add("stayTime", stayTime);
        json.Add("isReflect", isReflect);

        json.Add("playerID", playerID);
        json.Add("targetPlayerID", targetPlayerID);
        json.Add("distance", distance);
        json.Add("radius", radius);
        json.Add("width", width);
        json.Add("center", center);
        json.Add("step", step);
        json.Add("adjustScale", adjustScale);
        json.Add("damageRate", damageRate);
        json.Add("moveSpeedEveryFrame", moveSpeedEveryFrame);

        // Each vector is written as a list in x, y, z order, the same order the constructor
        // rebuilds it in.
        JsonValue para2 = new JsonValue(new List<object>());
        para2.Add(bornV3.x);
        para2.Add(bornV3.y);
        para2.Add(bornV3.z);

        if (para2.GetLength() > 0)
            json.Add("bornV3List", para2);
        else
            json.Add("bornV3List", "");

        JsonValue para3 = new JsonValue(new List<object>());
        para3.Add(skillAngle.x);
        para3.Add(skillAngle.y);
        para3.Add(skillAngle.z);

        if (para3.GetLength() > 0)
            json.Add("skillAngleList", para3);
        else
            json.Add("skillAngleList", "");

        JsonValue para4 = new JsonValue(new List<object>());
        para4.Add(targetPos.x);
        para4.Add(targetPos.y);
        para4.Add(targetPos.z);

        if (para4.GetLength() > 0)
            json.Add("targetPosList", para4);
        else
            json.Add("targetPosList", "");

        return json;

    }
}
