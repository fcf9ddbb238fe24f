/*
 * Implements require, which loads a module named by a symbol or string at most once per Globals. A
 * name already recorded returns #f at once. Otherwise the module file is located and evaluated by
 * a new Scheme instance sharing the same globals.
 */
using System;

namespace scheme {

    public class PrimitiveRequire : Primitive
    {
        private Globals globals;

        public PrimitiveRequire(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "require";
        }

        public override string Info()
        {
            return "(" + Name() + " module-name): loads the specified module, if not already loaded";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            try {
            Scheme scheme = new Scheme(globals);
            string name;
            if (Value.IsSymbol(arguments[0]))
	      name = Value.AsSymbol(arguments[0]);
	    else name = new string(Value.AsString(arguments[0]));
	      if (!globals.HasModule(name)) {
	      string file = Module.FindModule(globals, name);
	      // A missing file, or an evaluation that returns #f, leaves the module unrecorded, so a
	      // later require tries it again.
	      if (file != null && !scheme.EvalFile(file).Equals(Value.F)) {
		globals.AddModule(name);
		// The name is consed onto the front of the *modules* list, so Scheme code can see which
		// modules are loaded.
		globals.Bind("*modules*", new Pair(name, globals.Resolve("*modules*")));
		return Value.T;
	      }
	    }
	    return Value.F;
	    }
	    catch (Exception ex) {
	      throw new SchemeError(Name() + ": io failure: ~s", new object[] {
		ex.Message
	      });
	    }
        }
    }

}
