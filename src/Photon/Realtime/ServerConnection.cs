/*
 * Three server kinds numbered 0 to 2 in declaration order.
 */
namespace Photon.Realtime
{
    public enum ServerConnection
    {
        MasterServer,
        GameServer,
        NameServer
    }
}
