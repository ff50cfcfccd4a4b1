// Stand-in for Photon.Realtime.RoomInfo, Room and RoomOptions (Photon PUN 2 is not available here; offline mode
// only): the local room that PhotonNetwork.CreateRoom makes. Its custom properties are the match's shared
// blackboard; the local player is its only player and its master client.
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Pun;

namespace Photon.Realtime
{
    public class RoomOptions
    {
        public bool IsVisible = true;

        public byte MaxPlayers;

        public int PlayerTtl;

        public int EmptyRoomTtl;

        public bool CleanupCacheOnLeave = true;

        public Hashtable CustomRoomProperties;

        public string[] CustomRoomPropertiesForLobby;
    }

    public class RoomInfo
    {
        public string Name { get; private set; }

        public byte MaxPlayers { get; protected set; }

        public bool IsVisible { get; set; }

        public Hashtable CustomProperties { get; private set; }

        protected RoomInfo(string name)
        {
            Name = name;
            CustomProperties = new Hashtable();
        }
    }

    public class Room : RoomInfo
    {
        public Dictionary<int, Player> Players { get; private set; }

        public int PlayerCount
        {
            get { return Players.Count; }
        }

        public Player MasterClient { get; internal set; }

        internal Room(string name, RoomOptions options) : base(name)
        {
            Players = new Dictionary<int, Player>();
            MaxPlayers = options.MaxPlayers;
            IsVisible = options.IsVisible;
            if (options.CustomRoomProperties != null)
            {
                Merge(CustomProperties, options.CustomRoomProperties);
            }
        }

        /// <summary>
        /// Merges the given properties into CustomProperties (a null value removes the key) and raises
        /// OnRoomPropertiesUpdate on the callback targets.
        /// </summary>
        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            if (propertiesToSet == null)
            {
                return false;
            }
            Merge(CustomProperties, propertiesToSet);
            if (PhotonNetwork.CurrentRoom == this)
            {
                PhotonNetwork.RaiseRoomPropertiesUpdate(propertiesToSet);
            }
            return true;
        }

        internal static void Merge(Hashtable target, Hashtable changes)
        {
            foreach (System.Collections.DictionaryEntry entry in changes)
            {
                if (entry.Value == null)
                {
                    target.Remove(entry.Key);
                }
                else
                {
                    target[entry.Key] = entry.Value;
                }
            }
        }
    }
}
