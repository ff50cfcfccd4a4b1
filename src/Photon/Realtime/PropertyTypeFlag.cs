/*
 * Flags enum in which GameAndActor (3) equals Game (1) combined with Actor (2).
 */
using System;

namespace Photon.Realtime
{
    [Flags]
    public enum PropertyTypeFlag : byte
    {
        None = 0,
        Game = 1,
        Actor = 2,
        GameAndActor = 3
    }
}
