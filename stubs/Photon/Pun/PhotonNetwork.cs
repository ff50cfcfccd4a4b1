// Stand-in for Photon.Pun.PhotonNetwork (Photon PUN 2 is not available here and the game's server is not
// rebuilt): offline mode only, the mode the game sets. Setting OfflineMode connects to no server and raises
// OnConnected and OnConnectedToMaster on the callback targets on the next frame (so that scripts enabled in the
// same frame hear them); CreateRoom makes the local room, with the local player as its only player and master;
// Instantiate loads prefabs by name through Resources; LoadLevel loads the scene through the SceneManager.
using System;
using System.Collections.Generic;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        private static bool offlineMode;
        private static bool connectPending;
        private static PhotonHandler handler;
        private static Room currentRoom;
        private static readonly Player localPlayer = new Player(-1);
        private static readonly List<MonoBehaviourPunCallbacks> callbackTargets = new List<MonoBehaviourPunCallbacks>();

        /// <summary>
        /// View ids below this are left to the views placed in scenes (LaunchManager takes 999).
        /// </summary>
        private static int lastViewId = 1000;

        public static bool OfflineMode
        {
            get { return offlineMode; }
            set
            {
                if (value == offlineMode)
                {
                    return;
                }
                offlineMode = value;
                connectPending = value;
                if (value)
                {
                    if (handler == null)
                    {
                        GameObject go = new GameObject("PhotonMono");
                        Object.DontDestroyOnLoad(go);
                        handler = go.AddComponent<PhotonHandler>();
                    }
                }
                else
                {
                    currentRoom = null;
                }
            }
        }

        /// <summary>
        /// Offline mode is the only connection there is.
        /// </summary>
        public static bool IsConnected
        {
            get { return offlineMode; }
        }

        public static bool InRoom
        {
            get { return currentRoom != null; }
        }

        public static Room CurrentRoom
        {
            get { return currentRoom; }
        }

        public static Player LocalPlayer
        {
            get { return localPlayer; }
        }

        public static Player MasterClient
        {
            get { return currentRoom != null ? currentRoom.MasterClient : null; }
        }

        /// <summary>
        /// In a room, whether the local player is its master; outside one, offline the only client is the master.
        /// </summary>
        public static bool IsMasterClient
        {
            get { return currentRoom != null ? currentRoom.MasterClient == localPlayer : offlineMode; }
        }

        public static string NickName
        {
            get { return localPlayer.NickName; }
            set { localPlayer.NickName = value; }
        }

        /// <summary>
        /// The region of the connected cloud server: offline there is none.
        /// </summary>
        public static string CloudRegion
        {
            get { return null; }
        }

        /// <summary>
        /// The round trip to the server in milliseconds: offline nothing travels, so it is 0.
        /// </summary>
        public static int GetPing()
        {
            return 0;
        }

        /// <summary>
        /// Makes the local room with the options' size, visibility and custom properties, puts the local player in
        /// it as master, and raises OnCreatedRoom then OnJoinedRoom.
        /// </summary>
        public static bool CreateRoom(string roomName, RoomOptions roomOptions)
        {
            if (!offlineMode || currentRoom != null)
            {
                Debug.LogError("PhotonNetwork.CreateRoom(" + roomName + ") failed: " + (currentRoom != null ? "already in a room." : "not connected."));
                return false;
            }
            currentRoom = new Room(roomName, roomOptions ?? new RoomOptions());
            localPlayer.ActorNumber = 1;
            currentRoom.Players[localPlayer.ActorNumber] = localPlayer;
            currentRoom.MasterClient = localPlayer;
            Raise(t => t.OnCreatedRoom());
            Raise(t => t.OnJoinedRoom());
            return true;
        }

        /// <summary>
        /// Leaves the local room and raises OnLeftRoom. Offline the room ends with it.
        /// </summary>
        public static bool LeaveRoom(bool becomeInactive = true)
        {
            if (currentRoom == null)
            {
                return false;
            }
            currentRoom = null;
            Raise(t => t.OnLeftRoom());
            return true;
        }

        /// <summary>
        /// Offline no room outlives the player leaving it, so there is nothing to rejoin: OnJoinRoomFailed is
        /// raised with GameDoesNotExist.
        /// </summary>
        public static bool RejoinRoom(string roomName)
        {
            if (!offlineMode || currentRoom != null)
            {
                return false;
            }
            Raise(t => t.OnJoinRoomFailed(ErrorCode.GameDoesNotExist, "Room " + roomName + " does not exist."));
            return false;
        }

        /// <summary>
        /// Makes a player of the room its master and raises OnMasterClientSwitched when the master changes.
        /// </summary>
        public static bool SetMasterClient(Player masterClientPlayer)
        {
            if (currentRoom == null || masterClientPlayer == null || !currentRoom.Players.ContainsValue(masterClientPlayer))
            {
                return false;
            }
            if (currentRoom.MasterClient != masterClientPlayer)
            {
                currentRoom.MasterClient = masterClientPlayer;
                Raise(t => t.OnMasterClientSwitched(masterClientPlayer));
            }
            return true;
        }

        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group = 0, object[] data = null)
        {
            return InstantiateLocal(prefabName, position, rotation, data);
        }

        /// <summary>
        /// A room object: offline the local player, the master, holds it.
        /// </summary>
        public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group = 0, object[] data = null)
        {
            return InstantiateLocal(prefabName, position, rotation, data);
        }

        public static void Destroy(GameObject targetGo)
        {
            Object.Destroy(targetGo);
        }

        public static void Destroy(PhotonView targetView)
        {
            Object.Destroy(targetView.gameObject);
        }

        public static void LoadLevel(string levelName)
        {
            SceneManager.LoadScene(levelName);
        }

        public static void LoadLevel(int levelNumber)
        {
            SceneManager.LoadScene(levelNumber);
        }

        /// <summary>
        /// Loads the prefab by name from Resources, instantiates it, gives every PhotonView in it a new view id owned
        /// by the local player (adding one to the root if it has none), and raises OnPhotonInstantiate on the root's
        /// scripts.
        /// </summary>
        private static GameObject InstantiateLocal(string prefabName, Vector3 position, Quaternion rotation, object[] data)
        {
            GameObject prefab = Resources.Load<GameObject>(prefabName);
            if (prefab == null)
            {
                Debug.LogError("PhotonNetwork.Instantiate: no prefab \"" + prefabName + "\" in Resources.");
                return null;
            }
            GameObject go = Object.Instantiate(prefab, position, rotation);
            PhotonView rootView = go.GetComponent<PhotonView>();
            if (rootView == null)
            {
                rootView = go.AddComponent<PhotonView>();
            }
            foreach (PhotonView view in go.GetComponentsInChildren<PhotonView>(true))
            {
                view.ViewID = ++lastViewId;
                view.Owner = localPlayer;
                view.InstantiationData = data;
            }
            PhotonMessageInfo info = new PhotonMessageInfo(localPlayer, rootView);
            foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
            {
                IPunInstantiateMagicCallback callback = script as IPunInstantiateMagicCallback;
                if (callback == null)
                {
                    continue;
                }
                try
                {
                    callback.OnPhotonInstantiate(info);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return go;
        }

        internal static void AddCallbackTarget(MonoBehaviourPunCallbacks target)
        {
            if (!callbackTargets.Contains(target))
            {
                callbackTargets.Add(target);
            }
        }

        internal static void RemoveCallbackTarget(MonoBehaviourPunCallbacks target)
        {
            callbackTargets.RemoveAll(t => ReferenceEquals(t, target));
        }

        internal static void RaiseRoomPropertiesUpdate(ExitGames.Client.Photon.Hashtable propertiesThatChanged)
        {
            Raise(t => t.OnRoomPropertiesUpdate(propertiesThatChanged));
        }

        internal static void RaisePlayerPropertiesUpdate(Player targetPlayer, ExitGames.Client.Photon.Hashtable changedProps)
        {
            Raise(t => t.OnPlayerPropertiesUpdate(targetPlayer, changedProps));
        }

        /// <summary>
        /// Called each frame by the PhotonHandler: raises the connection callbacks that OfflineMode queued.
        /// </summary>
        internal static void DispatchPending()
        {
            if (!connectPending)
            {
                return;
            }
            connectPending = false;
            Raise(t => t.OnConnected());
            Raise(t => t.OnConnectedToMaster());
        }

        /// <summary>
        /// Calls the callback on every registered target that still exists; one target's exception is logged and
        /// does not stop the others.
        /// </summary>
        private static void Raise(Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (MonoBehaviourPunCallbacks target in callbackTargets.ToArray())
            {
                if (target == null)
                {
                    RemoveCallbackTarget(target);
                    continue;
                }
                try
                {
                    call(target);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    /// <summary>
    /// The object that gives PhotonNetwork its frame: it raises the queued connection callbacks.
    /// </summary>
    internal class PhotonHandler : MonoBehaviour
    {
        private void Update()
        {
            PhotonNetwork.DispatchPending();
        }
    }
}
