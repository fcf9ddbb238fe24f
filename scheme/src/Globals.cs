/*
 * Holds the interpreter's global environment: a table from symbol names to values, plus a separate
 * set of module names. The default constructor fills the table with built-in procedures, constants
 * and ports. Values are primitive objects, plain .NET values such as doubles and char arrays, or
 * Lambda objects assembled here from instruction lists. Several primitives are handed this
 * instance when they are built. The copy constructor and ResetTo take shallow snapshots of the
 * table only, while the module set is tracked and cleared on its own.
 */
namespace scheme;

public class Globals
{
    /// <summary>
    /// Maps each global symbol name to its value. It is not readonly because ResetTo swaps in a
    /// whole new dictionary, and the copy constructor replaces this initial empty one.
    /// </summary>
    private Dictionary<string, object> globals = [];
    /// <summary>
    /// Names recorded through AddModule. Neither copying nor ResetTo touches this set, so a copied
    /// instance starts with an empty module set even when its source has modules.
    /// </summary>
    private readonly HashSet<string> modules = [];

    /// <summary>
    /// The copy is shallow: the new dictionary holds the same value references. Values that can
    /// change in place, such as pairs, and primitives that were given the source instance are
    /// therefore shared with the source. Later Bind calls on either instance stay separate.
    /// </summary>
    public Globals(Globals copyfrom)
    {
        // Make a copy of the given globals
        globals = copyfrom.globals.ToDictionary(entry =>
            entry.Key, entry => entry.Value
        );
    }

