/*
 * Checks the core primitives one area per test: numbers, equality, characters, strings, lists,
 * vectors, dictionaries and a few predicates. Check runs code and expected-output pairs, each on a
 * fresh interpreter. Fails asserts that the SchemeError message begins with the primitive name
 * followed by a colon.
 */
using scheme;
using Xunit;

namespace tests {
    public class SchemePrimitiveTests
    {
        static string Run(string code) => Printer.Print(new Scheme().EvalString(code, "test"), true);

        /// <summary>
        /// The arguments alternate between code and expected printed text, so the count must be
        /// even.
        /// </summary>
        static void Check(params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                Assert.Equal(pairs[i + 1], Run(pairs[i]));
        }

        static void Fails(string code, string name) =>
            Assert.StartsWith(name + ":", Assert.Throws<SchemeError>(() => Run(code)).Message);

        [Fact]
        public void Numbers()
        {
            // Whole results stay exact, so (/ 6 3) is 2, while (/ 1 2) becomes the real 0.5.
            // quotient and remainder follow the dividend's sign (-3 and -1 for -7), and modulo
            // follows the divisor's (1 and -1). round goes to even, taking 2.5 to 2.0 and 3.5 to
            // 4.0. floor of an exact 3 and sqrt of 16 stay exact.
            Check("(list (/ 6 3) (/ 1 2) (/ 8) (* 2 1.5) (+ 1 2) (- 5))", "(2 0.5 0.125 3.0 3 -5)",
                  "(list (quotient -7 2) (remainder -7 2) (modulo -7 2) (modulo 7 -2))", "(-3 -1 1 -1)",
                  "(list (floor 2.5) (ceiling 2.1) (round 2.5) (round 3.5) (truncate -2.7) (floor 3))", "(2.0 3.0 2.0 4.0 -2.0 3)",
                  "(list (sqrt 16) (sqrt 2.25) (expt 2 10) (expt 2 0.5) (expt 2.0 3) (log 100 10))", "(4 1.5 1024 1.4142135623730951 8.0 2.0)",
                  "(list (exact? 1) (exact? 1.0) (integer? 2.0) (integer? 2.5) (real? 1) (number? 'a))", "(#t #f #t #f #t #f)",
                  "(list (number->string 2.0) (number->string -12) (string->number \"1e3\") (string->number \"42\") (string->number \"x1\") (string->number \"NaN\"))",
                  "(\"2.0\" \"-12\" 1000.0 42 #f #f)",
                  "(list (sin 0) (cos 0) (atan 1 1) (atan 1) (acos 1) (asin 0) (tan 0))", "(0.0 1.0 0.7853981633974483 0.7853981633974483 0.0 0.0 0.0)");
            // Integer division by zero fails, but a real divided by exact zero gives +inf.0.
            foreach (var (code, name) in new[] { ("(/ 1 0)", "/"), ("(quotient 1 0)", "quotient"), ("(modulo 1 0)", "modulo"),
                ("(remainder 1 0)", "remainder"), ("(sqrt \"4\")", "sqrt"), ("(floor 'a)", "floor"), ("(exact? #t)", "exact?") })
                Fails(code, name);
            Check("(/ 1.0 0)", "+inf.0");
        }

        [Fact]
        public void Equality()
        {
            // Only #f is false, so (not 0) is #f. eqv? tells 2 from 2.0 and does not match two
            // string literals. equal? recurses through pairs, vectors and strings but still keeps
            // 1 and 1.0 apart.
            Check("(list (boolean? #f) (boolean? 0) (not 0) (eqv? 2 2) (eqv? 2 2.0) (eq? 'a 'a) (eqv? \"a\" \"a\"))", "(#t #f #f #t #f #t #f)",
                  "(list (equal? '(1 (2 #(3 \"x\")) . 4) (cons 1 (cons (list 2 (vector 3 \"x\")) 4))) (equal? '(1 (2)) '(1 (3))) (equal? \"ab\" \"ab\") (equal? #(1) #(1.0)))",
                  "(#t #f #t #f)");
        }

        [Fact]
        public void Chars()
        {
            // Case conversion covers non-ASCII letters, and the comparison predicates take more
            // than two arguments.
            Check("(list (char? #\\a) (char->integer #\\A) (integer->char 97) (char-upcase #\\ä) (char-downcase #\\B))", "(#t 65 #\\a #\\Ä #\\b)",
                  "(list (char-alphabetic? #\\1) (char-numeric? #\\1) (char-whitespace? #\\space) (char-upper-case? #\\A) (char-lower-case? #\\A))", "(#f #t #t #t #f)",
                  "(list (char=? #\\a #\\a) (char<? #\\a #\\b #\\c) (char<=? #\\b #\\a) (char>? #\\b #\\a) (char>=? #\\a #\\a))", "(#t #t #f #t #t)");
            // Comparing a char with a number raises an error rather than returning #f.
            Fails("(char<? #\\a 1)", "char<?");
            Fails("(integer->char -1)", "integer->char");
        }

