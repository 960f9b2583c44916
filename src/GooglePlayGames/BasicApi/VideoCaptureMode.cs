/*
 * Enumerates video capture modes; Unknown is -1 and the other modes start at 0.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>Video capture mode.</summary>
    public enum VideoCaptureMode
    {
        Unknown = -1,

        File = 0,

        Stream = 1,
    }
}
