/*
 * Loads a JSON file whole and returns an enumerator over its top-level array, wrapped in a
 * NativeValue so Scheme code can step through the objects one at a time.
 */
using System.Text.Json.Nodes;

namespace scheme {
    public class PrimitiveOpenJsonFile : Primitive
    {
        public override string Name()
        {
            return "open-json-file";
        }

        public override string Info()
        {
            return "(" + Name() + " filename): opens a file holding one array of JSON objects";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            string text = File.ReadAllText(new string(Value.AsString(arguments[0])));
            // AsArray throws when the parsed root is not a JSON array, so a file holding a single
            // object is rejected here.
            return new NativeValue(JsonNode.Parse(text).AsArray().GetEnumerator());
        }
    }
}
