/*
 * Enumerates quality levels; Unknown is -1, so SD through FullHD become 0 to 3.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD,
        HD,
        XHD,
        FullHD,
    }
}
