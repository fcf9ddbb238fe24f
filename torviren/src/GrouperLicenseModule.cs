/*
 * Modules a license can grant; CheckBereich requires the first three per Bereich.
 */
namespace torviren
{
public enum GrouperLicenseModule
{
	Grouper_Akutsomatik = 0,
	Grouper_Rehabilitation = 1,
	Grouper_Psychiatrie = 2,
	Akutsomatik_LC_Basis = 3,
	Akutsomatik_LC_AVS = 4,
}
}
