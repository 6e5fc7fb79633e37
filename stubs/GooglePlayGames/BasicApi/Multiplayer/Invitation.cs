// A plain stand-in for the sign-in service's invitation: empty, only named by the game's delegates.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}
