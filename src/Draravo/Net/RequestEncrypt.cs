/*
 * Delegate that takes one string and returns another string.
 */
namespace Draravo.Net
{
    public delegate string RequestEncrypt(string data);
}
