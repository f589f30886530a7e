namespace WebSocketSharp
{
  /// <summary>
  /// RSV bits must be 0 unless an extension such as permessage-deflate defines them.
  /// </summary>
  internal enum Rsv : byte {
    Off,
    On
  }
}
