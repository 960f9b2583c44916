/*
 * Enumerates two event visibility states, numbered from 1 rather than 0.
 */
namespace GooglePlayGames.BasicApi.Events
{

    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2,
        
    }
}
