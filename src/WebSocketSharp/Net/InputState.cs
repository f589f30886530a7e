namespace WebSocketSharp.Net
{
  /// <summary>
  /// An HTTP request line comes before its headers.
  /// </summary>
  internal enum InputState
  {
    RequestLine,
    Headers
  }
}
