/*
 * Byte-backed; SqlLobby is fixed at 2, so AsyncRandomLobby becomes 3 and 1 is skipped.
 */
namespace Photon.Realtime
{
    public enum LobbyType : byte
    {
        Default,
        SqlLobby = 2,
        AsyncRandomLobby
    }
}
