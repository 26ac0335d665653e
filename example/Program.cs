// The host's part: plays Flufftopia's scene from the commands typed on standard input, one a line.
using System;

public static class Program
{
    public static void Main()
    {
        var scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped without echo; every other command is echoed before the
            // changes it made.
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            foreach (var shown in scene.Run(line))
            {
                Console.WriteLine(shown);
            }
        }
    }
}
