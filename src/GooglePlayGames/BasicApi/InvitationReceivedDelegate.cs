using GooglePlayGames.BasicApi.Multiplayer;
using System;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Delegate called when invittion received. Provides a flag indicating wether the SDK
	/// invokes this delegate based on the user saying to auto accept this invite (say from
	/// a protact on the plaform) or not (say by recieveing the message when your game is running)
	/// </summary>
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
