/*
 * Holds one member's reflection info and type, plus a flag marking the member as a field.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace LitJson
{
    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool       IsField;
        public Type       Type;
    }

}
