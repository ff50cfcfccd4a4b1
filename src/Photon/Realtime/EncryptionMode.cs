/*
 * PayloadEncryption is implicitly 0, while DatagramEncryption is fixed at 10, leaving a gap.
 */
namespace Photon.Realtime
{
    public enum EncryptionMode
    {
        PayloadEncryption,
        DatagramEncryption = 10
    }
}
