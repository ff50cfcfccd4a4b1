// Stand-in for Photon.Pun.PunRPC and RpcTarget (Photon PUN 2 is not available here; offline mode only): the mark
// of a method that PhotonView.RPC may call by name, and who an RPC goes to.
using System;

namespace Photon.Pun
{
    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute
    {
    }

    public enum RpcTarget
    {
        All,
        Others,
        MasterClient,
        AllBuffered,
        OthersBuffered,
        AllViaServer
    }
}
