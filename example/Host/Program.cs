// The example host's console: reads commands from standard input, one a line (see README), and
// prints what they show. Ends when the program quits or the input ends.
using System;
using System.Globalization;

namespace Host
{
    static class Program
    {
        static void Main()
        {
            var d = new Driver();
            d.Start();
            string line;
            // The loop ends when the game reports a quit or standard input runs out, when ReadLine
            // returns null.
            while (!d.Quit && (line = Console.ReadLine()) != null)
            {
                // At most three parts, so in "input Window/a/b some text" the text keeps its
                // spaces; repeated spaces give no empty parts.
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (parts.Length == 0 ? "" : parts[0])
                    {
                        case "": break;
                        case "show": Console.Write(d.Show()); break;
                        // Rejoins the rest, so a path containing a space survives the three-way
                        // split; a bare "click" gives an empty path that matches no window, and
                        // Click throws.
                        case "click": d.Click(string.Join(" ", parts, 1, parts.Length - 1)); break;
                        // Without a path, parts[1] throws IndexOutOfRangeException, which is
                        // printed below.
                        case "input": d.Input(parts[1], parts.Length > 2 ? parts[2] : ""); break;
                        // InvariantCulture makes "0.5" parse the same under every locale.
                        case "wait": d.Wait(float.Parse(parts[1], CultureInfo.InvariantCulture)); break;
                        // A bare "key" or any other key name falls through to the command list.
                        case "key" when parts.Length > 1 && parts[1] == "escape": d.Escape(); break;
                        case "quit": return;
                        default: Console.WriteLine("commands: show | click Window/path | input Window/path text | wait seconds | key escape | quit"); break;
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
                {
                    // Only these three exception types print and let the loop go on; any other
                    // ends the program.
                    Console.WriteLine(e.Message);
                }
            }
            if (d.Quit) Console.WriteLine("(the program quit)");
        }
    }
}
