/*
 * Five named states: in array, in object, not a property, property, and value.
 */
using System.Reflection.Emit;

namespace LitJson
{
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }

}
