/*
 * Plain data holder for a lava area: its id, its state, a transform and three scene objects, with
 * no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Photon.Pun;
using DG.Tweening;
using ExitGames.Client.Photon;
public class LavaGround : MonoBehaviour
{
    public int AreaId;
    public LavaState State;
    public Transform Vec;
    public GameObject FxGround;
    public GameObject RedGround;
    public GameObject Fx;
    
}
