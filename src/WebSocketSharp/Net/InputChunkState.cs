namespace WebSocketSharp.Net
{
  /// <summary>
  /// Stages of reading a chunked body: data chunks, then trailer, then end.
  /// </summary>
  internal enum InputChunkState
  {
    None,
    Data,
    DataEnded,
    Trailer,
    End
  }
}
