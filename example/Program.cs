// The example: does the engine's part for a level (1–5, 0 the main menu's background) and plays it from
// commands on standard input, one a line, printing what a player would see or hear change.
using System;
using System.Globalization;

var level = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 1;
var hra = new Hra(level);
Console.WriteLine($"level {level}");
for (string radek; (radek = Console.ReadLine()) != null;)
{
    if (Console.IsInputRedirected)
        Console.WriteLine("> " + radek);
    try
    {
        foreach (var zmena in hra.Prikaz(radek))
            Console.WriteLine(zmena);
    }
    catch (Exception chyba) when (chyba is FormatException || chyba is ArgumentException)
    {
        Console.WriteLine("? click NAME | click | door NAME | leave | wait SECONDS | set NAME VALUE");
    }
}
