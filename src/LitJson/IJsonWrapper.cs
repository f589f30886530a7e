namespace LitJson
{
    /// <summary>
    /// What a JSON value holder offers: its shape and its JSON text.
    /// </summary>
    public interface IJsonWrapper
    {
        bool IsArray  { get; }
        bool IsObject { get; }

        string ToJson();
    }

}
