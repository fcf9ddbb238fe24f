/*
 * Exposes two resource strings, each looked up by its own key through Get on every access.
 */
namespace gui.Resources;

public static partial class Strings
{
    public static string BtnResetSpitallisten => Get("BtnResetSpitallisten");
    public static string LblSlFiles => Get("LblSlFiles");
}
