/*
 * Connects C# to an embedded Scheme interpreter. The constructor defines global intmodule-*
 * variables and wrapper procedures, then pre-reads each call as quoted data. Every operation binds
 * its arguments into those globals and evaluates the matching form, so the globals act as a shared
 * parameter block, and concurrent calls on one instance overwrite each other's bindings. Strings
 * cross as char arrays and lists as Pair chains. The static helpers convert returned values and
 * read association lists by symbol key.
 */
using System.Collections.Generic;
using scheme;

namespace torviren;

internal class SchemeEngine
{
	/// <summary>
	/// Runs once before the first instance exists, ahead of the import the constructor evaluates.
	/// </summary>
	static SchemeEngine()
	{
    ModulePath.RegisterLibraryAssembly(typeof(SchemeEngine).Assembly);
	}

	private readonly Scheme scheme;
	private readonly object formMakeConfig;
	private readonly object formGroup;
	private readonly object formTestcase;
	private readonly object formGroupLog;
	private readonly object formSetWk;
	private readonly object formSetYs;
	private readonly object formSetLc;

	internal SchemeEngine()
	{
    this.scheme = new Scheme();
    string init =
      "(import (torviren intmodule bridge))" +
      "(define intmodule-defver \"\")" +
      "(define intmodule-slver \"\")" +
      "(define intmodule-defstr \"\")" +
      "(define intmodule-catstr \"\")" +
      "(define intmodule-slstr \"\")" +
      "(define intmodule-hospstr \"\")" +
      "(define intmodule-cmds '())" +
      "(define intmodule-cfg #f)" +
      "(define intmodule-flag #f)" +
      "(define intmodule-inlinesls '())" +
      "(define intmodule-tc-release \"\")" +
      "(define intmodule-tc-kanton \"\")" +
      "(define intmodule-tc-version \"\")" +
      "(define (intmodule-make-config)" +
      "  (make-config-from-strings intmodule-defver intmodule-slver" +
      "                            intmodule-defstr intmodule-catstr" +
      "                            intmodule-slstr intmodule-hospstr" +
      "                            intmodule-inlinesls))" +
      "(define (intmodule-group)" +
      "  (group-and-flatten intmodule-cmds intmodule-cfg))" +
      "(define (intmodule-testcase)" +
      "  (testcase-string intmodule-cmds intmodule-cfg intmodule-flag" +
      "                   intmodule-tc-release intmodule-tc-kanton" +
      "                   intmodule-inlinesls intmodule-tc-version))" +
      "(define (intmodule-grouplog)" +
      "  (group-log intmodule-cmds intmodule-cfg))" +
      "(define (intmodule-set-wk)" +
      "  (set-wohnkanton-override! intmodule-cfg intmodule-flag))" +
      "(define (intmodule-set-ys)" +
      "  (set-year-shift! intmodule-cfg intmodule-flag))" +
      "(define (intmodule-set-lc)" +
      "  (set-lc-mode! intmodule-cfg (and intmodule-flag 'simple)))";
    // The globals must exist before the wrapper forms are evaluated; each starts as an empty
    // string, an empty list or #f.
    scheme.EvalString(init, "<intmodule-init>");
    // Quoting yields the unevaluated list (intmodule-make-config), so later Eval calls run the
    // wrapper without parsing text again.
    formMakeConfig = scheme.EvalString("'(intmodule-make-config)", "<init>");
    formGroup = scheme.EvalString("'(intmodule-group)", "<init>");
    formTestcase = scheme.EvalString("'(intmodule-testcase)", "<init>");
    formGroupLog = scheme.EvalString("'(intmodule-grouplog)", "<init>");
    formSetWk = scheme.EvalString("'(intmodule-set-wk)", "<init>");
    formSetYs = scheme.EvalString("'(intmodule-set-ys)", "<init>");
    formSetLc = scheme.EvalString("'(intmodule-set-lc)", "<init>");
	}

	// ------------------------------------------------------------ exchange

