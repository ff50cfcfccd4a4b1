/*
 * Loads UI model, motion and weapon prefabs from Resources by name and caches each kind in its own
 * dictionary, so later requests for a name reuse the loaded object. Each Get method calls its
 * callback at once on a cache hit, otherwise it loads from "ModelUi/", "Motion/" or
 * "Hero_Weapon/". A failed load only logs a warning and never calls the callback. The cached
 * object is the loaded prefab itself, not an instance, and InitLogout empties all three caches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a loaded prefab with its ModelMono; mono is set only by StartLoadObj and stays null for
/// motion and weapon entries.
/// </summary>
public class  UiModelItem
{
    public GameObject obj;
    public ModelMono mono;
}

public class MgrModel : BaseMgrSingleton<MgrModel>
{

    /// <summary>
    /// Keyed by name without the folder prefix; each kind has its own dictionary, so the same name
    /// in different folders does not collide.
    /// </summary>
    private Dictionary<string, UiModelItem> list = new Dictionary<string, UiModelItem>();
    private Dictionary<string, UiModelItem> expressionList = new Dictionary<string, UiModelItem>();
    private Dictionary<string, UiModelItem> armsList = new Dictionary<string, UiModelItem>();

    public void InitLogout()
    {
        // After clearing, the next request for any name loads it again through Resources.Load.
        list.Clear();
        expressionList.Clear();
        armsList.Clear();
    }

    public void GetModelObj(string Name, System.Action<UiModelItem> _callback)
    {
        if (list.ContainsKey(Name))
        {
             // On a hit the callback runs before this method returns.
             _callback(list[Name]);
        }
        else
        {
            StartLoadObj(Name, _callback);
        }
    }

    public void GetExpressionModelObj(string Name, System.Action<UiModelItem> _callback)
    {
        if (expressionList.ContainsKey(Name))
        {
            _callback(expressionList[Name]);
        }
        else
        {
            StartExpressionLoadObj(Name, _callback);
        }
    }


    public void GetArmsModelObj(string name, System.Action<UiModelItem> _callback)
    {
        if (armsList.ContainsKey(name))
        {
            _callback(armsList[name]);
        }
        else
        {
            StartArmsLoadObj(name, _callback);
        }
    }

    [Beebyte.Obfuscator.SkipRename]
    public void StartLoadObj(string Name, System.Action<UiModelItem> _callback)
    {
        // Resources.Load returns null when no asset exists at the path, and that case is handled
        // below.
        GameObject obj = Resources.Load<GameObject>("ModelUi/" + Name);
        if (obj != null)
        {
            GameObject clone = obj;
            UiModelItem mcr = new UiModelItem();
            mcr.obj = clone;
            // Every ModelUi entry ends up with a ModelMono, added when the prefab lacks one.
            mcr.mono = mcr.obj.GetComponent<ModelMono>();
            if (mcr.mono == null)
                mcr.mono = mcr.obj.AddComponent<ModelMono>();
            // The check keeps Add from throwing when the name is already cached, for example when
            // this method is called directly.
            if (!list.ContainsKey(Name))
                list.Add(Name, mcr);

            _callback(mcr);
        }
        else
        {
            // The callback is not invoked, so the caller gets no result.
            DebugGame.LogWarning("ModelUi/"+Name+" 没有obj预制  " , DebugColor.Null);
        }
    }

    [Beebyte.Obfuscator.SkipRename]
    public void StartExpressionLoadObj(string Name, System.Action<UiModelItem> _callback)
    {
        // Motion prefabs are cached as they are, with no component added.
        GameObject obj = Resources.Load<GameObject>("Motion/" + Name);
        if (obj != null)
        {
            GameObject clone = obj;
            UiModelItem mcr = new UiModelItem();
            mcr.obj = clone;
            if (!expressionList.ContainsKey(Name))
                expressionList.Add(Name, mcr);

            _callback(mcr);
        }
        else
        {
            DebugGame.LogWarning("Motion/" + Name + " 没有obj预制  ", DebugColor.Null);
        }
    }

    [Beebyte.Obfuscator.SkipRename]
    public void StartArmsLoadObj(string name, System.Action<UiModelItem> _callback)
    {
        // Weapon prefabs are looked up by the name as given, under "Hero_Weapon/".
        GameObject obj = Resources.Load<GameObject>("Hero_Weapon/" + name);
        if (obj != null)
        {
            GameObject clone = obj;
            UiModelItem mcr = new UiModelItem();
            mcr.obj = clone;
            if (!armsList.ContainsKey(name))
                armsList.Add(name, mcr);

            _callback(mcr);
        }
        else
        {
            // As with the other loaders, the callback is skipped when the asset is missing.
            DebugGame.LogWarning("Hero_Weapon/" + name + " 没有obj预制  ", DebugColor.Null);
        }
    }

}
