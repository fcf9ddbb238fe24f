/*
 * Translates Scheme data into lists of VM instructions. Comp sends symbols to variable references
 * and other atoms to constants. Pairs go to CompPair, which emits core forms directly and hands
 * derived forms to Expand, Cond or Quasi, compiling their rewritten result again; anything else
 * becomes a call. Two flags thread through every call: val says the value is needed, and more says
 * code follows, so more false marks tail position, where RETURN is emitted. Scope chains map names
 * to frame depth and slot for LVAR/LSET, and unresolved names become globals. pos follows the
 * innermost pair that carries a source position.
 */
using System.IO;

namespace scheme {
    // Compiles Scheme forms into VM instructions. Derived forms (let, cond, do, quasiquote, ...)
    // are rewritten into the core forms first.
    public class Compiler
    {
        // The names of one frame; names are added when a body defines them.
        private class Scope
        {
            /// <summary>
            /// A name's list index is its slot. Lookup uses LastIndexOf, so the last duplicate
            /// wins.
            /// </summary>
            public readonly List<string> names;
            /// <summary>
            /// Null for the outermost frame; a null Scope as a whole means top level, where every
            /// name is global.
            /// </summary>
            public readonly Scope parent;

            public Scope(List<string> names, Scope parent)
            {
                this.names = names;
                this.parent = parent;
            }
        }

        /// <summary>
        /// Symbols are interned strings, so forms are recognised by reference equality with these.
        /// </summary>
        private static readonly string QUOTE = Value.Intern("quote"), DEFINE = Value.Intern("define"),
            BEGIN = Value.Intern("begin"), LAMBDA = Value.Intern("lambda"), IF = Value.Intern("if"),
            ELSE = Value.Intern("else"), ARROW = Value.Intern("=>"), UNQUOTE = Value.Intern("unquote"),
            SPLICING = Value.Intern("unquote-splicing"), QUASIQUOTE = Value.Intern("quasiquote");
        /// <summary>
        /// Static and shared by all compilers; Interlocked keeps concurrent increments from
        /// yielding the same number.
        /// </summary>
        private static int gensyms;
        /// <summary>
        /// Saved and restored around each pair, so a later sibling doesn't keep an inner pair's
        /// position.
        /// </summary>
        private SourcePos pos;

        // A lambda of no arguments that evaluates the form.
        public Lambda CompileTop(object form)
        {
            // The top-level code takes no arguments and has no scope, and it is compiled in tail
            // position so it ends in RETURN.
            var code = new List<Instruction> { new Instruction(Opcode.ARGS, 0) };
            Comp(form, null, true, false, code);
            return new Lambda(Value.NIL, code) { name = "toplevel" };
        }

        private static object L(params object[] items) => Pair.List(items);
        private static object Sym(string s) => Value.Intern(s);

        public static string Gensym()
        {
            // The counter makes each name unique within the process, for example "#:g7".
            return Value.Intern("#:g" + Interlocked.Increment(ref gensyms));
        }

        private void Comp(object x, Scope env, bool val, bool more, List<Instruction> code)
        {
            // A symbol whose value isn't needed emits nothing.
            if (x is string sym) {
                if (val) {
                    int[] loc = Lookup(env, sym);
                    code.Add(loc == null ? new Instruction(Opcode.GVAR, sym, pos)
                                         : new Instruction(Opcode.LVAR, loc[0], loc[1]));
                }
            } else if (!Value.IsPair(x)) {
                if (val)
                    code.Add(new Instruction(Opcode.CONST, x));
            } else {
                SourcePos saved = pos;
                // A pair without its own position inherits the enclosing one.
                pos = ((Pair)x).pos ?? pos;
                CompPair((Pair)x, env, val, more, code);
                pos = saved;
                // CompPair handles RETURN itself, so the tail check below is skipped.
                return;
            }
            if (val && !more)
                code.Add(new Instruction(Opcode.RETURN));
        }

