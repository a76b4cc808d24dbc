/*
 * Callback signature taking a received multiplayer invitation and an auto-accept flag.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
