// Sign-in stand-ins for Game Center (Unity's Social API) and Play Games: no sign-in service is
// reached. Sign-in succeeds as a local player; scores and achievements are kept in a list and
// logged; the leaderboard and achievement pages only log a line.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback) { authenticated = true; Debug.Log("Signed in as a local player"); callback(true); }
    }

    // What a sign-in platform keeps: the scores and achievement steps reported to it.
    public class SignInPlatform
    {
        public readonly LocalUser localUser = new LocalUser();
        public readonly List<string> reports = new List<string>();
        public void Authenticate(Action<bool> callback) { localUser.Authenticate(callback); }
        public void ReportScore(long score, string board, Action<bool> callback) { Report("score " + score + " on " + board, callback); }
        public void ReportProgress(string id, double progress, Action<bool> callback) { Report("progress " + progress + " on " + id, callback); }
        public void ShowLeaderboardUI() { Debug.Log("Leaderboard page"); }
        public void ShowAchievementsUI() { Debug.Log("Achievements page"); }
        void Report(string what, Action<bool> callback)
        {
            reports.Add(what);
            Debug.Log("Reported " + what);
            callback(localUser.authenticated);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public static class GameCenterPlatform
    {
        public static void ShowDefaultAchievementCompletionBanner(bool value) { Debug.Log("Achievement banner " + (value ? "on" : "off")); }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        internal static SocialPlatforms.SignInPlatform platform = new SocialPlatforms.SignInPlatform();
        public static SocialPlatforms.LocalUser localUser { get { return platform.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { platform.ReportScore(score, board, callback); }
        public static void ReportProgress(string id, double progress, Action<bool> callback) { platform.ReportProgress(id, progress, callback); }
        public static void ShowLeaderboardUI() { platform.ShowLeaderboardUI(); }
        public static void ShowAchievementsUI() { platform.ShowAchievementsUI(); }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : UnityEngine.SocialPlatforms.SignInPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();
    }
}

// Types that the Play Games files in src/ name and lack: empty declarations.
namespace GooglePlayGames.OurUtils { }
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { }
    public interface OnStateLoadedListener { }
}
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch { }
    public class Invitation { }
}
namespace GooglePlayGames.BasicApi.Nearby { public struct EndpointDetails { } }
namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace GooglePlayGames.BasicApi.SavedGame { public struct SavedGameMetadataUpdate { } }
