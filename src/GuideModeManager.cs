/*
 * Exposes a BornPos array of transforms; Start and Update do nothing.
 */
using UnityEngine;

public class GuideModeManager : MonoBehaviour
{
    public Transform[] BornPos;

    void Start()
    {

    }

    void Update()
    {

    }
}
