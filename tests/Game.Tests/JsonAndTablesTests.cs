/*
 * Checks the JSON helpers and how a data table is loaded. Tables are read from
 * RefPlayFabData/<name>.json under Engine.ResourcesPath. The first test points that path at a temp
 * folder and restores it in finally. Each rewrite of the file is followed by InitLogout and Init,
 * and the list then reflects the new content. The JsonValue checks show three things: a missing
 * key or index returns a null JsonValue rather than a null reference, conversions work between
 * text and numbers, and room data round-trips through the JS text form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class JsonAndTablesTests
{
    /// <summary>
    /// CreateDirectory does nothing if the folder already exists, so repeated writes simply replace
    /// the file.
    /// </summary>
    static void WriteTable(string resources, string assetPath, string text)
    {
        string dir = Path.Combine(resources, "RefPlayFabData");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, assetPath + ".json"), text);
    }

    [Fact]
    public void TableFileLoadsAsPlainArrayOrCatalogAndABrokenFileLeavesItEmpty()
    {
        string resources = Path.Combine(Path.GetTempPath(), "tables-" + Guid.NewGuid().ToString("N"));
        string before = Engine.ResourcesPath;
        Engine.ResourcesPath = resources;
        try
        {
            RefRandomNameList table = RefRandomNameList.Instance;

            WriteTable(resources, "RandomName_List", "[{\"itemId\":1,\"displayName\":\"Ann\"},{\"itemId\":2,\"displayName\":\"Bo\"}]");
            // InitLogout clears the list and Init reads the file again. Both a bare array and an
            // object with a Catalog array fill refList.
            table.InitLogout();
            table.Init();
            Assert.Equal(new[] { "Ann", "Bo" }, table.refList.ConvertAll(r => r.displayName));

            WriteTable(resources, "RandomName_List", "{\"Catalog\":[{\"itemId\":7,\"displayName\":\"Cy\"}],\"CatalogVersion\":\"1\"}");
            table.InitLogout();
            table.Init();
            Assert.Single(table.refList);
            Assert.Equal(7, table.refList[0].itemId);
            Assert.Equal("Cy", table.refList[0].displayName);

            // Truncated JSON leaves refList empty, and the test passes only if no exception
            // escapes.
            WriteTable(resources, "RandomName_List", "[{\"itemId\":1,");
            table.InitLogout();
            table.Init();
            Assert.Empty(table.refList);
        }
        finally
        {
            Engine.ResourcesPath = before;
            // Clears the list loaded from the temp folder, so later users of the table do not see
            // the test's rows.
            RefRandomNameList.Instance.InitLogout();
        }
    }

    [Fact]
    public void MissingValuesAreNullJsonValuesAndNumbersAndStringsConvert()
    {
        JsonValue json = JsonUtilityPlus.ToObject("{\"a\":\"12\",\"b\":12.7,\"c\":5,\"t\":true,\"n\":null,\"big\":1234567890123,\"name\":\"黑\\u0041\"}");

        // Even a missing value can be chained and converted, giving 0, an empty string and false.
        JsonValue missing = json.Get("nope");
        Assert.NotNull(missing);
        Assert.True(missing.IsNull());
        Assert.True(missing.Get("deeper").IsNull());
        Assert.Equal(0, missing.GetInt());
        Assert.Equal(string.Empty, missing.GetString());
        Assert.False(missing.GetBoolean());
        Assert.True(json.Get("n").IsNull());
        Assert.True(JsonUtilityPlus.ToObject("[{\"x\":1}]").Get("Catalog").IsNull());
        // Index 1 is past the end of a one-element array, so the result is a null value.
        Assert.True(JsonUtilityPlus.ToObject("[1]").Get(1).IsNull());

        Assert.Equal(12, json.Get("a").GetInt());
        // 12.7 read as an int gives 12.
        Assert.Equal(12, json.Get("b").GetInt());
        Assert.Equal(12.7f, json.Get("b").GetFloat());
        Assert.Equal(5f, json.Get("c").GetFloat());
        Assert.Equal("5", json.Get("c").GetString());
        Assert.Equal("12.7", json.Get("b").GetString());
        Assert.Equal(1234567890123L, json.Get("big").GetLong());
        Assert.True(json.Get("t").GetBoolean());
        Assert.Equal("黑A", json.Get("name").GetString());
    }

    [Fact]
    public void RoomPropertyJsonRoundTripsThroughTheJsTextAndKeepsSlotsWhenAListIsEmpty()
    {
        PlayerPrivateData sent = new PlayerPrivateData();
        sent.PlayerID = "p1";
        sent.NickName = "名字 \"q\"";
        sent.HeroID = 30007;
        sent.Occupation = 0.1f;
        sent.isRobot = true;
        sent.RuneSkillIDList.Add("300001");
        sent.ScoreArray = new[] { 4, 5, 6 };
        JsonValue value = sent.ToJson();
        value.Add("AIConfig", 3);
        // The second Add for the same key wins, so AIConfig reads back as 9.
        value.Add("AIConfig", 9);

        string text = JsonUtilityPlus.ToStringForJS(value);
        JObject.Parse(text);
        JsonValue back = JsonUtilityPlus.ToObjectFromJS(text);
        PlayerPrivateData received = new PlayerPrivateData(back);

        Assert.Equal("p1", received.PlayerID);
        Assert.Equal("名字 \"q\"", received.NickName);
        Assert.Equal(30007, received.HeroID);
        Assert.Equal(0.1f, (float)received.Occupation);
        Assert.True(received.isRobot);
        Assert.Equal(new List<string> { "300001" }, received.RuneSkillIDList);
        Assert.Empty(received.SkillIDList);
        Assert.Equal(new[] { 4, 5, 6 }, received.ScoreArray);
        Assert.Equal(9, back.Get("AIConfig").GetInt());
        // Writing the parsed value out again gives text identical to the original.
        Assert.Equal(text, back.ToStringForJS());

        // SkillIDList was written as "" (empty list): the target keeps what it had.
        int[] slots = new int[3];
        // Per the comment above, the empty list leaves slots at its original length of 3.
        JsonUtilityPlus.CopyJsonToIntList(back.Get("SkillIDList"), ref slots);
        Assert.Equal(3, slots.Length);
        // Null text gives a null result rather than a null JsonValue.
        Assert.Null(JsonUtilityPlus.ToObjectFromJS(null));
    }
}
