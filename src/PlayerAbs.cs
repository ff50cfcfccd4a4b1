/*
 * Exposes this MonoBehaviour's Transform and Unity instance ID through the IPlayer and ITransform
 * interfaces.
 */
using UnityEngine;

public class PlayerAbs : MonoBehaviour,IPlayer,ITransform{
    public Transform get_transform
    {
        get {
            return transform;
        }
    }
    public int Id
    {
        get {
            return GetInstanceID();
        }
    }
}
