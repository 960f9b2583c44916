namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source from which the values are retrieved by fetch and load calls. Note that data may
    /// be served from a local cache, which might be out-of-date.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Retrieve from cache if available and up-to-date or retrieve from network if cache is
        /// not available or not up-to-date.
        /// </summary>
        ReadCacheOrNetwork = 0,
        /// <summary>Retrieve from network only.</summary>
        ReadNetworkOnly = 1
    }
}