	internal object MakeConfig(string defVersion, string slVersion, string defStr,
	    string catalogStr, string slStr, string hospitalsStr, List<string> inlineSls)
	{
    scheme.Bind("intmodule-defver", Chars(defVersion));
    scheme.Bind("intmodule-slver", Chars(slVersion));
    scheme.Bind("intmodule-defstr", Chars(defStr));
    scheme.Bind("intmodule-catstr", Chars(catalogStr ?? ""));
    scheme.Bind("intmodule-slstr", Chars(slStr));
    scheme.Bind("intmodule-hospstr", Chars(hospitalsStr));
    scheme.Bind("intmodule-inlinesls", BuildStringList(inlineSls));
    return scheme.Eval(formMakeConfig);
	}

	internal object Group(List<string[]> commands, object cfg)
	{
    scheme.Bind("intmodule-cmds", BuildCommands(commands));
    scheme.Bind("intmodule-cfg", cfg);
    return scheme.Eval(formGroup);
	}

	/// <summary>
	/// withLog travels through the shared flag global. The inline list is rebound because the
	/// testcase wrapper also reads it. Null optional strings become "".
	/// </summary>
	internal string TestcaseString(List<string[]> commands, object cfg, bool withLog,
	    string release, string kantonOverride, List<string> inlineSls, string grouperVersion)
	{
    scheme.Bind("intmodule-cmds", BuildCommands(commands));
    scheme.Bind("intmodule-cfg", cfg);
    scheme.Bind("intmodule-flag", withLog ? Value.T : Value.F);
    scheme.Bind("intmodule-tc-release", Chars(release ?? ""));
    scheme.Bind("intmodule-tc-kanton", Chars(kantonOverride ?? ""));
    scheme.Bind("intmodule-inlinesls", BuildStringList(inlineSls));
    scheme.Bind("intmodule-tc-version", Chars(grouperVersion ?? ""));
    return Str(scheme.Eval(formTestcase));
	}

	// Liste loggbarer Ereignisse (je Element ein String); leer, wenn
	// nichts geloggt wurde.
	internal List<string> GroupLog(List<string[]> commands, object cfg)
	{
    scheme.Bind("intmodule-cmds", BuildCommands(commands));
    scheme.Bind("intmodule-cfg", cfg);
    var list = new List<string>();
    object p = scheme.Eval(formGroupLog);
    // Walks the returned list cell by cell and converts each car; a result that is not a pair
    // gives an empty list.
    while (Value.IsPair(p)) { scheme.Pair cell = Value.AsPair(p); list.Add(Str(cell.car)); p = cell.cdr; }
    return list;
	}

	// Kantonsoverride
	internal void SetWohnkantonOverride(object cfg, string kanton)
	{
    scheme.Bind("intmodule-cfg", cfg);
    // A null or empty kanton is passed as #f.
    scheme.Bind("intmodule-flag", string.IsNullOrEmpty(kanton) ? Value.F : Chars(kanton));
    scheme.Eval(formSetWk);
	}

	// Jahresbezug
	internal void SetYearShift(object cfg, bool on)
	{
    scheme.Bind("intmodule-cfg", cfg);
    scheme.Bind("intmodule-flag", on ? Value.T : Value.F);
    scheme.Eval(formSetYs);
	}

	// LC-Berechnung im Modus 'simple
	internal void SetSimpleLc(object cfg, bool on)
	{
    scheme.Bind("intmodule-cfg", cfg);
    scheme.Bind("intmodule-flag", on ? Value.T : Value.F);
    scheme.Eval(formSetLc);
	}

	// ------------------------------------------------------------ helpers

	private static object Chars(string s)
	{
    return s.ToCharArray();
	}

	/// <summary>
	/// Conses from the last item backwards so the Scheme list keeps the original order; null yields
	/// the empty list.
	/// </summary>
	private static object BuildStringList(List<string> items)
	{
    object l = Value.NIL;
    if (items != null)
    {
    	for (int i = items.Count - 1; i >= 0; i--)
    	{
    	    l = new scheme.Pair(Chars(items[i]), l);
    	}
    }
    return l;
	}

