/*
 * Holds one minimap marker's icon and its first-place flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMap_Head : MonoBehaviour
{
    public Image headIcon;
    [HideInInspector]
    public bool isFirst;
}
