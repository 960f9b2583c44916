/*
 * Listener receiving byte messages from a remote endpoint ID, with a reliable-or-not flag, and
 * notice of that endpoint disconnecting.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IMessageListener
    {
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
