/*
 * Connection approaches with explicit values; NotCalled is zero, so unassigned fields read
 * NotCalled.
 */
using ExitGames.Client.Photon;
using UnityEngine;


namespace Photon.Pun
{
    public enum ConnectMethod
    {
        NotCalled = 0,
        ConnectToMaster = 1,
        ConnectToRegion = 2,
        ConnectToBest = 3
    }
}