	/// <summary>
	/// Each array becomes a two-element list, e.g. {"a","b"} gives ("a" "b"). Elements past the
	/// second are ignored, and arrays shorter than two throw.
	/// </summary>
	private static object BuildCommands(List<string[]> commands)
	{
    object cmds = Value.NIL;
    for (int i = commands.Count - 1; i >= 0; i--)
    {
    	string[] c = commands[i];
    	cmds = new scheme.Pair(new scheme.Pair(Chars(c[0]), new scheme.Pair(Chars(c[1]), Value.NIL)), cmds);
    }
    return cmds;
	}

	/// <summary>
	/// Null and nil map to "", char arrays and strings to their text, and anything else to its
	/// ToString.
	/// </summary>
	internal static string Str(object v)
	{
    if (v == null || Value.IsNil(v)) return "";
    if (v is char[] ca) return new string(ca);
    if (v is string s) return s;
    return v.ToString() ?? "";
	}

	/// <summary>
	/// Longs are narrowed by cast and doubles rounded to even, e.g. 2.5 gives 2; other types give
	/// 0.
	/// </summary>
	internal static int IntOf(object v)
	{
    if (v is long l) return (int)l;
    if (v is int i) return i;
    if (v is double d) return (int)System.Math.Round(d);
    return 0;
	}

	internal static double DoubleOf(object v)
	{
    if (v is double d) return d;
    if (v is long l) return l;
    if (v is int i) return i;
    return 0;
	}

	// --------------------------------------------------------- alist access

	internal static scheme.Pair Entry(object alist, string key)
	{
    object k = Value.Intern(key);
    object p = alist;
    while (Value.IsPair(p))
    {
    	scheme.Pair cell = Value.AsPair(p);
    	if (Value.IsPair(cell.car)) { scheme.Pair e = Value.AsPair(cell.car); if (k.Equals(e.car)) return e; }
    	p = cell.cdr;
    }
    return null;
	}

	/// <summary>
	/// For an entry (key value ...) returns value as text; a missing key or an entry with no value
	/// gives "".
	/// </summary>
	internal static string EntryStr(object alist, string key)
	{ scheme.Pair e = Entry(alist, key); return (e == null || !Value.IsPair(e.cdr)) ? "" : Str(Value.AsPair(e.cdr).car); }

	internal static int EntryInt(object alist, string key)
	{ scheme.Pair e = Entry(alist, key); return (e == null || !Value.IsPair(e.cdr)) ? 0 : IntOf(Value.AsPair(e.cdr).car); }

	/// <summary>
	/// Converts every element after the key, e.g. (key "a" "b") gives ["a", "b"]; a missing key
	/// gives an empty list.
	/// </summary>
	internal static List<string> EntryList(object alist, string key)
	{
    var result = new List<string>();
    scheme.Pair e = Entry(alist, key);
    if (e == null) return result;
    object p = e.cdr;
    while (Value.IsPair(p)) { scheme.Pair c = Value.AsPair(p); result.Add(Str(c.car)); p = c.cdr; }
    return result;
	}

	// Liste von (name, date, value)-Tripeln.
	internal static List<object[]> EntryTriples(object alist, string key)
	{
    var result = new List<object[]>();
    scheme.Pair e = Entry(alist, key);
    if (e == null) return result;
    object p = e.cdr;
    while (Value.IsPair(p))
    {
    	scheme.Pair c = Value.AsPair(p);
    	scheme.Pair t = Value.AsPair(c.car);
    	string name = Str(t.car);
    	scheme.Pair rest = Value.AsPair(t.cdr);
    	string date = Str(rest.car);
    	double v = DoubleOf(Value.AsPair(rest.cdr).car);
    	result.Add(new object[] { name, date, v });
    	p = c.cdr;
    }
    return result;
	}
}