        private void CompPair(Pair x, Scope env, bool val, bool more, List<Instruction> code)
        {
            var args = Value.AsPair(x.cdr).ToList();
            // Heads that aren't symbols, such as ((lambda ...) 1), reach the default case and
            // compile as calls.
            switch (x.car as string) {
            case "quote":
                // With max left at 0, Need requires exactly one argument.
                Need(x, args, 1);
                if (val)
                    code.Add(new Instruction(Opcode.CONST, args[0]));
                break;
            case "begin":
                // An empty begin yields an empty Values.
                if (args.Count == 0) {
                    Comp(new Values(), env, val, more, code);
                    return;
                }
                for (int i = 0; i < args.Count - 1; ++i)
                    Comp(args[i], env, false, true, code);
                Comp(args[^1], env, val, more, code);
                return;
            case "set!":
            case "define": {
                // A max of -1 means no upper bound.
                Need(x, args, 1, -1);
                object target = args[0], value = args.Count > 1 ? args[1] : new Values();
                if (Value.IsPair(target)) {
                    // (define (f . params) body...)
                    Pair head = (Pair)target;
                    // (define (f a) body) becomes target f with value (lambda (a) body).
                    target = head.car;
                    value = new Pair(LAMBDA, new Pair(head.cdr, ((Pair)x.cdr).cdr));
                }
                string s = Value.AsSymbol(target);
                // Passing s as the name lets the closure carry the variable's name, not "lambda".
                if (value is Pair lp && Value.IsPair(lp) && ReferenceEquals(lp.car, LAMBDA))
                    CompLambda(lp, env, s, code);
                else
                    Comp(value, env, true, true, code);
                // set! writes any local it finds, while define writes a local only in the current
                // frame (depth 0); everything else goes global.
                int[] loc = Lookup(env, s);
                if (loc != null && (x.car as string == "set!" || loc[0] == 0))
                    code.Add(new Instruction(Opcode.LSET, loc[0], loc[1]));
                else
                    code.Add(new Instruction(Opcode.GSET, s));
                // The define's value is dropped and the symbol pushed in its place, so (define x
                // 1) yields x.
                if (x.car as string == "define") {
                    code.Add(new Instruction(Opcode.POP));
                    code.Add(new Instruction(Opcode.CONST, s));
                }
                break;
            }
            case "if": {
                Need(x, args, 2, 3);
                Comp(args[0], env, true, true, code);
                // Its target is patched once the then-branch is emitted.
                var fjump = Emit(code, Opcode.FJUMP);
                Comp(args[1], env, val, more, code);
                // In tail position both branches end in RETURN, so no jump over the else branch is
                // needed.
                Instruction jump = more ? Emit(code, Opcode.JUMP) : null;
                fjump.arg1 = code.Count;
                // A missing else branch yields an empty Values.
                Comp(args.Count > 2 ? args[2] : new Values(), env, val, more, code);
                if (jump != null)
                    jump.arg1 = code.Count;
                return;
            }
            case "lambda":
                Need(x, args, 1, -1);
                // A lambda whose value isn't needed emits nothing.
                if (val)
                    CompLambda(x, env, "lambda", code);
                break;
            case "or":
                if (args.Count == 0) {
                    Comp(Value.F, env, val, more, code);
                    return;
                }
                for (int i = 0; i < args.Count - 1; ++i) {
                    Comp(args[i], env, true, true, code);
                    // The copy is what the jump consumes, and the original stays as the result.
                    code.Add(new Instruction(Opcode.DUP));
                    if (more) {
                        // Not in tail position: a true value jumps past the rest with its copy
                        // kept; otherwise it is popped and the remaining arguments compile as a
                        // new or, so the loop ends after one pass.
                        var tjump = Emit(code, Opcode.TJUMP);
                        code.Add(new Instruction(Opcode.POP));
                        Comp(new Pair(Sym("or"), Pair.List(args.Skip(i + 1).ToArray())), env, true, true, code);
                        tjump.arg1 = code.Count;
                        if (!val)
                            code.Add(new Instruction(Opcode.POP));
                        return;
                    }
                    // In tail position a true value returns at once. Example (or a b): a, DUP,
                    // FJUMP L, RETURN, L: POP, b, RETURN.
                    var fjump = Emit(code, Opcode.FJUMP);
                    code.Add(new Instruction(Opcode.RETURN));
                    fjump.arg1 = code.Count;
                    code.Add(new Instruction(Opcode.POP));
                }
                Comp(args[^1], env, val, more, code);
                return;
            case "import":
                foreach (object spec in args)
                    code.Add(new Instruction(Opcode.IMPORT, spec, pos == null ? null : Path.GetDirectoryName(Path.GetFullPath(pos.file))));
                Comp(new Values(), env, val, more, code);
                return;
            default:
                // Derived forms expand only when the head isn't a local variable, so a local named
                // let is called like any procedure.
                if (x.car is string name && !IsLocal(env, name)) {
                    object expanded = Expand(name, x, args);
                    if (expanded != null) {
                        Comp(expanded, env, val, more, code);
                        return;
                    }
                }
                CompCall(x, args, env, val, more, code);
                return;
            }
            // Reached by quote, define, set! and lambda. define and set! leave a value, which is
            // popped when it isn't needed.
            if (val && !more)
                code.Add(new Instruction(Opcode.RETURN));
            else if (!val && (x.car as string == "define" || x.car as string == "set!"))
                code.Add(new Instruction(Opcode.POP));
        }

