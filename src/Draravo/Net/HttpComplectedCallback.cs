/*
 * Delegate for a callback that takes a byte array and returns nothing.
 */
using UnityEngine;
namespace Draravo.Net
{
    public delegate void HttpComplectedCallback(byte[] data);
}
