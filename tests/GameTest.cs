using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's objects: typed commands, frames, and new starts that read
/// what the last one saved.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>The game's statics as a new process has them, read before any test changes them.</summary>
    static readonly (FieldInfo Field, object Value)[] Statics = typeof(CaseScript).Assembly.GetTypes().Where(t => t.IsPublic)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    protected GameTest()
    {
        Console.SetError(TextWriter.Null);
        PlayerPrefs.Path = prefs;
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    /// <summary>
    /// Quits (PlayerPrefs saved) and starts the example anew, with the game's statics as a new
    /// process has them.
    /// </summary>
    protected void Start(string language = null)
    {
        PlayerPrefs.Save();
        foreach ((FieldInfo field, object value) in Statics)
            field.SetValue(null, value);
        PlayerPrefs.Path = prefs;
        Scene.Build();
        Engine.Frame();
        if (language != null)
            Run("click " + language, "wait 0.1");
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    protected static string Run(params string[] commands)
    {
        TextWriter stdout = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
                Scene.Run(command);
        }
        finally
        {
            Console.SetOut(stdout);
        }
        return printed.ToString();
    }

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static bool Shown(string name) => Find(name).activeInHierarchy;

    protected static CaseScript Roulette => Scene.Roullete.GetComponent<CaseScript>();

    protected static GameObject[] Tiles(string parent) => Find(parent).transform.Cast<Transform>().Select(t => t.gameObject).ToArray();

    /// <summary>A preview or inventory tile's price text, in child 0's child 0.</summary>
    protected static string PriceOf(GameObject tile) => tile.transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

    protected static AllItemsInfo[] All(WSprites prizes) => prizes.Low.Concat(prizes.Normal).Concat(prizes.Good).ToArray();

    /// <summary>Every prize of a case made the one item, as the Inspector would set it.</summary>
    protected static void OnlyPrize(int caseNum, string name, int price)
    {
        foreach (AllItemsInfo prize in All(Roulette.ws[caseNum]))
        {
            prize.ItemName = name;
            prize.ItemPrice = price;
        }
    }

    /// <summary>Previews a case, buys it and waits out the spin (at most ten seconds).</summary>
    protected static void OpenAndSpin(int caseNum)
    {
        Run("click Case" + caseNum, "click Agree", "wait 11");
    }
}
