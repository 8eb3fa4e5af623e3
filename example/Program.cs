using System;

/// <summary>
/// The start: loads scene 0 and reads the player's commands from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start("playerprefs.txt");
        Console.WriteLine("Cricket batting: scene 0 loaded; 'screen' shows the panels and their buttons.");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}
