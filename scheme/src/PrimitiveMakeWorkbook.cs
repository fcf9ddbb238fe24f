/*
 * Implements make-workbook. It takes no arguments and returns a fresh ClosedXML workbook wrapped
 * in a NativeValue, which get-worksheet and workbook-save later unwrap and cast to IXLWorkbook.
 */
using ClosedXML.Excel;

namespace scheme {
    public class PrimitiveMakeWorkbook : Primitive
    {
        public override string Name()
        {
            return "make-workbook";
        }

        public override string Info()
        {
            return "(" + Name() + "): creates a new excel workbook";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return new NativeValue(new XLWorkbook());
        }
    }

}
