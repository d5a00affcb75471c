// Stand-in for Google Play Games and UnityEngine's Social API: sign-in answers at the end of the
// frame, reported scores and achievements are refused before it, kept here after it and printed by
// the two Show calls. No server is reached.
// Also the Unity Ads namespace, which the scripts name in `using` and never call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static LocalUser localUser { get; internal set; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
                scores[board] = score;
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progressDone, Action<bool> callback)
        {
            if (localUser.authenticated)
                progress[achievementID] = progressDone;
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in scores)
                Console.WriteLine("leaderboard " + score.Key + ": " + score.Value);
        }

        public static void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> done in progress)
                Console.WriteLine("achievement " + done.Key + ": " + done.Value + "%");
        }
    }

    public class LocalUser
    {
        public bool authenticated;
        Action<bool> signIn;

        public void Authenticate(Action<bool> callback)
        {
            signIn = callback;
        }

        /// <summary>Run by Engine.Frame at its end: a pending sign-in succeeds.</summary>
        internal void Answer()
        {
            Action<bool> callback = signIn;
            signIn = null;
            authenticated |= callback != null;
            callback?.Invoke(true);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate()
        {
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
