namespace gui
{
    /// <summary>
    /// Care Setting Type
    /// </summary>
    public enum Bereich
    {
        /// <summary>
        /// Akutsomatik (Acute Somatic care)
        /// </summary>
        Akutsomatik = 0,

        /// <summary>
        /// Rehabilitation (Rehabilitation care)
        /// </summary>
        Rehabilitation = 1,

        /// <summary>
        /// Psychiatrie (Psychiatric care)
        /// </summary>
        Psychiatrie = 2
    }
}
