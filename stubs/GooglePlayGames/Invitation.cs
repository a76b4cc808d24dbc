// Stand-in for the Google Play Games plug-in's multiplayer invitation: an empty type, only named
// by InvitationReceivedDelegate; no invitation ever arrives here.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation {
	}
}
