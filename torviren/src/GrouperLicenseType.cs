/*
 * License kinds; IsValid applies an expiry only to Entwicklerlizenz.
 */
namespace torviren
{
public enum GrouperLicenseType
{
	Interne_Lizenz = 0,
	ZH_Listenspital = 1,
	Kantonslizenz = 2,
	Kantonslizenz_Sammel = 3,
	Hplus_Lizenz = 4,
	Andere_Lizenz = 5,
	IT_Partner_Lizenz = 6,
	Entwicklerlizenz = 7,
}
}