    /// <summary>
    /// Because Bind overwrites, a name listed twice here would keep only its last value. Primitives
    /// given `this` receive the instance under construction, not any later copy of it.
    /// </summary>
    public Globals()
    {
        /**
         * Primitives will not check if the number of arguments
         * match the prefix sizes. Also, their List parameters will
         * be valid lists; no checking needed.
         */
        Bind("*", new PrimitiveMul());
        // Standard input is wrapped in a TextStream with a display label, while the output port is
        // the bare Console.Out TextWriter, so the two default ports are different kinds of object.
        Bind("*input-port*", new TextStream(Console.In, "{stdin}"));
        Bind("*output-port*", Console.Out);
        // Starts as the empty list. It is an ordinary global entry and is distinct from the
        // private modules set.
        Bind("*modules*", Value.NIL);
        Bind("+", new PrimitiveAdd());
        Bind("-", new PrimitiveSub());
        Bind("/", new PrimitiveDiv());
        Bind("<", new PrimitiveNumless());
        Bind("<=", new PrimitiveNumlessequal());
        Bind("=", new PrimitiveNumequal());
        Bind(">", new PrimitiveNumgreater());
        Bind(">=", new PrimitiveNumgreaterequal());
        // Bound directly as double values rather than procedures, so resolving E or PI yields the
        // number itself.
        Bind("E", Math.E);
        Bind("PI", Math.PI);
        Bind("absolute-path", new PrimitiveAbsolutePath());
        Bind("acos", new PrimitiveAcos());
        Bind("append", new PrimitiveAppend());
        // apply, call-with-current-continuation and call-with-values are Lambdas built from the
        // instruction lists further down, rather than primitive objects, and each ends by jumping
        // to a procedure it was passed.
        Bind("apply", GetApply());
        Bind("asin", new PrimitiveAsin());
        Bind("atan", new PrimitiveAtan());
        Bind("base-name", new PrimitiveBaseName());
        Bind("boolean?", new PrimitiveBooleanP());
        Bind("bound?", new PrimitiveBoundP(this));
        Bind("call-with-current-continuation", GetCallCC());
        Bind("call-with-values", GetCallWithValues());
        Bind("caar", new PrimitiveCaar());
        Bind("cadar", new PrimitiveCadar());
        Bind("cadr", new PrimitiveCadr());
        Bind("car", new PrimitiveCar());
        Bind("cdr", new PrimitiveCdr());
        Bind("ceiling", new PrimitiveCeiling());
        Bind("char->integer", new PrimitiveCharToInteger());
        Bind("char-alphabetic?", new PrimitiveCharAlphabeticP());
        Bind("char-downcase", new PrimitiveCharDowncase());
        Bind("char-lower-case?", new PrimitiveCharLowerCaseP());
        Bind("char-numeric?", new PrimitiveCharNumericP());
        Bind("char-upcase", new PrimitiveCharUpcase());
        Bind("char-upper-case?", new PrimitiveCharUpperCaseP());
        Bind("char-whitespace?", new PrimitiveCharWhitespaceP());
        Bind("char<=?", new PrimitiveCharLessEqP());
        Bind("char<?", new PrimitiveCharLessP());
        Bind("char=?", new PrimitiveCharEqP());
        Bind("char>=?", new PrimitiveCharGreaterEqP());
        Bind("char>?", new PrimitiveCharGreaterP());
        Bind("char?", new PrimitiveCharP());
        Bind("close-input-port", new PrimitiveCloseInputPort());
        Bind("close-json", new PrimitiveCloseJson());
        Bind("close-output-port", new PrimitiveCloseOutputPort());
        Bind("close-output-zip", new PrimitiveCloseOutputZip());
        Bind("close-xml", new PrimitiveCloseXml());
        Bind("compile", new PrimitiveCompile(this));
        Bind("cons", new PrimitiveCons());
        Bind("copy-directory", new PrimitiveCopyDirectory());
        Bind("copy-file", new PrimitiveCopyFile());
        Bind("cos", new PrimitiveCos());
        Bind("csv-line->fields", new PrimitiveCsvLineToFields());
        Bind("current-directory", new PrimitiveCurrentDirectory());
        Bind("delete-directory", new PrimitiveDeleteDirectory());
        Bind("delete-file", new PrimitiveDeleteFile());
        Bind("dict-clear", new PrimitiveDictClear());
        Bind("dict-contains", new PrimitiveDictContains());
        Bind("dict-entries", new PrimitiveDictEntries());
        Bind("dict-get", new PrimitiveDictGet());
        Bind("dict-keys", new PrimitiveDictKeys());
        Bind("dict-put", new PrimitiveDictPut());
        Bind("dict-size", new PrimitiveDictSize());
        Bind("dict-values", new PrimitiveDictValues());
        Bind("directory-directories", new PrimitiveDirectoryDirectories());
        Bind("directory-exists?", new PrimitiveDirectoryExists());
        Bind("directory-files", new PrimitiveDirectoryFiles());
        Bind("directory-name", new PrimitiveDirectoryName());
        Bind("disassemble", new PrimitiveDisassemble(this));
        Bind("display", new PrimitiveDisplay(this));
        Bind("env-var", new PrimitiveEnvVar());
        Bind("eof-object?", new PrimitiveEOFObjectP());
        Bind("eq?", new PrimitiveEqP());
        Bind("eqv?", new PrimitiveEqvP());
        Bind("equal?", new PrimitiveEqualP());
        Bind("error", new PrimitiveError());
        Bind("eval", new PrimitiveEval(this));
        Bind("exact->inexact", new PrimitiveExactToInexact());
        Bind("exact?", new PrimitiveExactP());
        Bind("exit", new PrimitiveExit());
        Bind("expt", new PrimitiveExpt());
        // Holds Path.PathSeparator, the separator between entries of a path list (';' on Windows,
        // ':' on Unix), stored as a one-character char array, the same form used for the other
        // string constants here.
        Bind("field-sep", new[] { Path.PathSeparator });
        Bind("file-exists?", new PrimitiveFileExists());
        Bind("file-modification-timestamp", new PrimitiveFileModificationTimestamp());
        Bind("file-size", new PrimitiveFileSize());
        Bind("first", new PrimitiveFirst());
        Bind("floor", new PrimitiveFloor());
        Bind("flush", new PrimitiveFlush(this));
        Bind("format", new PrimitiveFormat(this));
        Bind("gensym", new PrimitiveGensym());
        Bind("get-bytes", new PrimitiveGetBytes());
        Bind("get-code", new PrimitiveGetCode());
        Bind("get-env", new PrimitiveGetEnv());
        Bind("get-output-string", new PrimitiveGetOutputString());
        Bind("get-property", new PrimitiveGetProperty());
        Bind("get-property-list", new PrimitiveGetPropertyList());
        Bind("get-token", new PrimitiveGetToken(this));
        Bind("get-worksheet", new PrimitiveGetWorksheet());
        Bind("inexact->exact", new PrimitiveInexactToExact());
        Bind("input-port?", new PrimitiveInputPortP());
        Bind("instruction-arg1", new PrimitiveInstructionArg1());
        Bind("instruction-arg2", new PrimitiveInstructionArg2());
        Bind("instruction-opcode", new PrimitiveInstructionOpcode());
        Bind("integer->char", new PrimitiveIntegerToChar());
        Bind("integer?", new PrimitiveIntegerP());
        Bind("json-attribute", new PrimitiveJsonAttribute());
        Bind("json-next-object", new PrimitiveJsonNextObject());
        Bind("lambda?", new PrimitiveLambdaP());
        Bind("length", new PrimitiveLength());
        // Environment.NewLine as a char array, so its length is 2 on Windows ("\r\n") and 1 on
        // Unix ("\n").
        Bind("line-sep", Environment.NewLine.ToCharArray());
        Bind("list-ref", new PrimitiveListRef());
        Bind("load", new PrimitiveLoad(this));
        Bind("log", new PrimitiveLog());
        Bind("make-dict", new PrimitiveMakeDict());
        Bind("make-directory", new PrimitiveMakeDirectory());
        Bind("make-instruction", new PrimitiveMakeInstruction());
        Bind("make-string", new PrimitiveMakeString());
        Bind("make-vector", new PrimitiveMakeVector());
        Bind("make-workbook", new PrimitiveMakeWorkbook());
        Bind("member", new PrimitiveMember());
        Bind("memq", new PrimitiveMemq());
        Bind("memv", new PrimitiveMemv());
        // A one-element list whose only entry is the string ".", the current directory.
        Bind("module-search-path", new Pair(".".ToCharArray(), Value.NIL));
        Bind("modulo", new PrimitiveModulo());
        Bind("move-directory", new PrimitiveMoveDirectory());
        Bind("move-file", new PrimitiveMoveFile());
        Bind("newline", new PrimitiveNewline(this));
        // nil is bound to the very same Value.NIL object that serves as the empty list elsewhere
        // in this constructor.
        Bind("nil", Value.NIL);
        Bind("normalized-path", new PrimitiveNormalizedPath());
        Bind("not", new PrimitiveNot());
        Bind("null?", new PrimitiveNullP());
        Bind("number?", new PrimitiveNumberP());
        Bind("number->string", new PrimitiveNumberToString());
        Bind("open-input-file", new PrimitiveOpenInputFile());
        Bind("open-input-string", new PrimitiveOpenInputString());
        Bind("open-json-file", new PrimitiveOpenJsonFile());
        Bind("open-output-file", new PrimitiveOpenOutputFile());
        Bind("open-output-string", new PrimitiveOpenOutputString());
        Bind("open-output-zip-file", new PrimitiveOpenOutputZipFile());
        Bind("open-xml-file", new PrimitiveOpenXmlFile());
        Bind("output-port?", new PrimitiveOutputPortP());
        Bind("pair?", new PrimitivePairP());
        // Path.DirectorySeparatorChar as a one-character char array, for example '\\' on Windows
        // and '/' on Unix.
        Bind("path-sep", new[] { Path.DirectorySeparatorChar });
        Bind("peek-char", new PrimitivePeekChar(this));
        Bind("port-position", new PrimitivePortPosition(this));
        Bind("primitive?", new PrimitivePrimitiveP());
        Bind("quotient", new PrimitiveQuotient());
        Bind("read", new PrimitiveRead(this));
        Bind("read-char", new PrimitiveReadChar(this));
        Bind("read-chars", new PrimitiveReadChars(this));
        Bind("read-line", new PrimitiveReadLine(this));
        Bind("real?", new PrimitiveRealP());
        Bind("remainder", new PrimitiveRemainder());
        Bind("require", new PrimitiveRequire(this));
        Bind("reset-modules", new PrimitiveResetModules(this));
        Bind("round", new PrimitiveRound());
        Bind("run-parallel", new PrimitiveRunParallel(this));
        Bind("run-program", new PrimitiveRunProgram(this));
        Bind("second", new PrimitiveSecond());
        Bind("set-car!", new PrimitiveSetCarB());
        Bind("set-cdr!", new PrimitiveSetCdrB());
        Bind("set-code!", new PrimitiveSetCodeB());
        Bind("sha1-hash", new PrimitiveSHA1Hash());
        Bind("sin", new PrimitiveSin());
        Bind("special-folder-documents", new PrimitiveSpecialFolderDocuments());
        Bind("special-folder-application-data", new PrimitiveSpecialFolderApplicationData());
        Bind("sqrt", new PrimitiveSqrt());
        Bind("string", new PrimitiveString());
        Bind("string->date-days", new PrimitiveStringToDateDays());
        Bind("string->date-seconds", new PrimitiveStringToDateSeconds());
        Bind("string->number", new PrimitiveStringToNumber());
        Bind("string->symbol", new PrimitiveStringToSymbol());
        Bind("string-append", new PrimitiveStringAppend());
        Bind("string-copy", new PrimitiveStringCopy());
        Bind("string-ends-with?", new PrimitiveStringEndsWithP());
        Bind("string-find", new PrimitiveStringFind());
        Bind("string-join", new PrimitiveStringJoin());
        Bind("string-length", new PrimitiveStringLength());
        Bind("string-matches", new PrimitiveStringMatches());
        Bind("string-ref", new PrimitiveStringRef());
        Bind("string-replace", new PrimitiveStringReplace());
        Bind("string-set!", new PrimitiveStringSetB());
        Bind("string-split", new PrimitiveStringSplit());
        Bind("string-split-vector", new PrimitiveStringSplitVector());
        Bind("string-starts-with?", new PrimitiveStringStartsWithP());
        Bind("string<=?", new PrimitiveStringLessEqP());
        Bind("string<?", new PrimitiveStringLessP());
        Bind("string=?", new PrimitiveStringEqP());
        Bind("string>=?", new PrimitiveStringGreaterEqP());
        Bind("string>?", new PrimitiveStringGreaterP());
        Bind("string?", new PrimitiveStringP());
        Bind("substring", new PrimitiveSubstring());
        Bind("symbol-starts-with?", new PrimitiveSymbolStartsWith());
        Bind("symbol->string", new PrimitiveSymbolToString());
        Bind("symbol?", new PrimitiveSymbolP());
        Bind("sys-machine-name", new PrimitiveSysMachineName());
        Bind("sys-num-cpu-cores", new PrimitiveSysNumCPUCores());
        Bind("sys-os-version", new PrimitiveSysOSVersion());
        Bind("sys-platform", new PrimitiveSysPlatform());
        Bind("sys-user-name", new PrimitiveSysUserName());
        Bind("tan", new PrimitiveTan());
        Bind("timestamp", new PrimitiveTimestamp());
        Bind("timestamp->string", new PrimitiveTimestampToString());
        Bind("truncate", new PrimitiveTruncate());
        Bind("values", new PrimitiveValues());
        Bind("vector", new PrimitiveVector());
        Bind("vector-length", new PrimitiveVectorLength());
        Bind("vector-ref", new PrimitiveVectorRef());
        Bind("vector-set!", new PrimitiveVectorSetB());
        Bind("vector?", new PrimitiveVectorP());
        Bind("which", new PrimitiveWhich());
        Bind("workbook-save", new PrimitiveWorkbookSave());
        Bind("worksheet-add-row", new PrimitiveWorksheetAddRow());
        Bind("worksheet-add-row-styled", new PrimitiveWorksheetAddRowStyled());
        Bind("worksheet-set-cell", new PrimitiveWorksheetSetCell());
        Bind("worksheet-set-cell-fontsize", new PrimitiveWorksheetSetCellFontsize());
        Bind("worksheet-set-cell-fontcolor", new PrimitiveWorksheetSetCellFontcolor());
        Bind("worksheet-set-cell-color", new PrimitiveWorksheetSetCellColor());
        Bind("worksheet-set-column-width", new PrimitiveWorksheetSetColumnWidth());
        Bind("write", new PrimitiveWrite(this));
        Bind("write-char", new PrimitiveWriteChar(this));
        Bind("xml-node-type", new PrimitiveXmlNodeType());
        Bind("xml-value", new PrimitiveXmlValue());
        Bind("xml-attribute", new PrimitiveXmlAttribute());
        Bind("xml-name", new PrimitiveXmlName());
        Bind("xml-read", new PrimitiveXmlRead());
        Bind("xml-read-to", new PrimitiveXmlReadTo());
        Bind("xor-key", new PrimitiveXorKey());
        Bind("zip-add-binary-entry", new PrimitiveZipAddBinaryEntry());
        Bind("zip-add-text-entry", new PrimitiveZipAddTextEntry());
    }

