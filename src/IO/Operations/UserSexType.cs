/*
 * Three values; Unknown is zero, so an unset field reads as Unknown.
 */
using UnityEngine;

namespace IO.Operations
{
    public enum UserSexType
    {
        Unknown,
        Man,
        Women
    }
}
