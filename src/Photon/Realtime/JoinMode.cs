/*
 * Byte-backed join modes numbered 0 to 3, with Default first.
 */
namespace Photon.Realtime
{
    public enum JoinMode : byte
    {
        Default,
        CreateIfNotExists,
        JoinOrRejoin,
        RejoinOnly
    }
}
