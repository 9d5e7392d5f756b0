// Stand-in for Easy Mobile's GameServiceManager (sign-in, leaderboards, achievements): a local
// player signed in on this machine, scores and achievements kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace EasyMobile
{
    public static class GameServiceManager
    {
        static bool initialized;
        static Dictionary<string, long> bestScores = new Dictionary<string, long>();
        static List<string> achievements = new List<string>();

        /// <summary>
        /// Ready at once, whereas the plug-in must first sign in through the platform, which can
        /// fail.
        /// </summary>
        public static void Init()
        {
            initialized = true;
            Debug.Log("Game services: signed in as the local player");
        }

        public static bool IsInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// Keeps the highest score per leaderboard in memory and always reports success to the
        /// callback.
        /// </summary>
        public static void ReportScore(long score, string leaderboardName, Action<bool> callback)
        {
            long best;
            if (!bestScores.TryGetValue(leaderboardName, out best) || score > best)
                bestScores[leaderboardName] = score;
            if (callback != null)
                callback(true);
        }

        public static void LoadLocalUserScore(string leaderboardName, Action<string, IScore> callback)
        {
            long best;
            if (bestScores.TryGetValue(leaderboardName, out best))
                callback(leaderboardName, new LocalScore(best));
            else
                callback(leaderboardName, null);
        }

        public static void UnlockAchievement(string achievementName, Action<bool> callback)
        {
            if (!achievements.Contains(achievementName))
                achievements.Add(achievementName);
            Debug.Log("Game services: achievement unlocked: " + achievementName);
            if (callback != null)
                callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Game services: leaderboards");
            foreach (KeyValuePair<string, long> entry in bestScores)
                Debug.Log("  " + entry.Key + ": " + entry.Value);
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Game services: achievements: " + string.Join(", ", achievements.ToArray()));
        }

        class LocalScore : IScore
        {
            public LocalScore(long value)
            {
                this.value = value;
            }

            public long value { get; set; }
        }
    }
}
