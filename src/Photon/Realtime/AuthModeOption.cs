/*
 * Three authentication mode options, implicitly numbered 0 to 2 with Auth first.
 */
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
    public enum AuthModeOption { Auth, AuthOnce, AuthOnceWss }
}
