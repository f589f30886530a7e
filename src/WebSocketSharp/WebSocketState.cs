namespace WebSocketSharp
{
  /// <summary>
  /// The numbers match the readyState values of the browser WebSocket API.
  /// </summary>
  public enum WebSocketState : ushort
  {
    Connecting = 0,
    Open       = 1,
    Closing    = 2,
    Closed     = 3
  }
}
