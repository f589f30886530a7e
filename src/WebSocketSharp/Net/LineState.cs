namespace WebSocketSharp.Net
{
  /// <summary>
  /// Tracks CR and then LF, because HTTP lines end with CRLF.
  /// </summary>
  internal enum LineState
  {
    None,
    Cr,
    Lf
  }
}
