/*
 * Loads random-name rows from the RandomName_List asset into refList and picks one display name at
 * random. Add appends each deserialized batch; a batch that fails to parse is dropped without
 * notice, and InitLogout empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json;

public class RefRandomNameList : BaseRefDataSingleton<RefRandomNameList>
{
	public List<RefRandomName> refList = new List<RefRandomName>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "RandomName_List"; }
	}

	protected override void Add(string dt)
	{
        try
        {
            RefRandomName[] objs = JsonConvert.DeserializeObject<RefRandomName[]>(dt);

            refList.AddRange(objs);
        }
        catch (Exception ex)
        {
        }
    }


	public string GetRandomNameByRandomItemId()
	{
		// With int arguments the upper bound is excluded, so id falls in 0 to Count-1; on an empty
		// list Range(0, 0) gives 0 and the index then throws.
		int id = UnityEngine.Random.Range(0, refList.Count);
		RefRandomName refv = refList[id];

		if (refv != null)
		{
			return refv.displayName;
		}

		// Reached only when the chosen row is null; a 5-character random string is returned
		// instead.
		return CommonFunction.GetRandomString(5);
	}
}


[Serializable]
public class RefRandomName
{
	public int itemId;
	public string displayName;
}
