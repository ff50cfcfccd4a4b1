/*
 * Builds the lobby UI when the scene starts, then either logs in (on the first entry in the
 * process) or refreshes the lobby from data that is already loaded. Three methods sync player data
 * with the game server by posting signed JSON. Each request stamps one timestamp string, adds a
 * UserMd5 digest of fields plus that timestamp plus CommonFunction.md5Sign to the body, and adds a
 * digest of the timestamp plus md5Sign as a header. The two upload methods do nothing while
 * GameDataManager.IsTempData is 1. OnGetPlayerData sets that flag to 0, either when the server
 * reports success or after the player accepts the server's copy of the data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MgrNewMain : MonoBehaviour
{
    public WndNewMono wndMono;
    /// <summary>
    /// Set in Awake. MgrNewUI.Init reads instance.wndMono, so this Awake must run before any Init
    /// call.
    /// </summary>
    public static MgrNewMain instance = null;
    // host:port of the game server (a setting of the start)
    public static string ServerAddress = "203.0.113.14:9966";

    void Awake()
    {
        // The first instance wins. A later MgrNewMain keeps running, but instance still points at
        // the first one.
        if (null == instance)
        {
            instance = this;
        }
    }

    void Start()
    {
        //加载全部UI
        MgrNewUI.Instance.Init(wndMono);

        // A null login manager means no login has happened yet in this process. Otherwise the data
        // already exists, for example when returning from another scene, so the code only
        // refreshes the lobby.
        if (MgrGameDataLogin.Instance == null)
        {
            MgrGameDataLogin.Instance = new MgrGameDataLogin();
            // Init runs before both the table loading and Login, so both start from an initialised
            // login manager.
            MgrGameDataLogin.Instance.Init();
            // The first step loads Task_List before StartCoroutine returns, so Login's new-player
            // task list sees it; the other tables follow and refresh the lobby as they arrive.
            StartCoroutine(MgrRefData.Instance.StartLoad());
            MgrGameDataLogin.Instance.Login(() =>
            {
                //调用一次刷新UI
                DebugGame.Log("登陆成功，请求切换到主场景！");
                WndNewCommon.Instance.OnData();
            });
        }
        else
        {
            DebugGame.Log("请求切换到主场景！");
            WndNewCommon.Instance.OnData();
            // Only this branch shows the model here. The login branch only refreshes data in its
            // callback.
            WndNewCommon.Instance.OnShowModel(true);
        }
    }

    //玩家退出时调用此方法
    public void InitLogout()
    {

    }
    /// <summary>
    /// 重新初始化UI（此方法需要依赖WndNewMono类）
    /// </summary>
    public void ReInit()
    {
        // If the serialized reference has been lost, the window root is found by its hierarchy
        // path before the windows are rebound.
        if(wndMono == null)
        {
            wndMono = GameObject.Find("Canvas/Ui_Offline").GetComponent<WndNewMono>();
        }
        MgrNewUI.Instance.Init(wndMono);
    }


    // Update is called once per frame
    void Update()
    {
    }

    private void OnDestroy()
    {
        // Marks the UI as not initialised until MgrNewUI.Init runs again and sets the flag back to
        // true.
        MgrNewUI.Instance.InitDown = false;
    }

    //更新玩家单局历史最高排名
    public void OnUpdatePlayerRankData()
    {
        // The flag stays 1 until OnGetPlayerData clears it, so ranks are not uploaded before the
        // server copy is reconciled.
        if (GameDataManager.IsTempData == 1)
        {
            return;
        }
        // One timestamp string feeds both the body signature and the header signature, so the
        // server checks both against the same time.
        string _signatureVerifyTime = DateTime.Now.ToString("yyyyMMddHhmmssfff");
        JsonValue json = JsonValue.Object();
        json.Add("DeviceUniqueId", MgrGameDataLogin.DeviceUniqueId);
        json.Add("PlayerRank", GameDataManager.PlayerRank);
        json.Add("Timestamp", _signatureVerifyTime);
        // The parts are joined with no separators, in this order. For example, id "abc", rank 3
        // and timestamp T give "abc3" + T + md5Sign before hashing. The server must build the same
        // string.
        string _signatureVerify = CommonFunction.UserMd5(MgrGameDataLogin.DeviceUniqueId + GameDataManager.PlayerRank + _signatureVerifyTime + CommonFunction.md5Sign);
        json.Add("SignatureVerify", _signatureVerify);

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Content-Type"] = "application/json";
        headers["charset"] = "utf-8";
        headers.Add("SignatureVerify", CommonFunction.UserMd5(_signatureVerifyTime + CommonFunction.md5Sign));
        byte[] _body = Encoding.UTF8.GetBytes(JsonUtilityPlus.ToString(json));
        string url = "http://" + ServerAddress + "/Offine/SetLeaderboard.ashx";
        // With a null callback the response is ignored. The request runs as a coroutine on this
        // MonoBehaviour.
        StartCoroutine(CommonFunction.Post(url, _body, headers, null));
    }
    // _dataType  1=昵称/2=固定货币/3=临时货币
    public void OnUpdatePlayerData(int _dataType,Action<string> _ac = null)
    {
        if (GameDataManager.IsTempData == 1)
        {
            return;
        }
        string _signatureVerifyTime = DateTime.Now.ToString("yyyyMMddHhmmssfff");
        JsonValue json = JsonValue.Object();
        json.Add("DeviceUniqueId", MgrGameDataLogin.DeviceUniqueId);
        json.Add("Timestamp", _signatureVerifyTime);
        string _signatureVerify = CommonFunction.UserMd5(MgrGameDataLogin.DeviceUniqueId + _signatureVerifyTime + CommonFunction.md5Sign);
        json.Add("SignatureVerify", _signatureVerify);
        // DataType picks the one field that is added. Types 4, 5 and 6 send the hero, arms and
        // task lists. Any other value sends only the id, timestamp, signature and type. The
        // signature covers none of the data values.
        json.Add("DataType", _dataType);
        if (_dataType == 1)
            json.Add("PlayerName", GameDataManager.PlayerNickname);
        if(_dataType == 2)
            json.Add("PlayerGD", GameDataManager.PlayerCurrencyDT);
        if (_dataType == 3)
            json.Add("PlayerCT", GameDataManager.PlayerCurrencyCT);
        if (_dataType == 4)
        {
            string _playerheros = string.Empty;
            foreach (string is_ in GameDataManager.PlayerHeros)
            {
                // Each entry is followed by "|", so ["a","b"] becomes "a|b|" and an empty list
                // becomes "". The reader in OnGetPlayerData drops the empty pieces.
                _playerheros = _playerheros + is_ + "|";
            }
            json.Add("PlayerHeros", _playerheros);
        }
        if (_dataType == 5)
        {
            string _playerarmss = string.Empty;
            foreach (string is_2 in GameDataManager.PlayerArmss)
            {
                _playerarmss = _playerarmss + is_2 + "|";
            }
            json.Add("PlayerArmss", _playerarmss);
        }
        if (_dataType == 6)
        {
            string _playertasks = string.Empty;
            foreach (string is_2 in GameDataManager.PlayerTasks)
            {
                _playertasks = _playertasks + is_2 + "|";
            }
            json.Add("PlayerTasks", _playertasks);
        }
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Content-Type"] = "application/json";
        headers["charset"] = "utf-8";
        headers.Add("SignatureVerify", CommonFunction.UserMd5(_signatureVerifyTime + CommonFunction.md5Sign));
        byte[] _body = Encoding.UTF8.GetBytes(JsonUtilityPlus.ToString(json));
        string url = "http://" + ServerAddress + "/Offine/SetPlayerData.ashx";
        // The caller's callback is handed to Post. Callers that omit it pass null.
        StartCoroutine(CommonFunction.Post(url, _body, headers, _ac));
    }

    //请求获取基础数据
    public void OnGetPlayerData()
    {
        // Unlike the upload methods, this one has no IsTempData guard. It always sends the full
        // local snapshot: name, both currencies and the three lists.
        string _signatureVerifyTime = DateTime.Now.ToString("yyyyMMddHhmmssfff");
        JsonValue json = JsonValue.Object();
        json.Add("DeviceUniqueId", MgrGameDataLogin.DeviceUniqueId);
        json.Add("Timestamp", _signatureVerifyTime);
        string _signatureVerify = CommonFunction.UserMd5(MgrGameDataLogin.DeviceUniqueId + _signatureVerifyTime + CommonFunction.md5Sign);
        json.Add("SignatureVerify", _signatureVerify);
        json.Add("PlayerName", GameDataManager.PlayerNickname);
        json.Add("PlayerGD", GameDataManager.PlayerCurrencyDT);
        json.Add("PlayerCT", GameDataManager.PlayerCurrencyCT);
        string _playerheros = string.Empty;
        foreach (string is_ in GameDataManager.PlayerHeros)
        {
            _playerheros = _playerheros + is_ + "|";
        }
        json.Add("PlayerHeros", _playerheros);
        string _playerarmss = string.Empty;
        foreach (string is_2 in GameDataManager.PlayerArmss)
        {
            _playerarmss = _playerarmss + is_2 + "|"; 
        }
        json.Add("PlayerArmss", _playerarmss);

        string _playertasks = string.Empty;
        foreach (string is_2 in GameDataManager.PlayerTasks)
        {
            _playertasks = _playertasks + is_2 + "|";
        }
        json.Add("PlayerTasks", _playertasks);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Content-Type"] = "application/json";
        headers["charset"] = "utf-8";
        headers.Add("SignatureVerify", CommonFunction.UserMd5(_signatureVerifyTime + CommonFunction.md5Sign));
        byte[] _body = Encoding.UTF8.GetBytes(JsonUtilityPlus.ToString(json));
        string url = "http://" + ServerAddress + "/Offine/GetPlayerData.ashx";
        StartCoroutine(CommonFunction.Post(url, _body, headers, _ac =>
        {
            // The literal response "error" is treated as a failed request, and nothing changes.
            if (_ac != "error")
            {
                // The response is read as a JSON array. The entry whose DeviceUniqueId matches
                // this device is used. If no entry matches, nothing happens.
                JsonValue _jsonvalue = JsonUtilityPlus.ToObject(_ac);
                JsonValue _selfJson = null;
                for (int i = 0; i < _jsonvalue.GetLength(); i++)
                {
                    JsonValue _temp = _jsonvalue.Get(i);
                    if(_temp.Get("DeviceUniqueId").GetString() == MgrGameDataLogin.DeviceUniqueId)
                    {
                        _selfJson = _temp;
                        break;
                    }
                }
                if(_selfJson != null)
                {
                    string _resultdata = _selfJson.Get("result").GetString();
                    // "success" leaves the local data as it is and re-enables uploads. Any other
                    // result means the server holds its own copy, so the player is asked whether
                    // to take it.
                    if(_resultdata == "success")
                    {
                        GameDataManager.IsTempData = 0;
                    }
                    else
                    {
                        // The overwrite runs only if the player confirms. If they decline,
                        // IsTempData keeps its current value, so uploads stay blocked if it was 1.
                        WndNewConfirmation3.Instance.Show(CommonFunction.GetTipsConfirmation3(_selfJson.Get("PlayerName").GetString()), () =>
                        {
                            GameDataManager.PlayerNickname = _selfJson.Get("PlayerName").GetString();
                            GameDataManager.PlayerCurrencyCT = _selfJson.Get("PlayerCT").GetInt();
                            GameDataManager.PlayerCurrencyDT = _selfJson.Get("PlayerGD").GetInt();
                            GameDataManager.PlayerRank = _selfJson.Get("PlayerRank").GetInt();


                            string _playerhero = _selfJson.Get("PlayerHeros").GetString();
                            List<string> ies_unLockHeros = new List<string>();
                            // Splitting on "|" and skipping empty pieces and repeats turns
                            // "h1|h2|h1|" into [h1, h2].
                            string[] heros = _playerhero.Split('|');
                            foreach (string s in heros)
                            {
                                if (!string.IsNullOrEmpty(s) && !ies_unLockHeros.Contains(s))
                                {
                                    ies_unLockHeros.Add(s);
                                }
                            }
                            GameDataManager.PlayerHeros = ies_unLockHeros;


                            // The arms list is decoded with the same rule as the heroes.
                            string _playerarms = _selfJson.Get("PlayerArmss").GetString();
                            List<string> ies_unLockArmss = new List<string>();
                            string[] armss = _playerarms.Split('|');
                            foreach (string s in armss)
                            {
                                if (!string.IsNullOrEmpty(s) && !ies_unLockArmss.Contains(s))
                                {
                                    ies_unLockArmss.Add(s);
                                }
                            }
                            GameDataManager.PlayerArmss = ies_unLockArmss;


                            // The tasks list is decoded with the same rule as the heroes.
                            string _playertasks = _selfJson.Get("PlayerTasks").GetString();
                            List<string> ies_unLockTasks = new List<string>();
                            string[] tasks = _playertasks.Split('|');
                            foreach (string s in tasks)
                            {
                                if (!string.IsNullOrEmpty(s) && !ies_unLockTasks.Contains(s))
                                {
                                    ies_unLockTasks.Add(s);
                                }
                            }
                            GameDataManager.PlayerTasks = ies_unLockTasks;
                            // Uploads are re-enabled only after every field has been replaced.
                            // Then the lobby is refreshed and the model is shown.
                            GameDataManager.IsTempData = 0;
                            WndNewCommon.Instance.OnData();
                            WndNewCommon.Instance.OnShowModel(true);
                        });
                    }
                }
            }
        }));
    }
}
