/*
 * Groups five achievement ID strings and one leaderboard ID string as compile-time constants, so
 * callers can refer to these IDs by name.
 */
using GooglePlayGames;
using UnityEngine;

public static class Constants
{
    public const string achievement_1 = "ACHIEVEMENT_1_ID";
    public const string achievement_2 = "ACHIEVEMENT_2_ID";
    public const string achievement_3 = "ACHIEVEMENT_3_ID";
    public const string achievement_4 = "ACHIEVEMENT_4_ID";
    public const string achievement_5 = "ACHIEVEMENT_5_ID";

    public const string leaderboard_best_bats = "LEADERBOARD_BEST_BATS_ID";
}
