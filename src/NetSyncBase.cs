/*
 * Base for per-character network sync helpers: stores the event notifier and character controller,
 * offers empty Init and Clear hooks, and sends Photon RPCs through the controller's PhotonView.
 */
using Photon.Pun;
using UnityEngine;

public class NetSyncBase
{
    protected EventNotifyBase<ushort> _notify;
    protected CharacterBaseCtrl _ctrl;

    public NetSyncBase(EventNotifyBase<ushort> notify, CharacterBaseCtrl ctrl)
    {
        _notify = notify;
        _ctrl = ctrl;
    }

    public virtual void Init() { }

    public virtual void Clear() { }

    public void SendRpcToServer(string netState, RpcTarget target, params object[] data)
    {
        // Without a PhotonView the call is dropped silently.
        if(_ctrl.photonView!=null)
            _ctrl.photonView.RPC(netState, target, data);
    }
}
