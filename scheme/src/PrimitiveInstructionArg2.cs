/*
 * Implements instruction-arg2, with the same conversions as instruction-arg1: null becomes #f, an
 * int becomes a long, and any other value passes through.
 */
namespace scheme {
    public class PrimitiveInstructionArg2 : Primitive
    {
        public override string Name()
        {
            return "instruction-arg2";
        }

        public override string Info()
        {
            return "(" + Name() + " instr): operand 2 of the instruction, #f when it has none";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Io.Instr(arguments[0]).arg2 switch { null => Value.F, int i => (long)i, var v => v };
        }
    }
}
