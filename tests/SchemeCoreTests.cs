/*
 * Exercises the interpreter end to end. Each test feeds source text to a fresh Scheme through
 * EvalString, then compares the result printed by Printer.Print or checks the SchemeError that was
 * thrown. The tests cover closures, tail calls, special forms, continuations, and error stack
 * traces with file:line:column positions. They also cover module imports from a search path and
 * from a registered assembly, and the command-line host run as a child dotnet process against a
 * copied build folder.
 */
using System.Diagnostics;
using scheme;
using Xunit;

namespace tests;

public class SchemeCoreTests
{
    /// <summary>
    /// Every call builds a new interpreter, so definitions never carry over between assertions. The
    /// true flag yields the written form seen in the expected texts, with quotes around strings and
    /// #\ syntax for chars.
    /// </summary>
    private static string Eval(string text) => Printer.Print(new Scheme().EvalString(text, "test.scm"), true);

    [Fact]
    public void EvaluatesDefinitionsClosuresAndTailCalls()
    {
        Assert.Equal("3628800", Eval("(define (fact n) (if (< n 2) 1 (* n (fact (- n 1))))) (fact 10)"));
        Assert.Equal("3", Eval("(define (counter) (define n 0) (lambda () (set! n (+ n 1)) n)) (define c (counter)) (c) (c) (c)"));
        // The loop calls itself a million times in tail position, so it only finishes if tail
        // calls run in constant stack.
        Assert.Equal("1000000", Eval("(define (loop i acc) (if (= i 0) acc (loop (- i 1) (+ acc 1)))) (loop 1000000 0)"));
        // The dotted parameter list binds a to 1 and rest to the remaining arguments (2 3).
        Assert.Equal("(1 (2 3))", Eval("(define (f a . rest) (list a rest)) (f 1 2 3)"));
    }

