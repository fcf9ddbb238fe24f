/*
 * One compiled step: an opcode plus up to two operands whose meaning depends on the opcode. Seq
 * gathers steps into a list. ToString prints the opcode, then each operand that is not null.
 */
namespace scheme {
    public class Instruction
    {
        public Opcode opcode;
        public object arg1;
        public object arg2;

        public Instruction(Opcode opcode, object arg1 = null, object arg2 = null)
        {
            this.opcode = opcode;
            this.arg1 = arg1;
            this.arg2 = arg2;
        }

        public static List<Instruction> Seq(params Instruction[] instructions)
        {
            return new List<Instruction>(instructions);
        }

        public override string ToString()
        {
            string s = opcode.ToString();
            if (arg1 != null) s += " " + Printer.Print(arg1, true);
            if (arg2 != null) s += " " + Printer.Print(arg2, true);
            return s;
        }
    }
}
