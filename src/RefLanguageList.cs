/*
 * Holds localized strings as RefNewLanguage rows from the "Language_List" asset. After appending,
 * Add refreshes rank data on the main window when it already exists, and may request player data.
 * GetNewLanguage returns the text for the current system language. Exceptions in Add are logged
 * through DebugGame.LogError.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefLanguageList : BaseRefDataSingleton<RefLanguageList>
{


    public List<RefNewLanguage> refList =new List<RefNewLanguage>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "Language_List";
        }
    }

    protected override void Add(string dt)
    {
        try
        {
            RefNewLanguage[] refLanguageArray = JsonConvert.DeserializeObject<RefNewLanguage[]>(dt);
            this.refList.AddRange(refLanguageArray);
            // When the window singleton is still null, only the rows are stored, and neither the
            // rank refresh nor the player-data request runs.
            if (BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance != null)
            {
                BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetPlayerRankData();

                // 语言列表在后面读取的话，语言完后刷新一次语言
                if (GameDataManager.IsTempData == 1)
                    MgrGameDataLogin.Instance.Http_GetPlayerData();
            }
        }
        catch (Exception ex)
        {
            DebugGame.LogError(ex.ToString());
        }
    }

    public string GetLanguage(string _key)
    {
        // Returns its argument unchanged; no table lookup is done.
        return _key;
    }

    /// <summary>
    /// Stops at the first row with the id. "English" reads english, "Chinese2" reads chinese2, and
    /// "Chinese" or any other language reads chinese. An unknown id yields an empty string.
    /// </summary>
    public string GetNewLanguage(int _Id)
    {
        string result = string.Empty;
        for (int j = 0; j < refList.Count; j++)
        {
            if (refList[j].itemId == _Id)
            {
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    result = refList[j].chinese;
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    result = refList[j].english;
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    result = refList[j].chinese2;
                }
                else
                {
                    result = refList[j].chinese;
                }
                break;

            }
        }
        return result;
    }
}

/// <summary>
/// Three-field row type. The table above stores RefNewLanguage, not this class.
/// </summary>
[System.Serializable]
public class RefLanguage
{
    public int itemId;
    public string displayName;
    public string description;
}