    /// <summary>
    /// The Lambda has an empty environment (Value.NIL). It takes exactly one argument (ARGS 1) and
    /// runs CC. It then loads that argument from frame 0, slot 0, and calls it with one argument
    /// through CALLJ 1. There is no SAVE, so the call is a jump whose result goes straight back to
    /// whoever called call-with-current-continuation.
    /// </summary>
    private object GetCallCC()
    {
        List<Instruction> instructions = [];
        instructions.Add(new Instruction(Opcode.ARGS, 1));
        instructions.Add(new Instruction(Opcode.CC));
        instructions.Add(new Instruction(Opcode.LVAR, 0, 0));
        instructions.Add(new Instruction(Opcode.CALLJ, 1));
        return new Lambda(Value.NIL, instructions) { name = "call-with-current-continuation" };
    }

    /// <summary>
    /// ARGSDOT 1 takes one fixed parameter, the procedure in slot 0, with the remaining arguments
    /// in slot 1. FLATTEN_APPLY operates on frame 0, slot 1. CALLJ -1 then jumps to the procedure
    /// without a fixed argument count, so under standard apply rules (apply + 1 '(2 3)) reaches +
    /// with the three arguments 1, 2 and 3.
    /// </summary>
    private object GetApply()
    {
        List<Instruction> instructions = [];
        instructions.Add(new Instruction(Opcode.ARGSDOT, 1));
        instructions.Add(new Instruction(Opcode.FLATTEN_APPLY, 0, 1));
        instructions.Add(new Instruction(Opcode.LVAR, 0, 0));
        instructions.Add(new Instruction(Opcode.CALLJ, -1));
        return new Lambda(Value.NIL, instructions) { name = "apply" };
    }

