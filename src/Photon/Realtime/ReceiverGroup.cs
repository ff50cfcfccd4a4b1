/*
 * Byte-backed receiver choices: Others 0, All 1, MasterClient 2.
 */
namespace Photon.Realtime
{
    public enum ReceiverGroup : byte
    {
        Others,
        All,
        MasterClient
    }
}
