namespace LitJson
{
    /// <summary>
    /// Turns JSON text into a JsonData tree. A top-level JSON null gives null.
    /// </summary>
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            return JsonReader.Parse(json);
        }
    }

}
