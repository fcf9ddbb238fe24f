/*
 * Implements json-attribute. It reads a named member of a JsonObject held in a NativeValue and
 * converts the node into Scheme data through Get.
 */
using System.Text.Json.Nodes;

namespace scheme {
    public class PrimitiveJsonAttribute : Primitive
    {
        public override string Name()
        {
            return "json-attribute";
        }

        public override string Info()
        {
            return "(" + Name() + " obj name): the attribute's value, #f when missing";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            var obj = (JsonObject)Value.AsNativeValue(arguments[0]).value;
            // The Scheme string (a char array) is turned into a .NET string to index the object. A
            // missing member yields null, and Get maps that to #f.
            return Get(obj[new string(Value.AsString(arguments[1]))]);
        }

        /// <summary>
        /// Objects stay wrapped and arrays become lists, converted element by element. Strings
        /// become char arrays. Integers are tried as long before double, so 3 stays exact while 3.5
        /// becomes a double. A boolean is returned as is, and anything else gives #f.
        /// </summary>
        private static object Get(JsonNode n) => n switch {
            JsonObject => new NativeValue(n),
            JsonArray a => Pair.List(a.Select(Get).ToArray()),
            JsonValue v when v.TryGetValue(out string s) => s.ToCharArray(),
            JsonValue v when v.TryGetValue(out long l) => l,
            JsonValue v when v.TryGetValue(out double d) => d,
            _ => n is JsonValue v && v.TryGetValue(out bool b) ? b : Value.F
        };
    }
}
