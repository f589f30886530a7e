/*
 * Delegate shapes: exporters write an object to a JsonWriter, importers map one input to a value,
 * and a factory returns an IJsonWrapper.
 */
using System.Reflection.Emit;

namespace LitJson
{
    internal delegate void ExporterFunc(object obj, JsonWriter writer);
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    internal delegate object ImporterFunc(object input);
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    public delegate IJsonWrapper WrapperFactory();

}
