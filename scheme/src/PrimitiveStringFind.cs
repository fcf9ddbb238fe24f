/*
 * Implements string-find, which returns the String.IndexOf position of the first match of one
 * string in another, or #f, and can search from an optional start position.
 */
using System;

namespace scheme {
    public class PrimitiveStringFind : Primitive
    {
        public override string Name()
        {
            return "string-find";
        }

        public override string Info()
        {
            return "(" + Name() + " s what start?): returns the index of the first occurrence of what in s or #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 3);
	    string s = new string(Value.AsString(arguments[0]));
	    string what = new string(Value.AsString(arguments[1]));
	    var start = 0;
	    if (arguments.Length == 3)
	    {
		start = (int)Value.AsInteger(arguments[2]);
		// A negative start counts from the end, so in a 10-character string, -3 starts the search
		// at index 7.
		if (start < 0) {
		    start = s.Length + start;
		}
	    }
	    var index = s.IndexOf(what, start);
	    if (index == -1) {
		return Value.F;
	    }
	    return (long)index;
        }
    }

}