        private static object Quoted(object o) => L(QUOTE, o);

        private void CompCall(Pair x, List<object> args, Scope env, bool val, bool more, List<Instruction> code)
        {
            // SAVE is emitted only when code follows the call; its target is patched to the
            // instruction after CALLJ.
            Instruction save = more ? Emit(code, Opcode.SAVE) : null;
            // Arguments are pushed left to right, then the function value itself.
            foreach (object a in args)
                Comp(a, env, true, true, code);
            Comp(x.car, env, true, true, code);
            code.Add(new Instruction(Opcode.CALLJ, args.Count, pos));
            if (save != null) {
                save.arg1 = code.Count;
                if (!val)
                    code.Add(new Instruction(Opcode.POP));
            }
        }

        private void CompLambda(Pair x, Scope env, string name, List<Instruction> code)
        {
            object parms = ((Pair)x.cdr).car;
            var names = new List<string>();
            // Walks the proper parameters; what remains is NIL for a plain list, or the rest
            // symbol.
            for (; Value.IsPair(parms); parms = ((Pair)parms).cdr)
                names.Add(Value.AsSymbol(((Pair)parms).car));
            bool dotted = !Value.IsNil(parms);
            if (dotted)
                names.Add(Value.AsSymbol(parms));
            int nparams = names.Count;
            object body = ((Pair)x.cdr).cdr;
            // Internal defines get slots after the parameters. Example: (lambda (a . r) (define x
            // 1) x) gives names [a, r, x] and ARGSDOT 1, 1.
            CollectDefines(body, names);
            var inner = new List<Instruction> {
                dotted ? new Instruction(Opcode.ARGSDOT, nparams - 1, names.Count - nparams)
                       : new Instruction(Opcode.ARGS, nparams, names.Count - nparams)
            };
            // The body is compiled in tail position in a new frame whose parent is env.
            Comp(new Pair(BEGIN, body), new Scope(names, env), true, false, inner);
            code.Add(new Instruction(Opcode.FN, new Lambda(null, inner) { name = name }));
        }

        // The names that (define ...) forms at the level of a body bind, as locals of its frame.
        private static void CollectDefines(object body, List<string> names)
        {
            // Only defines at the body's own level or inside a nested begin are collected. A
            // define nested in another form isn't, and compiles to GSET unless its name is already
            // local.
            for (; Value.IsPair(body); body = ((Pair)body).cdr) {
                if (((Pair)body).car is Pair form && Value.IsPair(form)) {
                    if (ReferenceEquals(form.car, DEFINE) && Value.IsPair(form.cdr)) {
                        object target = ((Pair)form.cdr).car;
                        if (Value.IsPair(target))
                            target = ((Pair)target).car;
                        // A name that is already a parameter keeps its slot.
                        if (target is string s && !names.Contains(s))
                            names.Add(s);
                    } else if (ReferenceEquals(form.car, BEGIN)) {
                        CollectDefines(form.cdr, names);
                    }
                }
            }
        }

