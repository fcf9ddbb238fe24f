/*
 * Implements json-next-object. It advances an enumerator of JSON nodes held in a NativeValue and
 * returns the current element, wrapped, as a JsonObject.
 */
using System.Text.Json.Nodes;

namespace scheme {
    public class PrimitiveJsonNextObject : Primitive
    {
        public override string Name()
        {
            return "json-next-object";
        }

        public override string Info()
        {
            return "(" + Name() + " json): the next object of the array, #f at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // The enumerator is shared state: each call consumes one element. Once MoveNext fails,
            // the call returns #f.
            var it = (IEnumerator<JsonNode>)Value.AsNativeValue(arguments[0]).value;
            return it.MoveNext() ? new NativeValue(it.Current.AsObject()) : Value.F;
        }
    }
}
