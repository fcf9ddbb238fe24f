/*
 * Implements flush. It flushes either the given output port or, with no argument, the port bound
 * to *output-port* in the globals, and reports any exception from the flush as a SchemeError.
 */
using System;

namespace scheme {

    public class PrimitiveFlush : Primitive
    {
        private Globals globals;

        public PrimitiveFlush(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "flush";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): flushes the port";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            System.IO.TextWriter port;
            if (arguments.Length == 0)
                port = Value.AsOutputPort(globals.Resolve("*output-port*"));
            else
                port = Value.AsOutputPort(arguments[0]);
          try {
            port.Flush();
            // An empty Values object is returned, so the call yields no value.
            return new Values();
          }
          catch (Exception ex) {
            throw new SchemeError("flush: io failure: ~s", new object[] { ex.Message });
          }
        }
    }

}
