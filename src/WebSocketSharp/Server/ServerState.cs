namespace WebSocketSharp.Server
{
    /// <summary>
    /// Ready is 0, so a new value starts as Ready.
    /// </summary>
    internal enum ServerState
    {
        Ready,
        Start,
        ShuttingDown,
        Stop
    }
}
