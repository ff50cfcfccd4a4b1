/*
 * Holds the settings of one skill side effect, such as its type, value, timing, target side,
 * damage type, effect name and stack limit. The class is serialisable, so the same data can be
 * edited in the Unity inspector. The JSON constructor and ToJson use the same keys, so an instance
 * written by ToJson can be rebuilt by the constructor. Enums are stored as ints, and targetPos is
 * stored as a three-number list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkillEffect
{
    [Tooltip("技能附加效果类型，选择对应类型时其他类型参数不生效")]
    public SkillEffectType effectType;
    public float effectValue;
    public int effectDis;
    public float effectInterval;
    public float effectTime;
    public BuffTargetType buffTarget;
    public DamageType damageType;
    public GameObject SourceFx;
    public string FxName;
    public float buffProbability;
    public int SuperpositionMax;
    /// <summary>
    /// Defaults of "0" for shoterID and skillId, and zero for targetPos, stay in place when the
    /// parameterless constructor is used.
    /// </summary>
    public string shoterID = "0";
    public Vector3 targetPos = Vector3.zero;
    public string skillId = "0";

    public SkillEffect() { }

    /// <summary>
    /// Reads each field by key. Enum fields are cast from their stored ints, so a changed enum
    /// numbering changes what existing JSON means.
    /// </summary>
    public SkillEffect(JsonValue _json)
    {
        shoterID = _json.Get("shoterID").GetString();
        effectType = (SkillEffectType)_json.Get("effectType").GetInt();
        effectValue = _json.Get("effectValue").GetFloat();
        effectDis = _json.Get("effectDis").GetInt();
        effectInterval = _json.Get("effectInterval").GetFloat();
        effectTime = _json.Get("effectTime").GetFloat();
        skillId = _json.Get("skillId").GetString();
        buffTarget = (BuffTargetType)_json.Get("buffTarget").GetInt();
        damageType = (DamageType)_json.Get("damageType").GetInt();
        FxName = _json.Get("FxName").GetString();
        SuperpositionMax = _json.Get("SuperpositionMax").GetInt();
        // targetPos is set only when the list holds exactly three floats. For example, [1,2,3]
        // gives (1,2,3), while a two-element list leaves targetPos at zero.
        List<float> posList = new List<float>();
        JsonUtilityPlus.CopyJsonToFloatList(_json.Get("targetPosList"), ref posList);
        if (posList.Count == 3)
        {
            targetPos = new Vector3(posList[0], posList[1], posList[2]);
        }
    }

    public JsonValue ToJson()
    {
        JsonValue json = new JsonValue();
        json.Add("shoterID", shoterID);
        json.Add("effectType", (int)effectType);
        json.Add("effectValue", effectValue);
        json.Add("effectDis", effectDis);
        json.Add("effectInterval", effectInterval);
        json.Add("effectTime", effectTime);
        json.Add("skillId", skillId);
        json.Add("buffTarget", (int)buffTarget);
        json.Add("damageType", (int)damageType);
        // A null FxName is written as an empty string, so the key is always present for the
        // constructor to read.
        json.Add("FxName", FxName == null ? string.Empty : FxName);
        json.Add("SuperpositionMax", SuperpositionMax);
        // Writes x, y and z in order, which matches the three-element check in the constructor.
        JsonValue posList = new JsonValue(new List<object>());
        posList.Add(targetPos.x);
        posList.Add(targetPos.y);
        posList.Add(targetPos.z);
        if (posList.GetLength() > 0)
        {
            json.Add("targetPosList", posList);
        }
        else
        {
            json.Add("targetPosList", string.Empty);
        }
        return json;
    }

    /// <summary>
    /// These numeric values are what the buffTarget key stores, so renumbering them changes the
    /// meaning of JSON that has already been written.
    /// </summary>
    public enum BuffTargetType
    {
        Atker = 0,
        Beatker = 1,
        All = 2,
    }
}
