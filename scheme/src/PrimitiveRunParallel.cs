/*
 * Implements run-parallel, which applies a lambda to each list element on its own task and returns
 * the results as a list in input order. Each task builds its own VM over the shared globals and
 * runs a short instruction sequence that calls the function on one element. ParallelItem carries
 * each input, output and error between a task and the collecting loop, and errors are rethrown
 * only after every task has finished.
 */
using System;
using System.Threading.Tasks;

namespace scheme {

    /// <summary>
    /// Holds the state for one element and is handed to its task as the AsyncState object.
    /// </summary>
    class ParallelItem
    {
      public object input = Value.NIL;
      public object output = Value.NIL;
      public Exception error;
    }

    public class PrimitiveRunParallel : Primitive
    {
        private Globals globals;

        public PrimitiveRunParallel(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "run-parallel";
        }

        public override string Info()
        {
            return "(" + Name() + " fn values): Runs the function fn in parallel over the values and returns the results as a list";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            try {
              Lambda lambda = Value.AsLambda(arguments[0]);
              // Describes the lambda as a keyword list of its env and code, which every task then
              // uses as the FN operand.
              Pair fn = Pair.List(new object[] {
		Value.Intern("env:"),
		lambda.env,
		Value.Intern("args:"),
		Value.NIL,
		Value.Intern("code:"),
	        lambda.code
              } );

              Pair lst = Value.AsPair(arguments[1]);
              Task[] tasks = new Task[lst.Length()];
              for (int i = 0; i < tasks.Length; ++i)
                tasks[i] = Task.Factory.StartNew(obj => {
                    if (obj == null) {
                      return;
                    }
                    ParallelItem data = obj as ParallelItem;
                    VM vm = new VM(globals);
		    // Each task runs a fresh wrapper lambda whose code puts the element in as a CONST and
		    // fn in via FN, then issues CALLJ with a count of 1.
		    Lambda lambda = new Lambda(Value.NIL,
  			     Instruction.Seq(
                                   new Instruction(Opcode.ARGS, 0),
                                   new Instruction(Opcode.CONST, data.input),
                                   new Instruction(Opcode.FN, fn),
                                   new Instruction(Opcode.CALLJ, 1)));
		    try {
		      data.output = vm.Execute(lambda);
		    }
		    catch (Exception e) {
		      // Kept and raised once every task has ended.
		      data.error = e;
		    }
                    return;
                  },
                  new ParallelItem() { input = lst.Nth(i), output = Value.NIL });

              Task.WaitAll(tasks);
              object[] vals = new object[lst.Length()];
              // Results are read in task order, so output i matches input i. The error that is
              // rethrown belongs to the failing element that comes first in the list.
              for (int i = 0; i < tasks.Length; ++i) {
                if (tasks[i].AsyncState is ParallelItem data)
                  vals[i] = data.error == null ? data.output : throw data.error;
              }
              return Pair.List(vals);
            }
            catch (Exception e) when (!(e is SchemeError)) {
              throw new SchemeError("~a", new object[] { e.Message.ToCharArray() });
            }
        }
    }

}
