/*
 * Reads a whole bundle file into memory, loads every asset in it, logs each asset's name, then
 * unloads the bundle together with the assets it loaded.
 */
using System.IO;
using UnityEngine;

public class AssetBundleTools
{
    public static void LoadBundle(string path)
    {
        AssetBundle ab = AssetBundle.LoadFromMemory(File.ReadAllBytes(path));
        Object[] o = ab.LoadAllAssets();
        for (int i = 0; i < o.Length; i++)
        {
            Debug.Log(o[i].name);
        }
        ab.Unload(true);
    }
}
