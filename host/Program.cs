// The host: plays the engine's part for the example run. It makes a GameObject carrying the named
// MonoBehaviour (by default MonoGameEntry, the class that the game's entry scene starts), makes the
// scene objects that this class looks up by name as blank placeholders (the scene is not written),
// runs frames through the engine stand-in's frame entry, and the log is printed as it goes. When the
// code loads a scene whose starting class is known, the host starts that class, as the scene would.
using System;
using System.Collections.Generic;
using System.Reflection;
using QuavaVan;
using UnityEngine;

public static class Program
{
    // The objects of the scenes that the started classes find by name and do not make themselves.
    static readonly Dictionary<string, string[]> SceneObjects = new Dictionary<string, string[]>
    {
        { "MonoGameEntry", new[] { "IndexLogoIPhone5", "IndexLogoIPad" } },
        { "MonoTheIndex", new[] { "IndexLogoIPhone5", "IndexLogoIPad", "IndexCG", "Logo", "LOGO_INTRO", "LoginButton", "ServerButton" } },
        { "MonoTheLoading", new[] { "LoadingCG" } },
        { "MonoBasicLevel", new[] { "HUDCamera" } },
        { "MonoMainMenuTab", new[] { "HUDCamera", "GeneralFG", "PlayerProps" } },
    };

    // The scene object that carries a started class, where it is not named after the class.
    static readonly Dictionary<string, string> CarrierNames = new Dictionary<string, string>
    {
        { "MonoTheIndex", "IndexLoading" },
        { "MonoBasicLevel", "BasicLevel" },
        { "MonoMainMenuTab", "MainMenuTab" },
    };

    // The class that each scene loaded by name starts.
    static readonly Dictionary<string, string> SceneClasses = new Dictionary<string, string>
    {
        { "GameEntryScene", "MonoGameEntry" },
        { "IndexMenu", "MonoTheIndex" },
        { "LoadingMenuV2", "MonoTheLoading" },
        { "GameLevelScene", "MonoBasicLevel" },
        { "MainMenu", "MonoMainMenuTab" },
    };

    public static int Main(string[] args)
    {
        string name = "MonoGameEntry";
        int frames = 60;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
            else name = args[i];
        }
        if (!Start(name)) return 1;
        string level = Application.loadedLevelName;
        for (int f = 0; f < frames; f++)
        {
            StandIn.Frame(1f / 30f);
            if (Application.loadedLevelName == level) continue;
            level = Application.loadedLevelName;
            Console.WriteLine("scene " + level + " loaded");
            if (SceneClasses.TryGetValue(level, out string next)) Start(next);
        }
        Console.WriteLine("ran " + frames + " frames from " + name + "; scene: " + Application.loadedLevelName);
        return 0;
    }

    public static bool Start(string name)
    {
        Assembly game = Assembly.Load("QuavaVan");
        Type type = game.GetType("QuavaVan." + name) ?? game.GetType(name);
        if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
        {
            Console.WriteLine(name + " is not in the build yet (see src/Pending.props).");
            return false;
        }
        if (SceneObjects.TryGetValue(type.Name, out string[] placeholders))
            foreach (string placeholder in placeholders) StandIn.Placeholder(placeholder);
        GameObject carrierObject = new GameObject(CarrierNames.TryGetValue(type.Name, out string carrier) ? carrier : type.Name);
        if (carrier != null) carrierObject.tag = carrier;
        if (type.Name == "MonoMainMenuTab") MainMenuTabBar(carrierObject);
        carrierObject.AddComponent(type);
        return true;
    }

    // The main menu's tab bar as the scene lays it out: five tabs side by side along the bottom of
    // the screen, each with its two faces and its badge (blank art).
    static void MainMenuTabBar(GameObject bar)
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject tab = StandIn.Placeholder("Tab" + i);
            tab.transform.parent = bar.transform;
            tab.transform.localPosition = new Vector3((i - 2) * 200f, 50f - GlobalVars.GetScreenHeight() / 2f, 0f);
        }
    }
}
