/*
 * Implements string-starts-with? by comparing the prefix with the start of the string, one
 * character at a time, case-sensitively. A prefix longer than the string fails at once, and an
 * empty prefix matches.
 */
namespace scheme {
    public class PrimitiveStringStartsWithP : Primitive
    {
        public override string Name()
        {
            return "string-starts-with?";
        }

        public override string Info()
        {
            return "(" + Name() + " str prefix): returns #t if str starts with prefix";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
	    char[] s1 = Value.AsString(arguments[0]);
	    char[] s2 = Value.AsString(arguments[1]);
	    if (s2.Length > s1.Length) {
		return false;
	    }
	    for (int i = 0; i < s2.Length; ++i) {
		if (s1[i] != s2[i]) {
		    return false;
		}
	    }
	    return true;
        }
    }

}
