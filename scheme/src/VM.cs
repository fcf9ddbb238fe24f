/*
 * Runs compiled code on a single List<object> stack that mixes operand values with Frame return
 * addresses. SAVE pushes a Frame before a call's arguments. CALLJ either jumps into a Lambda
 * without pushing anything, or runs a Primitive and returns its result. RETURN pops the result and
 * resumes at the nearest Frame. Execute ends when a result is produced with the stack empty.
 * Environments are Pair chains of object-array frames that ARGS builds. Errors collect a trace of
 * Frames on their way out.
 */
namespace scheme {
    // Runs compiled lambdas. Calls in tail position replace the running function, so they do not
    // grow the stack; continuations are copies of the stack.
    public class VM
    {
        // A return address, pushed by SAVE.
        private class Frame
        {
            /// <summary>
            /// The instruction list to resume; the caller's code.
            /// </summary>
            public List<Instruction> code;
            /// <summary>
            /// The index of the next instruction to run in code, taken from SAVE's arg1.
            /// </summary>
            public int pc;
            /// <summary>
            /// The caller's environment chain, restored on return.
            /// </summary>
            public object env;
            /// <summary>
            /// The caller's function, restored so later errors name the right procedure.
            /// </summary>
            public Lambda fn;
        }

        /// <summary>
        /// Shared global bindings, read by GVAR and written by GSET and IMPORT.
        /// </summary>
        private readonly Globals globals;

        public VM(Globals globals)
        {
            this.globals = globals;
        }

