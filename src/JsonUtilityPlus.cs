using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// JsonValue 的解析与输出。ToObject/ToString 用于表格文件和 HTTP 数据；ToObjectFromJS/ToStringForJS 用于
/// RPC 参数和房间属性字符串。Both forms are the same compact JSON, so each reads what the other writes.
/// </summary>
public static class JsonUtilityPlus
{
    private static readonly JsonSerializerSettings readSettings = new JsonSerializerSettings
    {
        // Strings stay strings (no dates), numbers with a fraction are doubles.
        DateParseHandling = DateParseHandling.None,
        FloatParseHandling = FloatParseHandling.Double,
    };

    /// <summary> 解析 JSON 文本；null 或空文本返回 null </summary>
    public static JsonValue ToObject(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        return new JsonValue(JsonConvert.DeserializeObject<JToken>(json, readSettings));
    }

    /// <summary> 紧凑 JSON </summary>
    public static string ToString(JsonValue value)
    {
        if (value == null || value.Token == null)
        {
            return "null";
        }
        return value.Token.ToString(Formatting.None);
    }

    public static JsonValue ToObjectFromJS(string json)
    {
        return ToObject(json);
    }

    public static string ToStringForJS(JsonValue value)
    {
        return ToString(value);
    }

    // The copies below fill the target from a JSON array. Anything else (the writers put "" for an
    // empty list, or the key is missing) leaves the target as it was.

    public static void CopyJsonToIntList(JsonValue value, ref List<int> list)
    {
        if (!IsArray(value))
        {
            return;
        }
        list = Clear(list);
        for (int i = 0; i < value.GetLength(); i++)
        {
            list.Add(value.Get(i).GetInt());
        }
    }

    public static void CopyJsonToIntList(JsonValue value, ref int[] array)
    {
        if (!IsArray(value))
        {
            return;
        }
        array = new int[value.GetLength()];
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = value.Get(i).GetInt();
        }
    }

    public static void CopyJsonToStringList(JsonValue value, ref List<string> list)
    {
        if (!IsArray(value))
        {
            return;
        }
        list = Clear(list);
        for (int i = 0; i < value.GetLength(); i++)
        {
            list.Add(value.Get(i).GetString());
        }
    }

    public static void CopyJsonToFloatList(JsonValue value, ref List<float> list)
    {
        if (!IsArray(value))
        {
            return;
        }
        list = Clear(list);
        for (int i = 0; i < value.GetLength(); i++)
        {
            list.Add(value.Get(i).GetFloat());
        }
    }

    private static bool IsArray(JsonValue value)
    {
        return value != null && value.Token is JArray;
    }

    private static List<T> Clear<T>(List<T> list)
    {
        if (list == null)
        {
            return new List<T>();
        }
        list.Clear();
        return list;
    }
}
