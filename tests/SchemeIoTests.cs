/*
 * Exercises the I/O and system primitives against one shared interpreter and a temporary folder
 * per test instance, which Dispose removes. Scheme code refers to that folder as D/. E swaps in
 * the real path before evaluation and swaps it back in the printed result, so the expected strings
 * do not depend on the machine. Covered are ports and format, file and folder operations,
 * properties, date parsing, child processes, and parallel mapping. Modules, bytecode access,
 * hashing, and error messages led by the primitive name are covered too.
 */
using scheme;
using Xunit;

namespace tests {
    public class SchemeIoTests : IDisposable
    {
        /// <summary>
        /// Slashes only, so the path matches the one in the printed results that E maps back to D/.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("io").FullName.Replace('\\', '/');
        readonly Scheme s = new Scheme();

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// The same interpreter s serves every E call in a test, so a definition made by one call
        /// is visible to the next, as with d below.
        /// </summary>
        string E(string code) => Printer.Print(s.EvalString(code.Replace("D/", dir + "/"), "t"), true).Replace(dir + "/", "D/");

        [Fact]
        public void PortsReadWriteAndFormat()
        {
            // The file ends up holding the written list, " x", a newline and z, since the #t of
            // the second open appends. Reading back gives the list, the space, and a peek at x
            // that leaves it in place. Then x is consumed, giving position 19: the list's 17
            // characters plus the space and x. Next come the empty rest of that line, the appended
            // line z, and then end of file.
            Assert.Equal("((a \"b\\n\" 1.5 #\\x) #\\space #\\x \"x\" 19 \"\" \"z\" #t #t #f)", E(@"
                (define p (open-output-file ""D/a.txt"")) (write '(a ""b\n"" 1.5 #\x) p) (display "" x"" p) (newline p) (close-output-port p)
                (define q (open-output-file ""D/a.txt"" #t)) (write-char #\z q) (close-output-port q)
                (define i (open-input-file ""D/a.txt""))
                (list (read i) (read-char i) (peek-char i) (read-chars 1 i) (port-position i) (read-line i) (read-line i)
                      (eof-object? (read i)) (input-port? i) (output-port? i))"));
            E("(define d '(\"q\\\"\\\\\" #\\space #\\newline (1 -2.5 #(x #t)) sym))");
            // Writing and then reading must reproduce escapes, character names, nested vectors and
            // negative reals exactly.
            Assert.Equal(E("d"), E("(define o (open-output-string)) (write d o) (read (open-input-string (get-output-string o)))"));
            // get-token splits the text into a symbol, single punctuation characters, a number and
            // a string. Once nothing is left, it returns the end-of-file object.
            Assert.Equal("(x1 #\\= 3.5 #\\, \"s\" #\\; #t)", E("(define t (open-input-string \"x1 = 3.5, \\\"s\\\";\")) (list (get-token t) (get-token t) (get-token t) (get-token t) (get-token t) (get-token t) (eof-object? (get-token t)))"));
            // With *output-port* set to o, both format #t and display write to o, so all three
            // pieces collect there. ~a displays, ~s writes with quotes, ~% is a newline and ~~ a
            // tilde.
            Assert.Equal("\"x|\\\"x\\\"|\\n|~ 1!\"", E(@"(define o (open-output-string)) (set! *output-port* o)
                (format o ""~a|~s|~%|~~"" ""x"" ""x"") (format #t "" ~a"" 1) (display ""!"") (get-output-string o)"));
            // format #f returns the text instead of writing it.
            Assert.Equal("\"3\"", E("(format #f \"~a\" (+ 1 2))"));
        }

        [Fact]
        public void FilesFoldersAndPaths()
        {
            // copy-directory also copies the empty subfolder u. file-size counts the three bytes
            // of abc. directory-files filters with a wildcard and returns full paths.
            // directory-directories of D/ lists s and t. The timestamp check expects seconds, with
            // a modification time inside the last minute.
            Assert.Equal("(#t 3 (\"D/t/b.csv\" \"D/t/c.csv\") (\"D/s\" \"D/t\") #t #t #f #t #f)", E(@"
                (make-directory ""D/s/u"") (define p (open-output-file ""D/s/a.txt"")) (display ""abc"" p) (close-output-port p)
                (copy-file ""D/s/a.txt"" ""D/s/c.csv"") (move-file ""D/s/a.txt"" ""D/s/b.csv"") (copy-directory ""D/s"" ""D/t"")
                (list (file-exists? ""D/t/b.csv"") (file-size ""D/t/c.csv"") (directory-files ""D/t"" ""*.csv"")
                      (directory-directories ""D/"") (directory-exists? ""D/t/u"")
                      (begin (move-directory ""D/t"" ""D/v"") (directory-exists? ""D/v""))
                      (begin (delete-file ""D/v/c.csv"") (file-exists? ""D/v/c.csv""))
                      (< (- (timestamp) 60) (file-modification-timestamp ""D/s/b.csv"") (+ (timestamp) 1))
                      (begin (delete-directory ""D/v"" #t) (directory-exists? ""D/v"")))"));
            // directory-name drops the last segment. normalized-path resolves . and .. without
            // making the path absolute. base-name of a name without a folder returns it unchanged.
            Assert.Equal("(\"b.csv\" \"/x/y\" \"a/c\" \"/a/c\" \"a.b\")", E("(list (base-name \"/x/y/b.csv\") (directory-name \"/x/y/b.csv\") (normalized-path \"a/./b/../c\") (absolute-path \"/a/b/../c\") (base-name \"a.b\"))"));
            Assert.Equal(Directory.GetCurrentDirectory(), E("(current-directory)").Trim('"'));
            // which yields a full path ending in the program name, or #f when none is found.
            Assert.EndsWith("/sh\"", E("(which \"sh\")"));
            Assert.Equal("#f", E("(which \"no-such-program-x\")"));
        }

        [Fact]
        public void SystemTimeAndPrograms()
        {
            // Lines are key = value, with the blanks around = trimmed and # lines skipped. The
            // property list keeps file order.
            File.WriteAllText(dir + "/p.properties", "# c\nname = Torviren\nyear=2025\n");
            Assert.Equal("(\"Torviren\" \"x\" ((\"name\" . \"Torviren\") (\"year\" . \"2025\")))", E("(list (get-property \"D/p.properties\" \"name\") (get-property \"D/p.properties\" \"no\" \"x\") (get-property-list \"D/p.properties\"))"));
            // Days and seconds count from the Unix epoch, so the second day is 1 in both the
            // eight-digit and the dotted form. A ten-digit form adds the hour: 86400 + 3 × 3600 =
            // 97200. Trailing junk or a month of 13 gives #f.
            Assert.Equal("(1 1 20089 97200 #f #f)", E("(list (string->date-days \"19700102\") (string->date-days \"02.01.1970\") (string->date-days \"20250101\") (string->date-seconds \"1970010203\") (string->date-days \"2025x\") (string->date-seconds \"20251301\"))"));
            Assert.Equal("\"2025\"", E("(timestamp->string (string->date-seconds \"20250615\") \"yyyy\")"));
            // run-program returns the child's exit code and copies its standard output to
            // *output-port*.
            Assert.Equal("(3 \"hi\\n\")", E("(define o (open-output-string)) (set! *output-port* o) (list (run-program \"sh\" \"-c\" \"echo hi; exit 3\") (get-output-string o))"));
            // The lambda closes over k, and the results come back in input order.
            Assert.Equal("(11 12 13 14 15 16 17 18)", E("(let ((k 10)) (run-parallel (lambda (x) (+ x k)) '(1 2 3 4 5 6 7 8)))"));
            Assert.Equal("\"" + Environment.GetEnvironmentVariable("PATH") + "\"", E("(env-var \"PATH\")"));
            foreach (string p in new[] { "machine-name", "os-version", "platform", "user-name" })
                Assert.NotEqual("\"\"", E("(sys-" + p + ")"));
            // Integers surface on the C# side as long.
            Assert.True(s.EvalString("(sys-num-cpu-cores)", "t") is long n && n > 0);
            Assert.NotNull(E("(list (special-folder-documents) (special-folder-application-data))"));
        }

        [Fact]
        public void ModulesEvalAndCode()
        {
            File.WriteAllText(dir + "/m.scm", "(define count (+ count 1))");
            // require loads a module once per name, whether given as a symbol or a string: #t on
            // the first load, #f afterwards. load runs the file every time, taking count from 1 to
            // 3. reset-modules forgets loaded modules, so the next require runs the file once
            // more, giving 4.
            Assert.Equal("(#t #f 1 3 4 #t #f 3)", E(@"(define count 0) (set! module-search-path (list ""D/""))
                (list (require 'm) (require ""m"") count (begin (load ""D/m.scm"") (load ""D/m.scm"") count)
                      (begin (reset-modules) (require 'm) (require 'm) count) (bound? 'count) (bound? 'nope) (eval '(+ 1 2)))"));
            // Only these lines are pinned: ARGS 0 and CONST 6 at the start, and CALLJ 2 at index
            // 4.
            Assert.Matches(@"(?s)^0\tARGS 0\n1\tCONST 6\n.*\n4\tCALLJ 2", E("(define o (open-output-string)) (disassemble (compile '(* 6 7)) o) (get-output-string o)").Trim('"').Replace("\\t", "\t").Replace("\\n", "\n"));
            // get-code returns f's instruction list and set-code! replaces it. f now returns 42
            // whatever its argument, while g runs f's former code, so (g 5) gives 6. The first
            // instruction of that code is ARGS with arguments 1 and 0.
            Assert.Equal("(42 ARGS 1 0 42 6)", E(@"(define (f x) (+ x 1)) (define (g x) x) (define c (get-code f))
                (set-code! f (list (make-instruction 'ARGS 1) (make-instruction 'CONST 42) (make-instruction 'RETURN)))
                (set-code! g c)
                (list ((compile '(* 6 7))) (instruction-opcode (car c)) (instruction-arg1 (car c)) (instruction-arg2 (car c)) (f 5) (g 5))"));
        }

        [Fact]
        public void BytesAndHashes()
        {
            // sha1-hash gives the same digest for a string and for its bytes. xor-key accepts a
            // string or bytes as its key, and applying it twice with the same key restores the
            // input, so that hash matches the plain one.
            Assert.Equal("(\"a9993e364706816aba3e25717850c26c9cd0d89d\" \"a9993e364706816aba3e25717850c26c9cd0d89d\" \"752bbbdc1c80a5a20f19fb0181ff1ec607b3ba54\" \"a9993e364706816aba3e25717850c26c9cd0d89d\" \"5ba93c9db0cff93f52b521d7420e43f6eda2784f\")",
                E("(list (sha1-hash \"abc\") (sha1-hash (get-bytes \"abc\")) (sha1-hash (xor-key \"abc\" \"k1\")) (sha1-hash (xor-key (xor-key \"abc\" \"k1\") (get-bytes \"k1\"))) (sha1-hash (xor-key \"a\" \"a\")))"));
        }

        [Fact]
        public void ErrorsNameThePrimitive()
        {
            // Every failing call must raise a SchemeError whose message starts with the primitive
            // name and a colon. This includes an error raised inside run-parallel's worker
            // function.
            foreach (var (code, name) in new[] { ("(open-input-file \"D/no\")", "open-input-file"), ("(file-size \"D/no\")", "file-size"),
                ("(load \"D/no.scm\")", "load"), ("(delete-file \"D/no\")", "delete-file"), ("(copy-directory \"D/no\" \"D/x\")", "copy-directory"),
                ("(read-char 5)", "read-char"), ("(base-name 1)", "base-name"), ("(sha1-hash 5)", "sha1-hash"),
                ("(make-instruction 'NOPE)", "make-instruction"), ("(string->date-days 2025)", "string->date-days"), ("(format 1 \"x\")", "format"),
                ("(run-parallel (lambda (x) (car x)) '((1) 2))", "run-parallel") })
                Assert.StartsWith(name + ":", Assert.Throws<SchemeError>(() => E(code)).Message);
        }
    }
}
