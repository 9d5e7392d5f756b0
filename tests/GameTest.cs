using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a fresh process would: its own data folder, the game's and the
// plug-ins' statics as at load, and the host's own Launch and typed commands.
public abstract class GameTest : IDisposable
{
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "snake-tests", Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        foreach (Type type in new[] { typeof(GameController), typeof(EasyMobile.AdManager) })
            foreach (Type t in type.Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                t.TypeInitializer?.Invoke(null, null);
            }
        Console.SetOut(output);
    }

    // Prefs a player already has, written before the launch reads them.
    protected void Seed(Action prefs)
    {
        EngineHost.Start(DataDir, AppDomain.CurrentDomain.BaseDirectory, "11");
        prefs();
        PlayerPrefs.Save();
    }

    protected void Launch(string version = "11") => Program.Launch(DataDir, version);

    protected void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected string Output => output.ToString();

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool Active(string name) => GameObject.Find(name) != null;

    protected static bool Clickable(string name) => GameObject.Find(name).GetComponent<Button>().interactable;

    public void Dispose()
    {
        Console.SetOut(console);
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
