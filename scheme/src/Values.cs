namespace scheme {
    // Multiple values, as returned by (values ...); new Values() is none.
    public class Values
    {
        public readonly object[] values;

        public Values(params object[] values)
        {
            this.values = values;
        }
    }
}
