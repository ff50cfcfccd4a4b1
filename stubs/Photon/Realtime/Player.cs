// Stand-in for Photon.Realtime.Player (Photon PUN 2 is not available here; offline mode only): a player of the
// local room. Offline the only player is the local one, PhotonNetwork.LocalPlayer.
using ExitGames.Client.Photon;
using Photon.Pun;

namespace Photon.Realtime
{
    public class Player
    {
        private string nickName = string.Empty;

        public int ActorNumber { get; internal set; }

        public string NickName
        {
            get { return nickName; }
            set { nickName = value ?? string.Empty; }
        }

        public bool IsLocal
        {
            get { return this == PhotonNetwork.LocalPlayer; }
        }

        public bool IsMasterClient
        {
            get { return PhotonNetwork.CurrentRoom != null && PhotonNetwork.CurrentRoom.MasterClient == this; }
        }

        /// <summary>
        /// A player turns inactive when it leaves a room that keeps it for a while. Offline the local player is the
        /// only one that is ever seen, and it is never seen from outside, so no seen player is inactive.
        /// </summary>
        public bool IsInactive
        {
            get { return false; }
        }

        public Hashtable CustomProperties { get; private set; }

        internal Player(int actorNumber)
        {
            ActorNumber = actorNumber;
            CustomProperties = new Hashtable();
        }

        /// <summary>
        /// Merges the given properties into CustomProperties (a null value removes the key) and raises
        /// OnPlayerPropertiesUpdate on the callback targets.
        /// </summary>
        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            if (propertiesToSet == null)
            {
                return false;
            }
            Room.Merge(CustomProperties, propertiesToSet);
            PhotonNetwork.RaisePlayerPropertiesUpdate(this, propertiesToSet);
            return true;
        }
    }
}
