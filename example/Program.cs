using System;

/// <summary>
/// The example host: plays Unity's part for the game's scripts. Options: --prefs FILE,
/// --consent-url URL, --ad-selector-url URL, --connectivity-url URL; then commands from standard
/// input, one a line.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = "game.prefs";
        string consentUrl = null;
        string adSelectorUrl = null;
        string connectivityUrl = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--prefs":
                    prefs = args[i + 1];
                    break;
                case "--consent-url":
                    consentUrl = args[i + 1];
                    break;
                case "--ad-selector-url":
                    adSelectorUrl = args[i + 1];
                    break;
                case "--connectivity-url":
                    connectivityUrl = args[i + 1];
                    break;
                default:
                    Console.Error.WriteLine("unknown option " + args[i]);
                    return 2;
            }
        }
        if (args.Length % 2 != 0)
        {
            Console.Error.WriteLine("usage: example [--prefs FILE] [--consent-url URL] [--ad-selector-url URL] [--connectivity-url URL]");
            return 2;
        }
        Host host = new Host(prefs, consentUrl, adSelectorUrl, connectivityUrl);
        host.Start();
        string line;
        while ((line = Console.ReadLine()) != null && host.Execute(line))
        {
        }
        return 0;
    }
}
