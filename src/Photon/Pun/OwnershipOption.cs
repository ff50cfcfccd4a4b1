/*
 * Three ownership choices; Fixed is zero and so the default value.
 */
using ExitGames.Client.Photon;
using UnityEngine;


namespace Photon.Pun
{
    public enum OwnershipOption
    {
        Fixed,
        Takeover,
        Request
    }
}
