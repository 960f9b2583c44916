/*
 * Enumerates three initialization outcomes, with the implicit values 0, 1 and 2.
 */
namespace GooglePlayGames.BasicApi.Nearby
{

    public enum InitializationStatus
    {
        Success,
        VersionUpdateRequired,
        InternalError
    }
}
