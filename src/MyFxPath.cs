/*
 * Asset holding a name plus serialized lists of effect-path and sound-path strings.
 */
using System.Collections.Generic;
using UnityEngine;


public class MyFxPath : ScriptableObject
{

    public string Name;


    [SerializeField]
    public List<string> FxPaths = new List<string>();

    [SerializeField]
    public List<string> SoundPaths = new List<string>();


}