        // The derived forms, rewritten into core forms; null when name is none of them.
        private object Expand(string name, Pair x, List<object> args)
        {
            switch (name) {
            case "quasiquote":
                // Quasi starts at depth 1.
                return Quasi(args[0], 1);
            case "let":
                if (args.Count > 0 && args[0] is string self) {
                    // (let loop ((v e) ...) body) → ((lambda () (define (loop v ...) body) (loop e ...)))
                    var bindings = Value.AsPair(args[1]).ToList();
                    object fn = new Pair(DEFINE, new Pair(new Pair(self, Pair.List(bindings.Select(First).ToArray())),
                                                          Pair.List(args.Skip(2).ToArray())));
                    return L(L(LAMBDA, Value.NIL, fn, new Pair(self, Pair.List(bindings.Select(Second).ToArray()))));
                } else {
                    // (let ((v e) ...) body) becomes ((lambda (v ...) body) e ...).
                    var bindings = Value.AsPair(args[0]).ToList();
                    return new Pair(new Pair(LAMBDA, new Pair(Pair.List(bindings.Select(First).ToArray()), Pair.List(args.Skip(1).ToArray()))),
                                    Pair.List(bindings.Select(Second).ToArray()));
                }
            case "let*": {
                var bindings = Value.AsPair(args[0]).ToList();
                // With zero or one binding, let* is a plain let.
                if (bindings.Count <= 1)
                    return new Pair(Sym("let"), x.cdr);
                // Example: (let* ((a 1) (b a)) b) becomes (let ((a 1)) (let* ((b a)) b)).
                return L(Sym("let"), L(bindings[0]), new Pair(Sym("let*"), new Pair(Pair.List(bindings.Skip(1).ToArray()), Pair.List(args.Skip(1).ToArray()))));
            }
            case "letrec":
            case "letrec*": {
                // Each binding (v e) becomes (define v e) in one lambda body, so CollectDefines
                // makes all of them locals of a single frame.
                var defines = Value.AsPair(args[0]).ToList().Select(b => (object)new Pair(DEFINE, b));
                return L(new Pair(LAMBDA, new Pair(Value.NIL, Pair.List(defines.Concat(args.Skip(1)).ToArray()))));
            }
            case "cond":
                return Cond(args, 0);
            case "case": {
                // The key expression is bound once to a fresh name, so it is evaluated only once.
                string key = Gensym();
                var clauses = args.Skip(1).Select(c => {
                    Pair clause = Value.AsPair(c);
                    // A clause datum list is quoted and tested with memv against the key.
                    object test = ReferenceEquals(clause.car, ELSE) ? ELSE : L(Sym("memv"), key, Quoted(clause.car));
                    return (object)new Pair(test, clause.cdr);
                });
                return L(Sym("let"), L(L(key, args[0])), new Pair(Sym("cond"), Pair.List(clauses.ToArray())));
            }
            case "and":
                if (args.Count == 0) return Value.T;
                if (args.Count == 1) return args[0];
                // (and a b c) becomes (if a (and b c) #f).
                return L(IF, args[0], new Pair(Sym("and"), Pair.List(args.Skip(1).ToArray())), Value.F);
            case "when":
                return L(IF, args[0], new Pair(BEGIN, Pair.List(args.Skip(1).ToArray())));
            case "unless":
                // unless yields an empty Values when its test is true.
                return L(IF, args[0], new Values(), new Pair(BEGIN, Pair.List(args.Skip(1).ToArray())));
            case "do": {
                // (do ((v init step) ...) (test res ...) body ...) → a named let
                string loop = Gensym();
                var specs = Value.AsPair(args[0]).ToList().Select(s => Value.AsPair(s).ToList()).ToList();
                Pair end = Value.AsPair(args[1]);
                // A variable without a step expression is passed unchanged to the next iteration.
                object steps = new Pair(loop, Pair.List(specs.Select(s => s.Count > 2 ? s[2] : s[0]).ToArray()));
                object body = new Pair(BEGIN, Pair.List(args.Skip(2).Append(steps).ToArray()));
                // When the test holds, the result expressions are evaluated as a begin, and none
                // gives an empty Values.
                return L(Sym("let"), loop, Pair.List(specs.Select(s => L(s[0], s[1])).ToArray()),
                         L(IF, end.car, new Pair(BEGIN, end.cdr), body));
            }
            }
            return null;
        }

