namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>
	/// Match delegate that provides a turn based match and a flag indicating wether
	/// the SDK is requesting the app to launch the turn based layour because the user
	/// accepted this this turn based match from the platform out of the app.
	/// </summary>
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
