/*
 * Empty component with only an explicit parameterless constructor and no behaviour.
 */
using UnityEngine;

public class CopyGround : MonoBehaviour
{
    public CopyGround()
    {
    }
}
