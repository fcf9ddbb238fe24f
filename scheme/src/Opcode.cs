namespace scheme {
    public enum Opcode
    {
        ARGS,             // n [extra]: pop n arguments into a new frame with extra local slots
        ARGSDOT,          // n [extra]: as ARGS, the arguments past n as a list in slot n
        LVAR,             // i j: push slot j of frame i
        LSET,             // i j: store the top into slot j of frame i, keep it
        GVAR,             // name: push a global
        GSET,             // name: store the top into a global, keep it
        POP,
        DUP,
        CONST,            // value
        JUMP,             // index
        FJUMP,            // index: pop, jump when #f
        TJUMP,            // index: pop, jump when not #f
        SAVE,             // index: push the return address
        RETURN,
        CALLJ,            // n [pos]: call the function on top with n arguments (-1: all above the last return address)
        FN,               // template: push a closure
        CC,               // push the current continuation
        SETCC,            // stack: resume a continuation with the arguments of the frame
        FLATTEN_APPLY,    // i j: push the items of list slot j of frame i, the last one spread
        FLATTEN_MULTVALS, // pop a result and push its values one by one
        IMPORT,           // spec dir: load a library once
    }
}
