namespace WebSocketSharp
{
  /// <summary>
  /// WebSocket frame lengths travel in network byte order, which is Big.
  /// </summary>
  public enum ByteOrder
  {
    Little,
    Big
  }
}
