/*
 * The three areas a definition can belong to; CheckBereich maps each to a license module.
 */
namespace torviren
{
public enum Bereich
{
	Akutsomatik = 0,
	Rehabilitation = 1,
	Psychiatrie = 2,
}
}
