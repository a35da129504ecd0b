namespace midaTra.Core.Contracts
{
    /// <summary>
    /// Request type
    /// </summary>
    public enum RequestTypes
    {
        /// <summary>
        /// Connect
        /// </summary>
        Initialize,

        /// <summary>
        /// Finalize connection
        /// </summary>
        Finalize,

        /// <summary>
        /// Call
        /// </summary>
        Call,

        /// <summary>
        /// Subscribe on event
        /// </summary>
        SubscribeOnEvent,

        /// <summary>
        /// Unsubscribe from event
        /// </summary>
        UnsubscribeFromEvent
    }
}
