/*
 * Music table from the "Music_List" asset. After Add appends the parsed RefMusic rows it calls
 * MgrMusic.Instance.InitMusic, so music setup runs after each load. Any exception from parsing or
 * from that call is logged through DebugGame.LogError.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefMusicList : BaseRefDataSingleton<RefMusicList>
{
    private RefMusic tempRef;

    public List<RefMusic> refList = new List<RefMusic>();

    public void InitLogout()
    {
        this.refList.Clear();
        this.tempRef = null;
    }

    protected override string AssetPath
    {
        get
        {
            return "Music_List";
        }
    }

    protected override void Add(string dt)
    {
        try
        {
            RefMusic[] refMusicArray = JsonConvert.DeserializeObject<RefMusic[]>(dt);
            this.refList.AddRange(refMusicArray);
            MgrMusic.Instance.InitMusic();
        }
        catch(Exception ex)
        {
            DebugGame.LogError(ex.ToString());
        }
    }
}

public class RefMusic
{
    public int musicId;
    public string musicName;
}
