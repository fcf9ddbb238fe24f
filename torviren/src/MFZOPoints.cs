/*
 * Mutable points value for one gln and lg pair, updated in place by Result.
 */
namespace torviren
{
public class MFZOPoints
{
    public string gln;
    public string lg;
    public double points;
    public MFZOPoints(string gln, string lg, double points)
    {
      this.gln = gln;
      this.lg = lg;
      this.points = points;
    }
}
}
