/*
 * Record for one treatment; rang is an int, and operateure stays null until it is assigned.
 */
using System.Collections.Generic;

namespace torviren;

public class FalldatenBehandlung
{
    public int rang;
    public string code = "";
    public string seitigkeit = "";
    public List<FalldatenOperateur> operateure;
    public string ambExt = "";
    public string beginn = "";
}