    /// <summary>
    /// The generator is called as a non-tail call, and control resumes afterwards so that its
    /// results can be spread out and passed to the recipient by a final tail jump.
    /// </summary>
    private object GetCallWithValues()
    {
        List<Instruction> instructions = [];
        // (call-with-values generator recipient)
        instructions.Add(new Instruction(Opcode.ARGS, 2)); // generator recipient
        // Operand 4 is the index of the FLATTEN_MULTVALS instruction, counting ARGS as index 0.
        // Inserting or removing an instruction before it means this operand must change to match.
        instructions.Add(new Instruction(Opcode.SAVE, 4));
        instructions.Add(new Instruction(Opcode.LVAR, 0, 0)); // generator recipient
        instructions.Add(new Instruction(Opcode.CALLJ, 0)); // multi-values
        instructions.Add(new Instruction(Opcode.FLATTEN_MULTVALS, 0, 1)); // args...
        instructions.Add(new Instruction(Opcode.LVAR, 0, 1)); // args... recipient
        instructions.Add(new Instruction(Opcode.CALLJ, -1));
        return new Lambda(Value.NIL, instructions) { name = "call-with-values" };
    }

    /**
     * Is the given symbol bound to a value in the global scope?
     */
    public bool IsBound(string symbol)
    {
        // A name bound to null still counts as bound here, while Resolve treats that same name as
        // unbound and throws.
        return globals.ContainsKey(symbol);
    }

