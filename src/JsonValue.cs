/*
 * Wraps a Json.NET token so that callers can build and read JSON without Json.NET types. The
 * constructors and Add write objects and arrays, Get walks keys and indexes, and the Get* readers
 * convert the leaf. The wrapped token may itself be null, which is how a missing key or index is
 * represented. IsNull, the readers and JsonUtilityPlus all accept that state.
 */
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// 动态 JSON 值（对象、数组、字符串、数字、布尔或 null），用于表格数据、HTTP 数据和 RPC/房间属性数据。
/// A missing key or index gives a null value (IsNull() is true), never C# null; the Get* readers
/// convert between numbers and strings and give 0, "" or false for a null value.
/// </summary>
public class JsonValue
{
    /// <summary>
    /// This is null only for a missing value; writers then throw and readers give defaults.
    /// </summary>
    private readonly JToken token;

    /// <summary> 空对象 </summary>
    public JsonValue()
    {
        token = new JObject();
    }

    /// <summary> 数组 </summary>
    public JsonValue(List<object> list)
    {
        JArray array = new JArray();
        foreach (object item in list)
        {
            // Each item goes through ToToken, so nested JsonValues and nulls are stored as tokens
            // rather than serialized as objects.
            array.Add(ToToken(item));
        }
        token = array;
    }

    internal JsonValue(JToken token)
    {
        this.token = token;
    }

    internal JToken Token
    {
        get { return token; }
    }

    public static JsonValue Object()
    {
        return new JsonValue();
    }

    #region 写入

    /// <summary>
    /// A null string is stored as JSON null, which GetString reads back as "".
    /// </summary>
    public void Add(string key, string value) { Put(key, value == null ? JValue.CreateNull() : new JValue(value)); }
    public void Add(string key, int value) { Put(key, new JValue(value)); }
    public void Add(string key, long value) { Put(key, new JValue(value)); }
    public void Add(string key, float value) { Put(key, new JValue(value)); }
    public void Add(string key, bool value) { Put(key, new JValue(value)); }
    public void Add(string key, JsonValue value) { Put(key, ToToken(value)); }

    /// <summary> 数组追加 </summary>
    public void Add(object item)
    {
        JArray array = token as JArray;
        if (array == null)
        {
            // Items can only be appended to an array; on an object, a scalar or a missing value
            // this throws.
            throw new System.InvalidOperationException("JsonValue.Add(item) needs an array, not " + Type());
        }
        array.Add(ToToken(item));
    }

    /// <summary> 对象写入；已有的键被覆盖 </summary>
    private void Put(string key, JToken value)
    {
        JObject obj = token as JObject;
        if (obj == null)
        {
            throw new System.InvalidOperationException("JsonValue.Add(key, value) needs an object, not " + Type());
        }
        // The indexer replaces an existing key in place: Add("hp", 1) then Add("hp", 2) leaves hp
        // = 2.
        obj[key] = value;
    }

    private static JToken ToToken(object value)
    {
        if (value == null)
        {
            return JValue.CreateNull();
        }
        JsonValue json = value as JsonValue;
        if (json != null)
        {
            // A JsonValue wrapping a missing value becomes an explicit JSON null.
            return json.token ?? JValue.CreateNull();
        }
        return JToken.FromObject(value);
    }

    private string Type()
    {
        return token == null ? "missing value" : token.Type.ToString();
    }

    #endregion

    #region 读取

    public JsonValue Get(string key)
    {
        JObject obj = token as JObject;
        // Reading any key of a non-object, or an absent key, wraps null, so chained Get calls
        // never throw.
        return new JsonValue(obj == null ? null : obj[key]);
    }

    public JsonValue Get(int index)
    {
        JArray array = token as JArray;
        if (array == null || index < 0 || index >= array.Count)
        {
            return new JsonValue((JToken)null);
        }
        return new JsonValue(array[index]);
    }

    /// <summary> 数组长度；不是数组时为 0 </summary>
    public int GetLength()
    {
        JArray array = token as JArray;
        return array == null ? 0 : array.Count;
    }

    public bool IsNull()
    {
        return token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined;
    }

    public string GetString()
    {
        if (IsNull())
        {
            return string.Empty;
        }
        switch (token.Type)
        {
            case JTokenType.String:
                return (string)token;
            case JTokenType.Integer:
                return ((long)token).ToString(CultureInfo.InvariantCulture);
            case JTokenType.Float:
                // "R" gives a round-trippable form that does not depend on culture, e.g. 2.5 gives
                // "2.5".
                return ((double)token).ToString("R", CultureInfo.InvariantCulture);
            case JTokenType.Boolean:
                return (bool)token ? "true" : "false";
            default:
                // Objects and arrays come back as their compact JSON text.
                return token.ToString(Formatting.None);
        }
    }

    /// <summary> 小数截断取整，数字字符串也可读 </summary>
    public int GetInt()
    {
        // The cast truncates toward zero: 2.9 and "2.9" give 2, and -2.9 gives -2.
        return (int)GetDouble();
    }

    public long GetLong()
    {
        // Integers are read directly rather than through double, so values past 2^53 keep every
        // digit.
        if (!IsNull() && token.Type == JTokenType.Integer)
        {
            return (long)token;
        }
        long value;
        if (!IsNull() && token.Type == JTokenType.String
            && long.TryParse((string)token, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        // Anything else goes through GetDouble and is truncated, e.g. "12.7" gives 12.
        return (long)GetDouble();
    }

    public float GetFloat()
    {
        return (float)GetDouble();
    }

    public bool GetBoolean()
    {
        if (IsNull())
        {
            return false;
        }
        switch (token.Type)
        {
            case JTokenType.Boolean:
                return (bool)token;
            case JTokenType.String:
                bool value;
                // bool.TryParse accepts "true" or "false" in any letter case. Other strings fall
                // back to their number, so "1" is true and "abc" is false.
                if (bool.TryParse((string)token, out value))
                {
                    return value;
                }
                return GetDouble() != 0;
            default:
                return GetDouble() != 0;
        }
    }

    private double GetDouble()
    {
        if (IsNull())
        {
            return 0;
        }
        switch (token.Type)
        {
            case JTokenType.Integer:
                return (long)token;
            case JTokenType.Float:
                return (double)token;
            case JTokenType.Boolean:
                return (bool)token ? 1 : 0;
            case JTokenType.String:
                double value;
                // An unparsable string reads as 0, the same as a missing value.
                if (double.TryParse((string)token, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    return value;
                }
                return 0;
            default:
                return 0;
        }
    }

    #endregion

    public string ToStringForJS()
    {
        // A missing value prints as "null".
        return JsonUtilityPlus.ToStringForJS(this);
    }
}
