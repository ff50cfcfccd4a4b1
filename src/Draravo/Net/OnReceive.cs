/*
 * Delegate taking a count and a byte array by reference, so a handler can replace the array.
 */
namespace Draravo.Net
{
    public delegate void OnReceive(int read, ref byte[] data);
}