    /**
     * Resolve value of a symbol. Throws a C# exception if the
     * symbol does not exist.
     */
    public object Resolve(string symbol)
    {
        // GetValueOrDefault returns null both for a missing key and for a key bound to null, so
        // either case raises the "is not bound" exception.
        return globals.GetValueOrDefault(symbol) ?? throw new Exception($"{symbol} is not bound");
    }

    /**
     * Bind a symbol to a value in the global scope.
     */
    public void Bind(string symbol, object value)
    {
        // Indexer assignment adds a new name or replaces an existing value. Rebinding a built-in
        // name such as "car" therefore overrides it for all later lookups in this instance.
        globals[symbol] = value;
    }

    /**
     * Reset globals to a source (reset all includes)
     */
    public void ResetTo(Globals source)
    {
        // A fresh shallow copy is taken, so later Bind calls here do not change source. Names
        // bound here since the last copy are dropped, and the module set is left as it was.
        globals = source.globals.ToDictionary(entry => entry.Key, entry => entry.Value);
    }

    /**
     * Is there already a module with this name?
     */
    public bool HasModule(string module)
    {
        // Searches module set
        return modules.Contains(module);
    }

    /**
     * Supporting method: add a new module
     */
    public void AddModule(string module)
    {
        // HashSet.Add does nothing when the name is already present, so adding a module twice
        // leaves the set unchanged and HasModule still returns true.
        modules.Add(module);
    }

    /**
     * Supporting method: forget all modules
     */
    public void ResetModules()
    {
        // Empties only the module set. The symbol table, including the *modules* entry and any
        // names that modules bound, is left untouched.
        modules.Clear();
    }
}