        /// <summary>
        /// Runs lambda's code from instruction 0 in its captured environment. It returns the value
        /// produced when no caller Frame is left on the stack.
        /// </summary>
        public object Execute(Lambda lambda)
        {
            // This one stack holds arguments, temporaries and Frame return addresses. CC snapshots
            // it, and SETCC restores it.
            var stack = new List<object>();
            Lambda fn = lambda;
            List<Instruction> code = lambda.code;
            object env = lambda.env;
            // CALLJ sets nargs, and the ARGS or ARGSDOT at the start of the called lambda reads it
            // to check and bind arguments.
            int pc = 0, nargs = 0;
            Instruction instr = null;
            try {
                while (true) {
                    instr = code[pc++];
                    switch (instr.opcode) {
                    // Binds the arguments left on the stack into a new environment frame. arg1 is
                    // the count of required parameters, and arg2, when it is an int, adds local
                    // slots.
                    case Opcode.ARGS:
                    case Opcode.ARGSDOT: {
                        int n = (int)instr.arg1;
                        bool dotted = instr.opcode == Opcode.ARGSDOT;
                        // A fixed lambda needs exactly n arguments, and a dotted one at least n.
                        // For example, calling (lambda (a b) ...) with 3 arguments reports "3
                        // instead of 2".
                        if (nargs < n || (!dotted && nargs > n))
                            throw new SchemeError("~a: wrong number of arguments: ~a instead of ~a",
                                                  new object[] { fn.name, (long)nargs, (long)n });
                        // The frame has n parameter slots, one rest slot if dotted, plus the extra
                        // locals. With n = 2, dotted and extra = 1, that is 4 slots.
                        var frame = new object[n + (dotted ? 1 : 0) + (instr.arg2 is int extra ? extra : 0)];
                        if (dotted) {
                            object rest = Value.NIL;
                            // The surplus arguments are popped from the top, which is the last
                            // argument, and consed on the front, so the list keeps call order.
                            // Arguments 1 2 3 4 with n = 2 give the rest list (3 4).
                            for (int i = nargs - 1; i >= n; --i)
                                rest = new Pair(Pop(stack), rest);
                            frame[n] = rest;
                        }
                        // The required arguments sit under any surplus ones, so they are popped
                        // only after the rest list is built.
                        for (int i = n - 1; i >= 0; --i)
                            frame[i] = Pop(stack);
                        // Extra local slots start as #f until LSET stores into them.
                        for (int i = n + (dotted ? 1 : 0); i < frame.Length; ++i)
                            frame[i] = Value.F;
                        // The new frame goes on the front of the chain, so depth 0 in LVAR and
                        // LSET is always the innermost function.
                        env = new Pair(frame, env);
                        break;
                    }
                    // arg1 is how many frames out to go and arg2 is the slot index, both resolved
                    // by Slot.
                    case Opcode.LVAR:
                        stack.Add(Slot(env, instr)[(int)instr.arg2]);
                        break;
                    // The value stays on the stack as the expression's result. A following POP
                    // discards it where it is not needed.
                    case Opcode.LSET:
                        Slot(env, instr)[(int)instr.arg2] = stack[^1];
                        break;
                    case Opcode.GVAR:
                        stack.Add(globals.Resolve((string)instr.arg1));
                        break;
                    // Like LSET, this leaves the assigned value on the stack.
                    case Opcode.GSET:
                        globals.Bind((string)instr.arg1, stack[^1]);
                        break;
                    case Opcode.POP:
                        Pop(stack);
                        break;
                    case Opcode.DUP:
                        stack.Add(stack[^1]);
                        break;
                    case Opcode.CONST:
                        stack.Add(instr.arg1);
                        break;
                    case Opcode.JUMP:
                        pc = (int)instr.arg1;
                        break;
                    // These jumps pop the test value. Anything Value.IsTrue rejects takes FJUMP
                    // and skips TJUMP.
                    case Opcode.FJUMP:
                        if (!Value.IsTrue(Pop(stack)))
                            pc = (int)instr.arg1;
                        break;
                    case Opcode.TJUMP:
                        if (Value.IsTrue(Pop(stack)))
                            pc = (int)instr.arg1;
                        break;
                    // The return address is pushed before the callee and its arguments, so it sits
                    // below them. The pc is the instruction after the call, taken from arg1.
                    case Opcode.SAVE:
                        stack.Add(new Frame { code = code, pc = (int)instr.arg1, env = env, fn = fn });
                        break;
                    // This closes the template over the current environment, so the body sees the
                    // variables of the function that made it.
                    case Opcode.FN:
                        stack.Add(MakeClosure(instr.arg1, env));
                        break;
                    // The whole stack, Frames included, is copied into the continuation. Its code
                    // accepts any number of arguments as a rest list and then runs SETCC with the
                    // copy.
                    case Opcode.CC: {
                        object[] saved = stack.ToArray();
                        stack.Add(new Lambda(Value.NIL, Instruction.Seq(new Instruction(Opcode.ARGSDOT, 0),
                                                                        new Instruction(Opcode.SETCC, saved))) { name = "continuation" });
                        break;
                    }
                    // This spreads apply's argument list onto the stack. Every item but the last
                    // is pushed as is, and the last item must itself be a list whose elements are
                    // pushed. For example, (1 2 (3 4)) pushes 1 2 3 4.
                    case Opcode.FLATTEN_APPLY: {
                        var items = Value.AsPair(Slot(env, instr)[(int)instr.arg2]).ToList();
                        for (int i = 0; i < items.Count - 1; ++i)
                            stack.Add(items[i]);
                        if (items.Count > 0)
                            stack.AddRange(Value.AsPair(items[^1]).ToList());
                        break;
                    }
                    // This spreads a multiple-value result into separate stack entries. EOF is
                    // also a Values but is kept whole, so it still arrives as one value.
                    case Opcode.FLATTEN_MULTVALS: {
                        object v = Pop(stack);
                        if (v is Values vs && !Value.IsEOF(vs))
                            stack.AddRange(vs.values);
                        else
                            stack.Add(v);
                        break;
                    }
                    case Opcode.IMPORT:
                        ModulePath.Import(globals, instr.arg1, instr.arg2 as string);
                        break;
                    // SETCC, RETURN and a primitive CALLJ each produce a result. All three then
                    // share the code that returns it to the nearest Frame.
                    case Opcode.SETCC:
                    case Opcode.RETURN:
                    case Opcode.CALLJ: {
                        object result;
                        if (instr.opcode == Opcode.SETCC) {
                            // The continuation's lambda was built with ARGSDOT 0, so its arguments
                            // are the rest list in slot 0 of the innermost frame. The stack is
                            // then replaced by the snapshot taken at CC.
                            var values = Value.AsPair(((object[])((Pair)env).car)[0]).ToList();
                            stack.Clear();
                            stack.AddRange((object[])instr.arg1);
                            // One value passes bare. Zero or several are wrapped in Values, the
                            // same rule the values primitive uses.
                            result = values.Count == 1 ? values[0] : new Values(values.ToArray());
                        } else if (instr.opcode == Opcode.RETURN) {
                            result = Pop(stack);
                        } else {
                            // The function was pushed after its arguments, so it comes off first,
                            // leaving the arguments on top.
                            object f = Pop(stack);
                            nargs = (int)instr.arg1;
                            // A negative count means the number of arguments is not known at
                            // compile time, as after FLATTEN_APPLY. The arguments are then counted
                            // down to the nearest Frame, or to the bottom of the stack.
                            if (nargs < 0) {
                                nargs = 0;
                                for (int i = stack.Count - 1; i >= 0 && !(stack[i] is Frame); --i)
                                    ++nargs;
                            }
                            // Entering a Lambda pushes nothing. It returns through whatever Frame
                            // a SAVE left, which is why tail calls do not grow the stack.
                            if (f is Lambda l) {
                                fn = l;
                                code = l.code;
                                env = l.env;
                                pc = 0;
                                break;
                            }
                            if (!(f is Primitive prim))
                                throw new SchemeError("not a procedure: ~s", new object[] { f });
                            // The arguments are popped from last to first, so args ends up in call
                            // order.
                            var args = new object[nargs];
                            for (int i = nargs - 1; i >= 0; --i)
                                args[i] = Pop(stack);
                            result = CallPrimitive(prim, instr.arg2 as SourcePos, args);
                        }
                        // No Frame is left, so this result belongs to Execute's caller.
                        if (stack.Count == 0)
                            return result;
                        // The top of the stack is taken to be the caller's Frame. The result is
                        // pushed after it is removed, as the value of the call expression.
                        var ret = (Frame)Pop(stack);
                        code = ret.code;
                        pc = ret.pc;
                        env = ret.env;
                        fn = ret.fn;
                        stack.Add(result);
                        break;
                    }
                    }
                }
            } catch (Exception e) {
                // .NET exceptions become SchemeErrors with the same message. The message is passed
                // as a char array, so ~a displays it without quotes.
                SchemeError error = e as SchemeError ?? new SchemeError("~a", new object[] { e.Message.ToCharArray() });
                // A failing non-tail call has its own return address on top: that frame names it.
                var top = stack.LastOrDefault(o => o is Frame) as Frame;
                // When the top Frame returns to exactly this code and pc, the failing instruction
                // is that frame's call. The loop below reports it with the caller's name and
                // position, so the entry for the current function is skipped here.
                if (top == null || top.code != code || top.pc != pc)
                    error.stack.Add(FrameText(fn, instr));
                // Each Frame is walked from the top down, so the trace runs innermost first. The
                // instruction before the return pc is the call that pushed the Frame, and its arg2
                // may carry the source position.
                for (int i = stack.Count - 1; i >= 0; --i)
                    if (stack[i] is Frame ret && ret.pc > 0)
                        error.stack.Add(FrameText(ret.fn, ret.code[ret.pc - 1]));
                throw error;
            }
        }

