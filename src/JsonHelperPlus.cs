/*
 * Serializes and parses JSON with Newtonsoft.Json, using shared settings that write dates as
 * "yyyy-MM-dd HH:mm:ss". NotificationDataMsg is a payload it serializes, with camelCase keys.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

public class NotificationDataMsg
{
    [JsonProperty("messageType")]
    public int MessageType { get; set; }
    [JsonProperty("tickerStr")]
    public string TickerStr { get; set; }
    [JsonProperty("titleStr")]
    public string TitleStr { get; set; }
    [JsonProperty("contentStr")]
    public string ContentStr { get; set; }
    [JsonProperty("time")]
    public DateTime Time { get; set; }
}

public static class JsonHelperPlus
{
    private static readonly JsonSerializerSettings MyJsonSerializerSettings;

    static JsonHelperPlus()
    {
        // Built once in the static constructor before first use, and shared by both directions.
        MyJsonSerializerSettings = new JsonSerializerSettings();
        var isoDateTimeConverter = new IsoDateTimeConverter();
        isoDateTimeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        MyJsonSerializerSettings.Converters.Add(isoDateTimeConverter);
    }

    public static T FromJson<T>(string json)
    {
        // Null or empty input yields default(T): null for reference types and zero for numbers.
        if (string.IsNullOrEmpty(json))
        {
        	return default(T);
        }
        return JsonConvert.DeserializeObject<T>(json, MyJsonSerializerSettings);
    }

    public static string ToJson<T>(T data)
    {
        return JsonConvert.SerializeObject(data, MyJsonSerializerSettings);
    }
}
