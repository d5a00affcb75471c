using System;
using UnityEngine;

/// <summary>
/// Starts the game as the player would: builds its objects, runs a first frame, then runs the
/// commands typed on standard input until "quit" or the end of input. On leaving, PlayerPrefs are
/// saved in the file named by the first argument (playerprefs.json by default).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Path = args.Length > 0 ? args[0] : "playerprefs.json";
        Scene.Build();
        Engine.Frame();
        Scene.Look();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Scene.Run(line))
                    break;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        PlayerPrefs.Save();
    }
}
