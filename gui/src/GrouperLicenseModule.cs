namespace gui
{
    /// <summary>
    /// Module entitled by a license certificate.
    /// </summary>
    public enum GrouperLicenseModule
    {
        /// <summary>Grouper license for acute inpatient cases.</summary>
        Grouper_Akutsomatik,
        /// <summary>Grouper license for rehabilitation cases.</summary>
        Grouper_Rehabilitation,
        /// <summary>Grouper license for psychiatric cases.</summary>
        Grouper_Psychiatrie,
        /// <summary>Akutsomatik LC basis module.</summary>
        Akutsomatik_LC_Basis,
        /// <summary>Akutsomatik LC AVS module.</summary>
        Akutsomatik_LC_AVS
    }
}
