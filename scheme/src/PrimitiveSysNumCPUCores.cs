/*
 * Implements sys-num-cpu-cores. Environment.ProcessorCount is widened to long, the type the
 * printer formats as an exact integer.
 */
namespace scheme {
    public class PrimitiveSysNumCPUCores : Primitive
    {
        public override string Name()
        {
            return "sys-num-cpu-cores";
        }

        public override string Info()
        {
            return "(" + Name() + "): the number of processors";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return (long)Environment.ProcessorCount;
        }
    }
}
