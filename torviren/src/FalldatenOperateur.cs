/*
 * Record with three string fields, each starting as an empty string.
 */
namespace torviren;

public class FalldatenOperateur
{
    public string gln = "";
    public string funktion = "";
    public string zulassung = "";
}
