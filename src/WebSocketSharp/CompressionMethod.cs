namespace WebSocketSharp
{
	/// <summary>
	/// Specifies the compression methods.
	/// </summary>
	public enum CompressionMethod : byte {
    None,
    /// <summary>
    /// Deflate corresponds to the permessage-deflate extension.
    /// </summary>
    Deflate
	}
}
