using System;

namespace LitJson
{
    /// <summary>
    /// Thrown for text that is not JSON and for writer calls out of order.
    /// </summary>
    public class JsonException : Exception
    {
        public JsonException(string message) : base(message)
        {
        }
    }

}