        /// <summary>
        /// A bare symbol binding names itself.
        /// </summary>
        private static object First(object binding) => Value.IsPair(binding) ? ((Pair)binding).car : binding;

        /// <summary>
        /// A binding with no initial value gets #f.
        /// </summary>
        private static object Second(object binding) =>
            Value.IsPair(binding) && Value.IsPair(((Pair)binding).cdr) ? ((Pair)((Pair)binding).cdr).car : Value.F;

        private object Cond(List<object> clauses, int i)
        {
            // If no clause matches, the result is an empty Values.
            if (i == clauses.Count)
                return new Values();
            Pair clause = Value.AsPair(clauses[i]);
            if (ReferenceEquals(clause.car, ELSE))
                return new Pair(BEGIN, clause.cdr);
            var rest = Value.AsPair(clause.cdr).ToList();
            // A test-only clause yields the test value when true, through or.
            if (rest.Count == 0)
                return L(Sym("or"), clause.car, Cond(clauses, i + 1));
            if (rest.Count == 2 && ReferenceEquals(rest[0], ARROW)) {
                string t = Gensym();
                // (test => f) binds the test value to a fresh name and passes it to f only when
                // true.
                return L(Sym("let"), L(L(t, clause.car)), L(IF, t, L(rest[1], t), Cond(clauses, i + 1)));
            }
            return L(IF, clause.car, new Pair(BEGIN, clause.cdr), Cond(clauses, i + 1));
        }

        private static object Quasi(object x, int depth)
        {
            if (!Value.IsPair(x))
                return x is object[] v ? L(Sym("list->vector"), Quasi(Pair.List(v), depth)) : Quoted(x);
            Pair p = (Pair)x;
            // unquote at depth 1 yields its expression; deeper, it stays literal with the depth
            // lowered by one.
            if (ReferenceEquals(p.car, UNQUOTE))
                return depth == 1 ? ((Pair)p.cdr).car : L(Sym("list"), Quoted(UNQUOTE), Quasi(((Pair)p.cdr).car, depth - 1));
            // A nested quasiquote raises the depth, so its unquotes stay literal.
            if (ReferenceEquals(p.car, QUASIQUOTE))
                return L(Sym("list"), Quoted(QUASIQUOTE), Quasi(((Pair)p.cdr).car, depth + 1));
            // Splicing at depth 1 appends the spliced list to the rest.
            if (depth == 1 && p.car is Pair head && Value.IsPair(head) && ReferenceEquals(head.car, SPLICING))
                return L(Sym("append"), ((Pair)head.cdr).car, Quasi(p.cdr, depth));
            // Example: `(a ,b) becomes (cons 'a (cons b '())).
            return L(Sym("cons"), Quasi(p.car, depth), Quasi(p.cdr, depth));
        }

        private static int[] Lookup(Scope env, string name)
        {
            // Depth counts frames outward from the innermost, and the innermost match wins.
            for (int i = 0; env != null; env = env.parent, ++i) {
                int j = env.names.LastIndexOf(name);
                if (j >= 0)
                    return new[] { i, j };
            }
            return null;
        }

        private static bool IsLocal(Scope env, string name) => Lookup(env, name) != null;

        private static Instruction Emit(List<Instruction> code, Opcode op)
        {
            // The instruction is returned so its jump target can be patched later.
            var i = new Instruction(op);
            code.Add(i);
            return i;
        }

        private void Need(Pair x, List<object> args, int min, int max = 0)
        {
            // max 0 means exactly min arguments, a negative max means min or more, and otherwise
            // the range is min to max.
            if (args.Count < min || (max >= 0 && args.Count > Math.Max(min, max)))
                throw new SchemeError("bad syntax ~s at ~a", new object[] { x, (pos?.ToString() ?? "?").ToCharArray() });
        }
    }
}
