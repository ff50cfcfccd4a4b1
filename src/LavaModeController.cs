using UnityEngine;
using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;
using ExitGames.Client.Photon;

/// <summary>
/// 岩浆地图控制器。
/// </summary>
public class LavaModeController : MonoBehaviour
{
    
}
