/*
 * Interface whose OnEvent method receives an EventData instance.
 */
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
    public interface IOnEventCallback
    {
        void OnEvent(EventData photonEvent);
    }
}
