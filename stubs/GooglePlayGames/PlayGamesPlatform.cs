// Stand-in for the Play Games sign-in and leaderboard service, which can't be reached here:
// a local player is signed in, and each reported score is kept under its leaderboard id.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ILocalUser localUser => this;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback) => callback(true);

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.ContainsKey(board))
            {
                scores[board] = new List<long>();
            }
            scores[board].Add(score);
            callback(true);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            scores.TryGetValue(leaderboardId, out List<long> board);
            Console.WriteLine("leaderboard " + leaderboardId + ": " + string.Join(", ", board ?? new List<long>()));
        }
    }
}
