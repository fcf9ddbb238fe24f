/*
 * Implements instruction-arg1. It maps a missing operand to #f and widens an int operand to long,
 * so Scheme sees its usual exact integer type.
 */
namespace scheme {
    public class PrimitiveInstructionArg1 : Primitive
    {
        public override string Name()
        {
            return "instruction-arg1";
        }

        public override string Info()
        {
            return "(" + Name() + " instr): operand 1 of the instruction, #f when it has none";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Io.Instr(arguments[0]).arg1 switch { null => Value.F, int i => (long)i, var v => v };
        }
    }
}
