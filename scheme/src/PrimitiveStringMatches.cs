/*
 * Runs a .NET regular expression against a string and returns the first match with its groups as a
 * list of strings, or false when nothing matches.
 */
using System.Text.RegularExpressions;

namespace scheme {
    public class PrimitiveStringMatches : Primitive
    {
        public override string Name()
        {
            return "string-matches";
        }

        public override string Info()
        {
            return "(" + Name() + " s regex): #f when the .NET regular expression regex matches no part of s, else the list of the match and its groups (strings, \"\" for a group not taken)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            Match m = Regex.Match(new string(Value.AsString(arguments[0])), new string(Value.AsString(arguments[1])));
            // Groups[0] is the whole match, so s "ab12" with regex ([a-z]+)(\d+) gives ("ab12"
            // "ab" "12").
            return m.Success ? PrimHelp.Strs(m.Groups.Cast<Group>().Select(g => g.Value)) : false;
        }
    }
}
