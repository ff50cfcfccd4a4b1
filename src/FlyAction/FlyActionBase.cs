/*
 * Contract for projectile motion: Init parses string parameters, and FlyUpdate moves the given
 * effect one step and returns a float.
 */
using UnityEngine;
using FlyAction;

public abstract class FlyActionBase
{
    public abstract void Init(string[] strs);
    public abstract float FlyUpdate(GameObject Fx);
    public abstract void Reset();
}

namespace FlyAction
{
    public class FlyParam
    {
        public float Speed;
        public float Distance;
        public int Count;
    }
}
