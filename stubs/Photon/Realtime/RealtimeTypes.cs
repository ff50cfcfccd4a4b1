// Stand-in for Photon.Realtime.DisconnectCause, ErrorCode and TypedLobbyInfo (Photon PUN 2 is not available here;
// offline mode only). Offline there is no server to refuse a join or to list lobbies, so these only carry the
// names that the callbacks' signatures and the join-failure handling use.
namespace Photon.Realtime
{
    public enum DisconnectCause
    {
        None
    }

    /// <summary>
    /// Return codes of a failed join (OnJoinRoomFailed).
    /// </summary>
    public static class ErrorCode
    {
        public const int GameDoesNotExist = 1;

        public const int JoinFailedFoundInactiveJoiner = 2;
    }

    public class TypedLobbyInfo
    {
    }
}