    [Fact]
    public void SpecialForms()
    {
        // The expected list in order: let gives 1+2=3 and let* sees a=1, so b=2. The named let
        // conses 0 to 4 onto the front, giving (4 3 2 1 0). The cond => clause passes the test
        // value 2 to the lambda, giving 20, and case finds 3 in its second clause. (and) is #t and
        // (or) is #f. do returns acc (2 1 0) once i reaches 3, and ,@ splices (2 3) into the
        // quasiquote.
        Assert.Equal("(3 2 (4 3 2 1 0) 20 mid (2 #t 3 #f) (2 1 0) (1 5 2 3 (6)))", Eval(@"
            (define y 5)
            (list (let ((a 1) (b 2)) (+ a b))
                  (let* ((a 1) (b (+ a 1))) b)
                  (let loop ((i 0) (acc '())) (if (= i 5) acc (loop (+ i 1) (cons i acc))))
                  (cond ((= 1 2) 'a) ((+ 1 1) => (lambda (v) (* v 10))) (else 'c))
                  (case 3 ((1 2) 'low) ((3 4) 'mid) (else 'high))
                  (list (and 1 2) (and) (or #f 3) (or))
                  (do ((i 0 (+ i 1)) (acc '() (cons i acc))) ((= i 3) acc))
                  `(1 ,y ,@(list 2 3) (,(+ y 1))))"));
        // 10 is even, so when prepends 2; (od? 10) is false, so unless prepends 1. That leaves r
        // as (1 2) and the begin result as (#t 1 2).
        Assert.Equal("(#t 1 2)", Eval(@"(define r '())
            (letrec ((ev? (lambda (n) (if (= n 0) #t (od? (- n 1))))) (od? (lambda (n) (if (= n 0) #f (ev? (- n 1))))))
              (when (ev? 10) (set! r (cons 2 r)))
              (unless (od? 10) (set! r (cons 1 r)))
              (begin (cons (ev? 100) r)))"));
    }

    [Fact]
    public void ContinuationsValuesAndApply()
    {
        // Calling k abandons the pending (+ 10 ...), so the continuation receives 5 and the outer
        // sum is 6.
        Assert.Equal("6", Eval("(+ 1 (call-with-current-continuation (lambda (k) (+ 10 (k 5)))))"));
        Assert.Equal("10", Eval("(apply + 1 2 '(3 4))"));
        Assert.Equal("(1 2 3)", Eval("(call-with-values (lambda () (values 1 2 3)) list)"));
        // return escapes from for-each at the first element above 2, yielding (3 . 4) instead of
        // the trailing #f.
        Assert.Equal("(3 . 4)", Eval(@"(define (search l) (call/cc (lambda (return)
            (for-each (lambda (x) (when (> x 2) (return (cons x (+ x 1))))) l) #f))) (search '(1 2 3 4))"));
    }

    [Fact]
    public void ErrorsCarryMessageAndStack()
    {
        var e = Assert.Throws<SchemeError>(() => new Scheme().EvalString("(define (inner) (car '()))\n(define (outer) (+ 1 (inner)))\n(outer)", "err.scm"));
        var w = new StringWriter();
        e.PrintStackTrace(w);
        Assert.Contains("car: empty list", w.ToString());
        Assert.Contains("inner (err.scm:1:17)", w.ToString());
        Assert.Contains("outer (err.scm:2:22)", w.ToString());
        // error joins its message and irritants with spaces.
        Assert.Contains("my message 42", Assert.Throws<SchemeError>(() => Eval("(error \"my message\" 42)")).Message);
        Assert.Contains("undefined-name", Assert.Throws<SchemeError>(() => Eval("(undefined-name)")).Message);
    }

    [Fact]
    public void ImportsFromSearchPathAndResourcesOnce()
    {
        // The temporary folder receives a/b.scm, which (import (a b)) finds as a relative path
        // under a module-search-path entry.
        string dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(dir, "a"));
        File.WriteAllText(Path.Combine(dir, "a", "b.scm"), "(define loads (+ loads 1)) (define (ab) 'ab)");
        var s = new Scheme();
        // Paths and strings are handed to the interpreter as char arrays, the string form used
        // throughout these tests.
        s.Bind("module-search-path", Pair.List(new object[] { dir.ToCharArray() }));
        // The second import does not reload the file, so loads ends at 1.
        Assert.Equal("(ab 1)", Printer.Print(s.EvalString("(define loads 0) (import (a b)) (import (a b)) (list (ab) loads)", "t.scm"), true));
        // Once the assembly holding torviren.Grouper is registered, (import (torviren grouper))
        // resolves without any search path.
        ModulePath.RegisterLibraryAssembly(typeof(torviren.Grouper).Assembly);
        Assert.Equal("#t", Printer.Print(new Scheme().EvalString("(import (torviren grouper)) (lambda? group-and-flatten)", "t.scm"), true));
        Assert.Throws<SchemeError>(() => Eval("(import (no such))"));
    }

    [Fact]
    public void CliReportsScriptErrorsAndExitCodes()
    {
        string root = AppContext.BaseDirectory;
        // Walks up from the test output folder to the folder holding the solution file. The copied
        // build/bin then plays the application folder, and the script goes into a sibling scm
        // folder, which is where the host looks.
        while (!File.Exists(Path.Combine(root, "Torviren.sln")))
            root = Path.GetDirectoryName(root);
        string dir = Directory.CreateTempSubdirectory().FullName, bin = Path.Combine(dir, "bin"), scm = Path.Combine(dir, "scm");
        Directory.CreateDirectory(bin);
        Directory.CreateDirectory(scm);
        foreach (string f in Directory.GetFiles(Path.Combine(root, "build", "bin")))
            File.Copy(f, Path.Combine(bin, Path.GetFileName(f)));
        File.WriteAllText(Path.Combine(scm, "run-grouper.scm"), "(define (fail) (car '()))\n(fail)");
        // The failing script must give exit code 1 and a stack trace on stderr carrying the full
        // script path. It must also write last-error.log in the application folder, because no
        // output folder is passed.
        var (code, err) = Run(bin);
        Assert.Equal(1, code);
        Assert.Contains("fail (" + Path.Combine(scm, "run-grouper.scm") + ":1:16)", err);
        Assert.Contains("car: empty list", File.ReadAllText(Path.Combine(bin, "last-error.log")));
        File.WriteAllText(Path.Combine(scm, "run-grouper.scm"), "(+ 1 2)");
        // An integer result of 3 becomes the process exit code.
        Assert.Equal(3, Run(bin).code);
    }

    private static (int code, string err) Run(string bin)
    {
        // Stderr is read to the end before waiting, so the child cannot stall on a full pipe.
        var p = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(bin, "torvirencli.dll")) { RedirectStandardError = true })!;
        string err = p.StandardError.ReadToEnd();
        p.WaitForExit();
        return (p.ExitCode, err);
    }
}
