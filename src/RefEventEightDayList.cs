/*
 * Holds RefEventEightDay rows for the "Signin_List" asset. Add deserializes a JSON array string
 * and appends the rows to refList, InitLogout empties the list, and GetDayByItemId searches it
 * linearly.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefEventEightDayList : BaseRefDataSingleton<RefEventEightDayList>
{
    private RefEventEightDay tempRef;

    public List<RefEventEightDay> refList =new List<RefEventEightDay>();

    public void InitLogout()
    {
        this.refList.Clear();
        this.tempRef = null;
    }

    protected override string AssetPath
    {
        get
        {
            return "Signin_List";
        }
    }

    protected override void Add(string dt)
    {
        RefEventEightDay[] eightDayArray = JsonConvert.DeserializeObject<RefEventEightDay[]>(dt);
        // Rows are appended rather than replaced, so loading twice without InitLogout doubles the
        // rows.
        this.refList.AddRange(eightDayArray);
    }

    /// <summary>
    /// Returns the first row whose itemId matches, or null, so an earlier duplicate shadows later
    /// ones.
    /// </summary>
    public RefEventEightDay GetDayByItemId(int _itemId)
    {
        for (int index = 0; index < this.refList.Count; ++index){
            if (this.refList[index].itemId == _itemId)
                return this.refList[index];
        }
        return null;
    }
}

public class RefEventEightDay
{
    public int itemId;
    public string displayName;
    public string description;
    public string reward;
    public string icon;
}
