using System;

/// <summary>
/// The start: settings on the command line (NAME=value), then one command a line on stdin until
/// quit, the end of the input, or the game quits (Application.Quit).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        GameHost.Init(args);
        string line;
        while (!GameHost.Quit && (line = Console.ReadLine()) != null)
        {
            GameHost.Execute(line);
        }
        GameHost.Shutdown();
        return 0;
    }
}
