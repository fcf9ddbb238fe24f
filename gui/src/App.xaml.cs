/*
 * Picks the UI language at startup from a --lang argument, else from the system UI language,
 * falling back to de, and applies it as the UI culture before base startup runs.
 */
using System.Globalization;
using System.Threading;
using System.Windows;

namespace gui;

public partial class App : Application
{
    public static string Language { get; private set; } = "de";

    protected override void OnStartup(StartupEventArgs e)
    {
        Language = ResolveLanguage(e.Args);

        var culture = new CultureInfo(Language);
        Thread.CurrentThread.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;

        base.OnStartup(e);
    }

    private static string ResolveLanguage(string[] args)
    {
        // The bound keeps args[i + 1] in range, so a trailing --lang or an unsupported value is
        // skipped and the scan goes on.
        for (int i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--lang")
            {
                string lang = args[i + 1];
                if (lang == "de" || lang == "fr" || lang == "it")
                    return lang;
            }
        }

        string systemLang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        return systemLang switch
        {
            "fr" => "fr",
            "it" => "it",
            _ => "de"
        };
    }
}
