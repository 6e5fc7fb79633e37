// A plain stand-in for the sign-in service's turn-based match: empty, only named by the game's delegates.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch
	{
	}
}
