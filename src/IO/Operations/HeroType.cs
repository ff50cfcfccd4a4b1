/*
 * Hero kinds with explicit values 0 to 2; NONE is the zero default.
 */
using UnityEngine;

namespace IO.Operations
{
    public enum HeroType
    {
        NONE = 0,
        NORMAL = 1,
        SKIN = 2,
    }
}
