/*
 * Codes for kinds of private chat message: friend updates, team invites and team state, room
 * commands and guild messages.
 */
namespace IO.Operations
{
    public enum PrivateChatCode
    {
        /// <summary>
        /// Values are implicit from zero, so inserting a member renumbers every later one.
        /// </summary>
        AddFriend,
        UpdateFriend,
        InviteGroup,
        UpdateFriendStatus,
        AcceptInvite,
        RejectInvite,
        ErrorInvite,
        UpdateTeamInfoStasus,
        UpdateTeamInfoTeamGroupId,
        UpdateTeamInfoBattleJson,
        LeaveTeam,
        UpdateTeamListJson,
        PersonMsg,
        RoomCommand_Remind,
        RoomCommand_JustWaiting,
        RoomCommand_EnterRoom,
        Guild_SendMsg,
        Guild_EvengMsg
    }
}
