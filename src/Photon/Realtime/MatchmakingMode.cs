/*
 * Byte-backed matchmaking modes numbered 0 to 2; FillRoom is the default.
 */
namespace Photon.Realtime
{
    public enum MatchmakingMode : byte
    {
        FillRoom,
        SerialMatching,
        RandomMatching
    }
}