        [Fact]
        public void Strings()
        {
            // string-set! changes the made string in place. string-split on a char keeps the empty
            // field between doubled separators, and string-split-vector splits on a multi-char
            // string. string-join displays non-string items. string-matches gives the whole match
            // plus each group, with "" for an unmatched optional group, or #f. csv-line->fields
            // honours quotes and doubled quotes and defaults to a comma.
            Check("(let ((s (make-string 3 #\\x))) (string-set! s 1 #\\y) (list s (string-length s) (string-ref s 1) (string? s) (string #\\a #\\b)))", "(\"xyx\" 3 #\\y #t \"ab\")",
                  "(list (substring \"hello\" 1 3) (substring \"hello\" 2) (string-append \"a\" \"b\" \"c\") (string-copy \"q\"))", "(\"el\" \"llo\" \"abc\" \"q\")",
                  "(list (string=? \"a\" \"a\") (string<? \"a\" \"b\") (string<=? \"b\" \"a\") (string>? \"b\" \"a\") (string>=? \"a\" \"b\"))", "(#t #t #f #t #f)",
                  "(list (string-split \"a,b,,c\" #\\,) (string-split-vector \"a--b\" \"--\") (string-join '(\"a\" 1 b) \", \") (string-replace \"aXbX\" \"X\" \"yy\"))",
                  "((\"a\" \"b\" \"\" \"c\") #(\"a\" \"b\") \"a, 1, b\" \"ayybyy\")",
                  "(list (string-matches \"ab-12\" \"([a-z]+)-(\\\\d+)\") (string-matches \"x\" \"\\\\d\") (string-matches \"a\" \"a(b)?\"))", "((\"ab-12\" \"ab\" \"12\") #f (\"a\" \"\"))",
                  "(csv-line->fields \"a;\\\"b;\\\"\\\"c\\\"\\\"\\\";;d\" #\\;)", "(\"a\" \"b;\\\"c\\\"\" \"\" \"d\")",
                  "(csv-line->fields \"x,\\\"y,z\\\"\")", "(\"x\" \"y,z\")",
                  "(list (string->symbol \"ab\") (symbol->string 'ab) (symbol? 'a) (symbol? \"a\") (symbol-starts-with? 'abc \"ab\"))", "(ab \"ab\" #t #f #t)");
            Fails("(string-length 'a)", "string-length");
            // An end index past the string length fails.
            Fails("(substring \"abc\" 2 9)", "substring");
        }

        [Fact]
        public void Lists()
        {
            // set-cdr! on the second pair replaces the tail (3) with (4). append takes its last
            // argument as the tail, so 4 gives a dotted list. member compares with equal?, which
            // is why (1) is found.
            Check("(let ((l (list 1 2 3))) (set-car! l 0) (set-cdr! (cdr l) '(4)) l)", "(0 2 4)",
                  "(list (caar '((1) 2)) (cadr '(1 2)) (cadar '((1 2))) (first '(1 2)) (second '(1 2)) (length '(1 2 3)) (list-ref '(a b c) 2))", "(1 2 2 1 2 3 c)",
                  "(list (append) (append '(1) '(2 3) '() 4) (append '(1) '(2)))", "(() (1 2 3 . 4) (1 2))",
                  "(list (member \"b\" '(\"a\" \"b\" \"c\")) (memq 'c '(a b)) (memv 2 '(1 2 3)) (member '(1) '(0 (1))))", "((\"b\" \"c\") #f (2 3) ((1)))");
            Fails("(set-car! '() 1)", "set-car!");
            // cadr on a one-element list fails instead of giving a default.
            Fails("(cadr '(1))", "cadr");
            Fails("(list-ref '(1) 5)", "list-ref");
            Fails("(append 1 '(2))", "append");
        }

        [Fact]
        public void Vectors()
        {
            // make-vector without a fill value fills with #f.
            Check("(let ((v (make-vector 2 0))) (vector-set! v 1 'x) (list v (vector-length v) (vector-ref v 1) (vector? v) (vector 1 \"a\") (make-vector 1)))",
                  "(#(0 x) 2 x #t #(1 \"a\") #(#f))");
            Fails("(vector-ref #(1) 1)", "vector-ref");
            Fails("(vector-length '(1))", "vector-length");
        }

        [Fact]
        public void Dictionaries()
        {
            // Keys compare structurally, so a freshly built "k" or (a 1) finds its entry. Putting
            // "k" again replaces the value without adding a key. A missing key gives #f or the
            // supplied default. Keys, values and entries come back in insertion order. After
            // dict-clear the size is 0, and 1.0 does not match the key 1.
            Check("(let ((d (make-dict))) (dict-put d \"k\" 1) (dict-put d '(a 1) 2) (dict-put d \"k\" 3) (list (dict-get d (string #\\k)) (dict-get d (list 'a 1)) (dict-get d 'z) (dict-get d 'z 0) (dict-contains d \"k\") (dict-size d) (dict-keys d) (dict-values d) (dict-entries d)))",
                  "(3 2 #f 0 #t 2 (\"k\" (a 1)) (3 2) ((\"k\" . 3) ((a 1) . 2)))",
                  "(let ((d (make-dict))) (dict-put d 1 1) (dict-clear d) (list (dict-size d) (dict-contains d 1.0)))", "(0 #f)");
            Fails("(dict-get '() 1)", "dict-get");
        }

        [Fact]
        public void Others()
        {
            // lambda? holds for closures but not for built-ins like car, and every gensym is a
            // distinct symbol.
            Check("(list (lambda? car) (lambda? (lambda () 1)) (primitive? car) (eq? (gensym) (gensym)) (symbol? (gensym)))", "(#f #t #t #f #t)");
            Assert.Equal("bad 1 \"x\"", Assert.Throws<SchemeError>(() => Run("(error \"bad\" 1 \"x\")")).Message);
            // exit with a string argument fails with an exit: message.
            Fails("(exit \"a\")", "exit");
        }
    }
}
