/*
 * Resolves a saved-game conflict, either by choosing metadata alone or with a metadata update and
 * new data bytes.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
        void ResolveConflict (ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate, byte[] updatedData);
    }
}
