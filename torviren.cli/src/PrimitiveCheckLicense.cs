/*
 * Implements check-license. It looks for a licence file in a torviren folder under application
 * data and builds a definition from its one string argument. It then calls GrouperLicense.Check
 * with the major version and the definition's Bereich, returning #t if Check returns. A missing
 * folder is treated like a missing file and raises a SchemeError naming the folder.
 */
using scheme;

namespace torviren.cli {
    // The grouping scripts check the licence the GUI uses, with torviren's own GrouperLicense.
    public class PrimitiveCheckLicense : Primitive
    {
        public override string Name()
        {
            return "check-license";
        }

        public override string Info()
        {
            return "(" + Name() + " defsource): throws unless the licence allows grouping with the definition";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "torviren");
            string file = Directory.Exists(dir) ? GrouperLicense.GetLicFile(dir) : null;
            if (file == null)
                throw new SchemeError("no license file license*.txt in ~a", new object[] { dir.ToCharArray() });
            var def = TorvirenDefinition.FromScm(new string(Value.AsString(arguments[0])));
            new GrouperLicense(file).Check(Version.GetMajor(), def.GetBereich(), def);
            return Value.T;
        }
    }
}
