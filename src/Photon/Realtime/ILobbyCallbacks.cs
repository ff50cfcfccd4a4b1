/*
 * Lobby callbacks: join and leave notices, plus room info and lobby statistics delivered as lists.
 */
using System.Collections.Generic;
namespace Photon.Realtime
{
    public interface ILobbyCallbacks
    {
        void OnJoinedLobby();

        void OnLeftLobby();

        void OnRoomListUpdate(List<RoomInfo> roomList);

        void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics);
    }
}
