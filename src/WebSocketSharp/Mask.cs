namespace WebSocketSharp
{
  /// <summary>
  /// Maps the MASK bit. RFC 6455 requires clients to mask every frame they send.
  /// </summary>
  internal enum Mask : byte {
    Off,
    On
  }
}
