namespace gui
{
    /// <summary>
    /// License type of a license certificate.
    /// </summary>
    public enum GrouperLicenseType
    {
        /// <summary>Internal license.</summary>
        Interne_Lizenz,
        /// <summary>License for Zurich list hospitals.</summary>
        ZH_Listenspital,
        /// <summary>Cantonal license.</summary>
        Kantonslizenz,
        /// <summary>Cantonal collective license.</summary>
        Kantonslizenz_Sammel,
        /// <summary>H+ license.</summary>
        Hplus_Lizenz,
        /// <summary>Other license.</summary>
        Andere_Lizenz,
        /// <summary>IT partner license.</summary>
        IT_Partner_Lizenz,
        /// <summary>Developer license.</summary>
        Entwicklerlizenz,
    }
}
