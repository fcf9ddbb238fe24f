/*
 * Implements instruction-opcode. It interns the Opcode enum name as a symbol, which
 * make-instruction can parse back.
 */
namespace scheme {
    public class PrimitiveInstructionOpcode : Primitive
    {
        public override string Name()
        {
            return "instruction-opcode";
        }

        public override string Info()
        {
            return "(" + Name() + " instr): the opcode of the instruction as a symbol";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.Intern(Io.Instr(arguments[0]).opcode.ToString());
        }
    }
}
