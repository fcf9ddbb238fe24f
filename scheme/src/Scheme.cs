using System.IO;
using System.Text;

namespace scheme {
    // The interpreter as a program uses it: bind values, evaluate forms, strings and files.
    public class Scheme
    {
        private readonly Globals globals;

        // New globals with the prelude loaded.
        public Scheme() : this(new Globals())
        {
            using var s = typeof(Scheme).Assembly.GetManifestResourceStream("prelude.scm");
            using var r = new StreamReader(s, Encoding.UTF8);
            EvalString(r.ReadToEnd(), "prelude.scm");
        }

        // Shares the given globals.
        public Scheme(Globals globals)
        {
            this.globals = globals;
        }

        public void Bind(string name, object value)
        {
            globals.Bind(name, value);
        }

        public object Eval(object form)
        {
            return new VM(globals).Execute(new Compiler().CompileTop(form));
        }

        // Evaluates each form in turn; the value of the last one.
        public object EvalString(string text, string sourceName)
        {
            return EvalStream(new TextStream(new StringReader(text), sourceName));
        }

        public object EvalFile(string path)
        {
            using var reader = new StreamReader(path, Encoding.UTF8);
            return EvalStream(new TextStream(reader, path));
        }

        private object EvalStream(TextStream input)
        {
            var parser = new Parser(input);
            object result = new Values();
            for (object form = parser.Read(); !Value.IsEOF(form); form = parser.Read())
                result = Eval(form);
            return result;
        }
    }
}
