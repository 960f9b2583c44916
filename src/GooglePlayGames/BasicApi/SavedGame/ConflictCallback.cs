/*
 * Callback signature for a saved-game conflict: it hands over a resolver plus the metadata and raw
 * bytes of both the original and the unmerged version.
 */
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames.BasicApi.SavedGame
{
    #region Classes, Enums, etc.
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
                                          byte[] originalData, ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
    #endregion // Classes, Enums, etc.

}
