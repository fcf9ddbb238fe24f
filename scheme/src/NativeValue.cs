namespace scheme {
    // A .NET object handed to Scheme code, such as a workbook or a reader.
    public class NativeValue
    {
        public object value;

        public NativeValue(object value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return "#<native " + value + ">";
        }
    }
}
