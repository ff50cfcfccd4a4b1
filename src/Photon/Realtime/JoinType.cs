/*
 * Internal, so visible only inside its assembly; lists four room join kinds.
 */
namespace Photon.Realtime
{
    internal enum JoinType
    {
        CreateRoom,
        JoinRoom,
        JoinRandomRoom,
        JoinOrCreateRoom
    }
}
