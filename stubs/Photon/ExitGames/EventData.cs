// Stand-in for ExitGames.Client.Photon.EventData and OperationResponse (Photon's client library is not available
// here). Offline mode receives no events and sends no operations, so they only appear in the signatures of the
// vendored IOnEventCallback and IWebRpcCallback.
namespace ExitGames.Client.Photon
{
    public class EventData
    {
    }

    public class OperationResponse
    {
    }
}
