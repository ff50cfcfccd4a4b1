/*
 * Caches sprites taken from the SpriteRenderer of prefabs under Resources/Sprite/<name>.
 * InitLogout empties the cache.
 */
using System.Collections.Generic;
using UnityEngine;

public class MgrSprite : BaseMgrSingleton<MgrSprite>
{
    private Dictionary<string, Sprite> list = new Dictionary<string, Sprite>();

    /// <summary>
    /// 清理UI管理
    /// </summary>
    public void InitLogout()
    {
        list.Clear();
    }


    public Sprite GetSprite(string spriteName)
    {
        if (list.ContainsKey(spriteName))
        {
            return list[spriteName];
        }
        else
        {
            // Failed lookups are not cached, so each call with a missing name loads the resource
            // again.
            GameObject go = Resources.Load<GameObject>("Sprite/" + spriteName);
            if (go != null)
            {
                // Only a prefab with a non-null sprite is cached. Otherwise null is returned.
                Sprite sprite = go.GetComponent<SpriteRenderer>().sprite;
                if (sprite == null)
                {
                    DebugGame.LogWarning("Sprite/" + spriteName + " 没有SpriteRenderer控件  ", DebugColor.Null);
                    return null;
                }
                list.Add(spriteName, sprite);
                return sprite;
            }
            else
            {
                DebugGame.LogWarning("Sprite/" + spriteName + " 没有obj预制  ", DebugColor.Null);
            }
        }
        return null;
    }
}
