using System;
using UnityEngine;

/// <summary>
/// The game's start here: keeps PlayerPrefs in playerprefs.txt as a phone keeps them, opens the
/// main menu through scene 0, then reads one command a line from stdin.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayerPrefs.UseFile("playerprefs.txt");
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Debug.Log("> " + line);
            try { Host.Command(line); }
            catch (Exception e) { Console.Error.WriteLine("bad command: " + e.Message); }
        }
    }
}
