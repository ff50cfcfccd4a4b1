/*
 * Flight performance rune table from the "FlyPerformanceRune" asset. Add parses and appends
 * FlyPerformanceRuneData rows inside a try block. If parsing throws, nothing is added.
 */
using Newtonsoft.Json;
using System;

public class RefFlyPerformanceRuneList : BaseRefDataSingleton<RefFlyPerformanceRuneList> {
	public System.Collections.Generic.List<FlyPerformanceRuneData> refList = new System.Collections.Generic.List<FlyPerformanceRuneData> ();

	public void InitLogout ()
	{
		this.refList.Clear ();
	}

	protected override string AssetPath {
		get { return "FlyPerformanceRune"; }
	}
	protected override void Add (string dt)
	{
		try {
			FlyPerformanceRuneData[] flyPerformanceRuneData = JsonConvert.DeserializeObject<FlyPerformanceRuneData[]> (dt);
			this.refList.AddRange (flyPerformanceRuneData);
		} catch (Exception ex) {
		}
	}

    /// <summary>
    /// Compares against the inherited Id, which the deserializer fills through its setter because
    /// the constructor takes no id. Returns the first match, or null.
    /// </summary>
    public FlyPerformanceRuneData GetDataByID(int id)
    {
        for (int i = 0, count = refList.Count; i < count; i++)
            if (refList[i].Id == id)
                return refList[i];
        return null;
    }
}
