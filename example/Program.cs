/*
 * Runs the screen named first and prints what it shows, exiting 0; a missing or unlisted name
 * prints usage and exits 1.
 */
using System;

// dotnet run --project example -- SCREEN ARG...
if (args.Length == 0 || Array.IndexOf(Screens.Names, args[0]) < 0)
{
    Console.WriteLine("usage: SCREEN [Class.field=value | key=value]... [click | click:N]...");
    Console.WriteLine("screens: " + string.Join(", ", Screens.Names));
    return 1;
}
Screens.Describe(Screens.Run(args));
return 0;
