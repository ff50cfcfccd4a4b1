/*
 * Serializable settings for one scene item, plus a key derived from them.
 */
using System;
using UnityEngine;

[Serializable]
public struct SceneItemData
{
    public SceneItemType sceneItemType;
    public SceneItemName sceneItemName;
    public int sceneItemIndex;
    public float sceneItemCD;
    public BoxQuality Quality;

    public int SceneItemKey
    {
        get
        {
            // The key is the sum of the name's enum value and the index; for example, 100 and 2
            // give 102.
            return (int)sceneItemName + sceneItemIndex;
        }
    }
}
