// The start: the Unity player's part. Loads the scene (Scene.Build) in the engine stand-in and runs
// it on typed commands, one a line, until `quit` or the end of input:
//   tap NAME   click the active object NAME (its interactable Button, else its IPointerClickHandler)
//   touch X    hold a touch at screen x X (pixels; Began, then Moved)     release   let it go
//   key NAME   press a key (a KeyCode name) for one frame                 wait S    run S seconds
//   show       print the game state and each active Text and TextMesh as `name: text`
//   quit       Application.Quit()
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        string dataDir = "data";
        string version = "11";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data") dataDir = args[++i];
            else if (args[i] == "--version") version = args[++i];
        }
        Launch(dataDir, version);
        string line;
        while (!EngineHost.Quitted && (line = Console.ReadLine()) != null) Command(line);
        PlayerPrefs.Save();
    }

    // Starts the player on the data folder and loads the scene; the tests start the game the same way.
    public static void Launch(string dataDir, string version)
    {
        // assets/db.db sits beside Host.exe (the app's base folder: a test runner's shadow copy of
        // Host.exe has no assets beside it).
        EngineHost.Start(dataDir, AppDomain.CurrentDomain.BaseDirectory, version);
        // Nothing in the game listens to the colour chooser; the host prints what it raises.
        EasyMobile.Demo.ColorChooser.colorSelected -= PrintColour;
        EasyMobile.Demo.ColorChooser.colorSelected += PrintColour;
        EngineHost.LoadScene(Scene.Build);
    }

    static void PrintColour(Color c)
    {
        Debug.Log(string.Format(CultureInfo.InvariantCulture, "Colour chosen: RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", c.r, c.g, c.b, c.a));
    }

    // Runs one typed command.
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "tap": Tap(arg); break;
                case "touch": EngineHost.Touch(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "release": EngineHost.Release(); break;
                case "key":
                    EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                    EngineHost.RunFrame();
                    break;
                case "wait": EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "show": Show(); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("Unknown command: " + line); break;
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    // A click as the player makes it: a Button counts when it and the canvas groups above it are
    // interactable; a group that blocks no raycasts hides the object from the pointer.
    static void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine("tap: no active object named " + name);
            return;
        }
        if (!Allowed(go, g => g.blocksRaycasts))
        {
            Console.WriteLine("tap: " + name + " is behind a hidden canvas");
            return;
        }
        Button button = go.GetComponent<Button>();
        if (button != null && button.enabled && button.interactable && Allowed(go, g => g.interactable))
        {
            button.onClick.Invoke();
            return;
        }
        IPointerClickHandler handler = go.GetComponent<IPointerClickHandler>();
        if (handler != null)
        {
            handler.OnPointerClick(new PointerEventData(null));
            return;
        }
        Console.WriteLine("tap: " + name + " is not clickable now");
    }

    static bool Allowed(GameObject go, Func<CanvasGroup, bool> allows)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && !allows(group)) return false;
        }
        return true;
    }

    static void Show()
    {
        Console.WriteLine("state: " + GameController.gameState);
        foreach (GameObject go in EngineHost.SceneObjects)
        {
            if (!go.activeInHierarchy) continue;
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled) Console.WriteLine(go.name + ": " + text.text);
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (mesh != null) Console.WriteLine(go.name + ": " + mesh.text);
        }
    }
}
