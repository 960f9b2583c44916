/*
 * Enumerates capture overlay states: -1 means unknown and the others run from 1 to 4, so no state
 * has the value 0.
 */
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>Video capture overlay state.</summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,

        Shown = 1,

        Started = 2,

        Stopped = 3,

        Dismissed = 4,
    }
}
