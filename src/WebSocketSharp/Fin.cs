namespace WebSocketSharp
{
  /// <summary>
  /// More and Final map to the FIN bit values 0 and 1.
  /// </summary>
  internal enum Fin : byte
  {
    More,
    Final
  }
}
