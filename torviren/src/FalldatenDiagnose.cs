/*
 * Record for one diagnosis, with an int rang and empty-string defaults.
 */
namespace torviren;

public class FalldatenDiagnose
{
    public int rang;
    public string code = "";
    public string seitigkeit = "";
    public string zusatz = "";
}
