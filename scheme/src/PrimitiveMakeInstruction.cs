/*
 * Implements make-instruction. The opcode symbol is parsed case-insensitively into the Opcode
 * enum. Up to two operands are added, with absent ones stored as null.
 */
namespace scheme {
    public class PrimitiveMakeInstruction : Primitive
    {
        public override string Name()
        {
            return "make-instruction";
        }

        public override string Info()
        {
            return "(" + Name() + " opcode arg1? arg2?): an instruction, opcode a symbol naming an Opcode";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 3);
            var op = Enum.Parse<Opcode>(Value.AsSymbol(arguments[0]), true);
            // Exact integers are narrowed to int for every opcode except CONST, which keeps its
            // literal as a long. instruction-arg1 and instruction-arg2 widen the ints back.
            object Arg(int i) => i >= arguments.Length ? null : op != Opcode.CONST && arguments[i] is long l ? (int)l : arguments[i];
            return new Instruction(op, Arg(1), Arg(2));
        }
    }
}
