namespace scheme {
    public class Lambda
    {
        // The chain of frames: a Pair of the innermost object[] frame and the outer chain, NIL at
        // the top.
        public object env;
        public List<Instruction> code;
        public string name = "lambda";

        public Lambda(object env, List<Instruction> code)
        {
            this.env = env;
            this.code = code;
        }

        public override string ToString()
        {
            return "#<lambda " + name + ">";
        }
    }
}
