/*
 * Enumerates six saved-game conflict strategies with explicit values 0 through 5, one of which is
 * manual resolution.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime = 0,

        UseOriginal = 1,

        UseUnmerged = 2,

        UseManual = 3,
        UseLastKnownGood = 4,
        UseMostRecentlySaved = 5,
    }
}
