using System;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate that is called when an invitation is received.
    /// The delegate will automatically unregister after it is called.
    /// </summary>
    public delegate void InvitationReceivedDelegate (Invitation invitation, bool shouldAutoAccept);
}
