using UnityEngine;
using MOBA.RunTime.Skill;
using MOBA.framework;

/// <summary>
/// Exposes its Transform through get_transform for code that uses the ITransform interface.
/// </summary>
public class PlayerAbs : MonoBehaviour,IPlayer,ITransform{
    public Transform get_transform
    {
        get {
            return transform;
        }
    }
}
