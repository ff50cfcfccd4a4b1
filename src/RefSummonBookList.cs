/*
 * Loads summon book rows from the refSummonBook asset into refList; InitLogout empties the list
 * and resets tempRef.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


public class RefSummonBookList : BaseRefDataSingleton<RefSummonBookList>
{

    private RefSummonBook tempRef = null;
    public List<RefSummonBook> refList = new List<RefSummonBook>();

    public void InitLogout()
    {
        this.refList.Clear();
        this.tempRef = null;
    }


    protected override string AssetPath
    {
        get { return "refSummonBook"; }
    }

    protected override void Add(string dt)
    {
        // This Add has no try/catch, so a JSON error reaches whoever calls Add.
        RefSummonBook[] ary = JsonConvert.DeserializeObject<RefSummonBook[]>(dt);
        refList.AddRange(ary);
    }
}
