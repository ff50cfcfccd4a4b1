/*
 * Flight rune table from the "FlyRune" asset. Add parses FlyRuneData rows and appends them to
 * refList, and a caught exception adds nothing. InitLogout clears the list.
 */
using Newtonsoft.Json;
using System;

public class RefFlyRuneDataList : BaseRefDataSingleton<RefFlyRuneDataList> {

	public System.Collections.Generic.List<FlyRuneData> refList = new System.Collections.Generic.List<FlyRuneData> ();

	public void InitLogout ()
	{
		this.refList.Clear ();
	}

	protected override string AssetPath {
		get { return "FlyRune"; }
	}
	protected override void Add (string dt)
	{
		try {
			FlyRuneData[] cardAttributes = JsonConvert.DeserializeObject<FlyRuneData[]> (dt);
			this.refList.AddRange (cardAttributes);
		} catch (Exception ex) {
		}
	}

    /// <summary>
    /// Linear scan on Id that returns the first match, or null.
    /// </summary>
    public FlyRuneData GetDataByID(int id)
    {
        for (int i = 0, count = refList.Count; i < count; i++)
            if (refList[i].Id == id)
                return refList[i];
        return null;
    }
}
