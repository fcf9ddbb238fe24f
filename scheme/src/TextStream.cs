using System.IO;
using System.Text;

namespace scheme {
    // An input port: a reader with one character of look-ahead and the position of the next
    // character. The look-ahead is kept here because StreamReader.Peek gives -1 on a pipe that
    // has not yet delivered more input.
    public class TextStream
    {
        public readonly TextReader reader;
        public readonly string name;
        public int line = 1;
        public int column = 1;
        public long position;
        private int peeked = -2;

        public TextStream(TextReader reader, string name)
        {
            this.reader = reader;
            this.name = name;
        }

        public int Peek()
        {
            if (peeked == -2)
                peeked = reader.Read();
            return peeked;
        }

        public int Read()
        {
            int c = Peek();
            peeked = -2;
            if (c == '\n') {
                ++line;
                column = 1;
            } else if (c >= 0) {
                ++column;
            }
            if (c >= 0)
                ++position;
            return c;
        }

        // The line without its end, or null at the end of the input.
        public string ReadLine()
        {
            if (Peek() < 0)
                return null;
            var sb = new StringBuilder();
            for (int c = Read(); c >= 0 && c != '\n'; c = Read())
                if (c != '\r')
                    sb.Append((char)c);
            return sb.ToString();
        }

        public SourcePos Pos()
        {
            return new SourcePos(name, line, column);
        }

        public void Close()
        {
            reader.Dispose();
        }

        public override string ToString()
        {
            return "#<input-port " + name + ">";
        }
    }
}