        /// <summary>
        /// Runs a primitive so that every failure comes out as a SchemeError whose message starts
        /// with the primitive's name. For example, an index error in vector-ref becomes
        /// "vector-ref: " followed by the .NET message.
        /// </summary>
        private static object CallPrimitive(Primitive prim, SourcePos pos, object[] args)
        {
            try {
                return prim.Apply(pos, args);
            } catch (SchemeError e) {
                // A message that already starts with the name is rethrown as is, so nesting does
                // not repeat the prefix. An error raised through PrimitiveError is also rethrown
                // unchanged.
                if (e.Message.StartsWith(prim.Name()) || prim is PrimitiveError)
                    throw;
                var named = new SchemeError(prim.Name() + ": ~a", new object[] { e.Message.ToCharArray() });
                // The stack entries already collected are copied onto the renamed error.
                named.stack.AddRange(e.stack);
                throw named;
            } catch (Exception e) when (!(e is OutOfMemoryException)) {
                throw new SchemeError(prim.Name() + ": ~a", new object[] { e.Message.ToCharArray() });
            }
        }

        /// <summary>
        /// Builds one trace line: the function's name, or "?" if there is none. It is followed by
        /// the instruction's SourcePos in parentheses when arg2 holds one, as in "loop
        /// (main.scm:3:7)".
        /// </summary>
        private static string FrameText(Lambda fn, Instruction instr)
        {
            SourcePos pos = instr?.arg2 as SourcePos;
            return (fn?.name ?? "?") + (pos != null ? " (" + pos + ")" : "");
        }

        // A closure of a compiled template, or of the (env: E args: A code: C) list that
        // run-parallel builds, which keeps its own environment.
        private static Lambda MakeClosure(object template, object env)
        {
            // A compiled template shares its code list with the new closure. Only the environment
            // and name are set for this closure.
            if (template is Lambda t)
                return new Lambda(env, t.code) { name = t.name };
            // The list form is read as keyword and value pairs. The env: value replaces the
            // current environment, and code: gives the instructions. Other keys and an unpaired
            // last item are ignored.
            var parts = Value.AsPair(template).ToList();
            object closureEnv = Value.NIL;
            List<Instruction> closureCode = null;
            for (int i = 0; i + 1 < parts.Count; i += 2) {
                if ((string)parts[i] == "env:") closureEnv = parts[i + 1];
                if ((string)parts[i] == "code:") closureCode = (List<Instruction>)parts[i + 1];
            }
            return new Lambda(closureEnv, closureCode);
        }

        /// <summary>
        /// Returns the frame array arg1 links out from env. Depth 0 is the innermost frame and
        /// depth 1 the enclosing function's frame, so LVAR 1 0 reads that function's first
        /// parameter.
        /// </summary>
        private static object[] Slot(object env, Instruction instr)
        {
            for (int i = (int)instr.arg1; i > 0; --i)
                env = ((Pair)env).cdr;
            return (object[])((Pair)env).car;
        }

        /// <summary>
        /// Removes and returns the last element, the top of the stack. An empty stack makes the
        /// indexer throw.
        /// </summary>
        private static object Pop(List<object> stack)
        {
            object o = stack[^1];
            stack.RemoveAt(stack.Count - 1);
            return o;
        }
    }
}
