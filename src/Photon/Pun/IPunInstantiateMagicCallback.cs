/*
 * Interface whose OnPhotonInstantiate method receives a PhotonMessageInfo.
 */
using ExitGames.Client.Photon;


namespace Photon.Pun
{
    public interface IPunInstantiateMagicCallback
    {
        void OnPhotonInstantiate(PhotonMessageInfo info);
    }
}
