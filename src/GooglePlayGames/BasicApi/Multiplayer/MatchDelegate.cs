using System;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate that is called when a match is received.
    /// The delegate will automatically unregister after it is called.
    /// </summary>
    public delegate void MatchDelegate (TurnBasedMatch match, bool shouldAutoLaunch);
}
