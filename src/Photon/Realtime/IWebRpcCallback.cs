/*
 * Interface whose OnWebRpcResponse method receives an OperationResponse.
 */
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
    public interface IWebRpcCallback
    {
        void OnWebRpcResponse(OperationResponse response);
    }
}
