using System;

namespace WebSocketSharp.Net
{
	/// <summary>
	/// The values follow System.Net.AuthenticationSchemes, so Digest|Basic is 9.
	/// </summary>
	[Flags]
	public enum AuthenticationSchemes {
		None,
		Digest    = 1,
		Basic     = 8,
		Anonymous = 0x8000
	}
}
