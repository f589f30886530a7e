using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace LitJson
{
    /// <summary>
    /// Writes compact JSON text; ToString gives what has been written. A stack of contexts
    /// places the commas and colons and throws JsonException for calls out of order.
    /// Non-ASCII text is written as it is.
    /// </summary>
    public class JsonWriter
    {
        private class Context
        {
            public bool InArray;
            public bool InObject;
            public bool ExpectingValue;   // a property name was written, its value not yet
            public int  Count;            // values (array) or properties (object) written
        }

        private readonly StringBuilder sb    = new StringBuilder();
        private readonly Stack<Context> outer = new Stack<Context>();
        private Context context = new Context();

        public void WriteArrayStart()
        {
            BeginValue();
            sb.Append('[');
            outer.Push(context);
            context = new Context { InArray = true };
        }

        public void WriteArrayEnd()
        {
            Validate(Condition.InArray);
            sb.Append(']');
            context = outer.Pop();
            EndValue();
        }

        public void WriteObjectStart()
        {
            BeginValue();
            sb.Append('{');
            outer.Push(context);
            context = new Context { InObject = true };
        }

        public void WriteObjectEnd()
        {
            Validate(Condition.InObject);
            sb.Append('}');
            context = outer.Pop();
            EndValue();
        }

        public void WritePropertyName(string property_name)
        {
            Validate(Condition.Property);
            if (context.Count > 0)
                sb.Append(',');
            AppendString(property_name);
            sb.Append(':');
            context.ExpectingValue = true;
        }

        public void Write(bool boolean)
        {
            WriteToken(boolean ? "true" : "false");
        }

        public void Write(int number)
        {
            WriteToken(number.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A null string is written as a JSON null.
        /// </summary>
        public void Write(string str)
        {
            if (str == null)
            {
                WriteNull();
                return;
            }
            BeginValue();
            AppendString(str);
            EndValue();
        }

        internal void Write(long number)
        {
            WriteToken(number.ToString(CultureInfo.InvariantCulture));
        }

        internal void Write(double number)
        {
            string text = number.ToString("R", CultureInfo.InvariantCulture);
            // Keep it a double when read back: 3.0 is written 3.0, not 3.
            if (text.IndexOf('.') < 0 && text.IndexOf('E') < 0)
                text += ".0";
            WriteToken(text);
        }

        internal void WriteNull()
        {
            WriteToken("null");
        }

        public override string ToString()
        {
            return sb.ToString();
        }

        private void WriteToken(string token)
        {
            BeginValue();
            sb.Append(token);
            EndValue();
        }

        private void BeginValue()
        {
            Validate(Condition.Value);
            if (context.InArray && context.Count > 0)
                sb.Append(',');
        }

        private void EndValue()
        {
            context.ExpectingValue = false;
            context.Count++;
        }

        private void Validate(Condition cond)
        {
            bool ok;
            switch (cond)
            {
                case Condition.InArray:
                    ok = context.InArray;
                    break;
                case Condition.InObject:
                case Condition.Property:
                    ok = context.InObject && !context.ExpectingValue;
                    break;
                default:
                    // A value goes in an array, after a property name, or alone at the top.
                    ok = context.InArray || context.ExpectingValue ||
                         (!context.InObject && context.Count == 0);
                    break;
            }
            if (!ok)
                throw new JsonException("JsonWriter: " + cond + " is not allowed here");
        }

        private void AppendString(string str)
        {
            sb.Append('"');
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                switch (c)
                {
                    case '"':  sb.Append("\\\""); continue;
                    case '\\': sb.Append("\\\\"); continue;
                    case '\b': sb.Append("\\b");  continue;
                    case '\f': sb.Append("\\f");  continue;
                    case '\n': sb.Append("\\n");  continue;
                    case '\r': sb.Append("\\r");  continue;
                    case '\t': sb.Append("\\t");  continue;
                }
                bool pair = char.IsHighSurrogate(c) && i + 1 < str.Length && char.IsLowSurrogate(str[i + 1]);
                if (pair)
                {
                    sb.Append(c).Append(str[++i]);
                }
                else if (c < ' ' || char.IsSurrogate(c) || c == '\u2028' || c == '\u2029')
                {
                    // Control characters and lone surrogates (which UTF-8 can't carry).
                    sb.Append("\\u").Append(((int) c).ToString("X4", CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append(c);
                }
            }
            sb.Append('"');
        }
    }

}
