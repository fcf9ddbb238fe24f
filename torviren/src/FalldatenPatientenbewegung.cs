/*
 * Record for one patient movement; all four fields are strings that start empty.
 */
namespace torviren;

public class FalldatenPatientenbewegung
{
    public string beginn = "";
    public string ende = "";
    public string art = "";
    public string burnr = "";
}
