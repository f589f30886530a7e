using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace LitJson
{
    /// <summary>
    /// One JSON value: a string, int, long, double, bool, array or object. A JSON null is a
    /// null reference, so the indexers give null for it as they do for a missing key or index.
    /// Objects keep their keys in the order they were added.
    /// </summary>
    public class JsonData : IJsonWrapper
    {
        // string, int, long, double, bool, List<JsonData> or OrderedDictionary (string to
        // JsonData); null until the first string-keyed set makes this an object.
        private object inst;

        public JsonData()
        {
        }

        internal JsonData(object value)
        {
            inst = value;
        }

        public bool IsArray  { get { return inst is List<JsonData>; } }
        public bool IsObject { get { return inst is OrderedDictionary; } }

        public int Count
        {
            get
            {
                if (inst is List<JsonData>)
                    return ((List<JsonData>) inst).Count;
                if (inst is OrderedDictionary)
                    return ((OrderedDictionary) inst).Count;
                throw new InvalidOperationException("The JsonData instance is not an array or an object");
            }
        }

        /// <summary>
        /// Null when this is not an object or has no such key.
        /// </summary>
        public JsonData this[string prop_name]
        {
            get
            {
                OrderedDictionary obj = inst as OrderedDictionary;
                return obj == null ? null : (JsonData) obj[prop_name];
            }
            set
            {
                if (inst == null)
                    inst = new OrderedDictionary();
                OrderedDictionary obj = inst as OrderedDictionary;
                if (obj == null)
                    throw new InvalidOperationException("The JsonData instance is not an object");
                obj[prop_name] = value;
            }
        }

        /// <summary>
        /// An array element, or an object's value by position; null past the end or on a scalar.
        /// </summary>
        public JsonData this[int index]
        {
            get
            {
                List<JsonData> list = inst as List<JsonData>;
                if (list != null)
                    return index >= 0 && index < list.Count ? list[index] : null;
                OrderedDictionary obj = inst as OrderedDictionary;
                if (obj != null)
                    return index >= 0 && index < obj.Count ? (JsonData) obj[index] : null;
                return null;
            }
            set
            {
                List<JsonData> list = inst as List<JsonData>;
                OrderedDictionary obj = inst as OrderedDictionary;
                if (list != null)
                    list[index] = value;
                else if (obj != null)
                    obj[index] = value;
                else
                    throw new InvalidOperationException("The JsonData instance is not an array or an object");
            }
        }

        public static implicit operator JsonData(string data)
        {
            return new JsonData(data);
        }

        public static explicit operator string(JsonData data)
        {
            object v = Held(data, "a string");
            if (v is string)
                return (string) v;
            throw new InvalidCastException("JsonData doesn't hold a string");
        }

        /// <summary>
        /// Also takes a long within int range and a double, whose fraction is dropped.
        /// </summary>
        public static explicit operator int(JsonData data)
        {
            object v = Held(data, "an int");
            if (v is int)
                return (int) v;
            if (v is long && (long) v >= int.MinValue && (long) v <= int.MaxValue)
                return (int) (long) v;
            if (v is double && (double) v > int.MinValue - 1.0 && (double) v < int.MaxValue + 1.0)
                return (int) (double) v;
            throw new InvalidCastException("JsonData doesn't hold an int");
        }

        public static explicit operator bool(JsonData data)
        {
            object v = Held(data, "a bool");
            if (v is bool)
                return (bool) v;
            throw new InvalidCastException("JsonData doesn't hold a bool");
        }

        private static object Held(JsonData data, string what)
        {
            if (data == null)
                throw new InvalidCastException("A null JsonData can't be read as " + what);
            return data.inst;
        }

        public string ToJson()
        {
            JsonWriter writer = new JsonWriter();
            WriteTo(this, writer);
            return writer.ToString();
        }

        internal static void WriteTo(JsonData data, JsonWriter writer)
        {
            object v = data == null ? null : data.inst;
            if (v == null)
                writer.WriteNull();
            else if (v is string)
                writer.Write((string) v);
            else if (v is int)
                writer.Write((int) v);
            else if (v is long)
                writer.Write((long) v);
            else if (v is double)
                writer.Write((double) v);
            else if (v is bool)
                writer.Write((bool) v);
            else if (v is List<JsonData>)
            {
                writer.WriteArrayStart();
                foreach (JsonData item in (List<JsonData>) v)
                    WriteTo(item, writer);
                writer.WriteArrayEnd();
            }
            else
            {
                writer.WriteObjectStart();
                foreach (System.Collections.DictionaryEntry entry in (OrderedDictionary) v)
                {
                    writer.WritePropertyName((string) entry.Key);
                    WriteTo((JsonData) entry.Value, writer);
                }
                writer.WriteObjectEnd();
            }
        }

        /// <summary>
        /// A string gives itself, a number or bool its plain text (12, 4.5, True); an array or
        /// object is not written out as JSON (ToJson does that).
        /// </summary>
        public override string ToString()
        {
            if (inst is List<JsonData>)
                return "JsonData array";
            if (inst is OrderedDictionary)
                return "JsonData object";
            if (inst == null)
                return "Uninitialized JsonData";
            return inst.ToString();
        }
    }

}
