/*
 * Implements string-ends-with? by comparing the suffix with the tail of the string, one character
 * at a time, case-sensitively.
 */
namespace scheme {
    public class PrimitiveStringEndsWithP : Primitive
    {
        public override string Name()
        {
            return "string-ends-with?";
        }

        public override string Info()
        {
            return "(" + Name() + " str suffix): returns #t if the string str ends with suffix, otherwise #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
	    char[] s1 = Value.AsString(arguments[0]);
	    char[] s2 = Value.AsString(arguments[1]);
	    if (s2.Length > s1.Length) {
		return false;
	    }
	    // i walks the suffix and j walks the string, both backwards. For "report.txt" and ".txt",
	    // j starts at 9 and stops at 6. An empty suffix skips the loop and matches.
	    for (int i = s2.Length-1, j = s1.Length-1; i >= 0; --i, --j) {
		if (s1[j] != s2[i]) {
		    return false;
		}
	    }
	    return true;
        }
    }

}
