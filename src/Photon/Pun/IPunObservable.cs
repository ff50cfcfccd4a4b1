using ExitGames.Client.Photon;


namespace Photon.Pun
{
    /// <summary>Defines the OnPhotonSerializeView callback which PUN will call on Components that implement IPunObservable (e.g. PunMonoBehaviour scripts), to make them send and receive updates for a PhotonView.</summary>
    /// \ingroup callbacks
    public interface IPunObservable
    {
        /// <summary>
        /// stream.IsWriting tells whether this call sends state or reads received state.
        /// </summary>
        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
    }
}
