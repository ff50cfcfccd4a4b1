/*
 * View synchronization modes numbered 0 to 3; Off is zero and the default.
 */
using ExitGames.Client.Photon;
using UnityEngine;


namespace Photon.Pun
{
    public enum ViewSynchronization
    {
        Off,
        ReliableDeltaCompressed,
        Unreliable,
        UnreliableOnChange
    }
}
