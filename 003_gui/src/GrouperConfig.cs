/*
 * Plain enums whose underlying integers follow declaration order from zero, so reordering or
 * inserting members changes any stored or cast numeric values.
 */
namespace gui;

public enum Bereich
{
    Akutsomatik,
    Rehabilitation,
    Psychiatrie,
}

public enum GrouperLicenseType
{
    Interne_Lizenz,
    ZH_Listenspital,
    Kantonslizenz,
    Kantonslizenz_Sammel,
    Hplus_Lizenz,
    Andere_Lizenz,
    IT_Partner_Lizenz,
    Entwicklerlizenz,
}

public enum GrouperLicenseModule
{
    Grouper_Akutsomatik,
    Grouper_Rehabilitation,
    Grouper_Psychiatrie,
    Akutsomatik_LC_Basis,
    Akutsomatik_LC_AVS,
}
