/*
 * Holds a source location as file name, line and column. Instructions carry it in arg2 so the VM
 * can put a place on error traces.
 */
namespace scheme {
    public class SourcePos
    {
        public readonly string file;
        public readonly int line;
        public readonly int column;

        public SourcePos(string file, int line, int column)
        {
            this.file = file;
            this.line = line;
            this.column = column;
        }

        public override string ToString()
        {
            // Gives "file:line:column", such as main.scm:3:7. FrameText puts this in parentheses
            // after a function name.
            return file + ":" + line + ":" + column;
        }
    }
}
