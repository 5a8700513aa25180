// The host: plays the engine's part for the example run. It makes a GameObject carrying the named
// MonoBehaviour (by default MonoGameEntry, the class that the game's entry scene starts), makes the
// scene objects that this class looks up by name as blank placeholders (the scene is not written),
// runs frames through the engine stand-in's frame entry, and the log is printed as it goes. When the
// code loads a scene whose starting class is known, the host starts that class, as the scene would.
// It starts the game server's stand-in (stubs/GameServer) and points the program at it through
// QUAVAVAN_SERVER_HOST, unless that setting is given, and plays the player who passes the title screen.
// The tests start the program through Start and Frame (tests/Boot.cs).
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

    static string level;
    static bool pressed;

    public static int Main(string[] args)
    {
        string name = "MonoGameEntry";
        int frames = 150;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
            else name = args[i];
        }
        // The game server's stand-in, on this machine, unless the setting names a server.
        GameServer server = null;
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("QUAVAVAN_SERVER_HOST")))
        {
            server = new GameServer();
            Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", server.Host);
            Console.WriteLine("game server stand-in at " + server.Host);
        }
        if (!Start(name)) return 1;
        for (int f = 0; f < frames; f++)
        {
            Frame(1f / 30f);
            System.Threading.Thread.Sleep(10);
        }
        Console.WriteLine("ran " + frames + " frames from " + name + "; scene: " + Application.loadedLevelName);
        if (server != null)
        {
            Console.WriteLine("the game server stand-in received: " + string.Join(", ", server.Received));
            server.Dispose();
        }
        return 0;
    }

    // One frame as the engine runs it, the player passing the title screen; a scene loaded by name starts its class.
    public static void Frame(float deltaTime)
    {
        PassTitleScreen();
        StandIn.Frame(deltaTime);
        if (Application.loadedLevelName == level) return;
        level = Application.loadedLevelName;
        Console.WriteLine("scene " + level + " loaded");
        if (SceneClasses.TryGetValue(level, out string next)) Start(next);
    }

    // The player on the title screen: agrees to the terms, picks the first server and touches to enter.
    static void PassTitleScreen()
    {
        if (Application.loadedLevelName != "IndexMenu") return;
        GameObject terms = GameObject.FindWithTag("UserTermsWindow"), serverBox = GameObject.FindWithTag("ServerBoxPageManager");
        if (terms != null || serverBox != null)
        {
            Transform button = terms != null ? terms.transform.Find("AcceptButton") : serverBox.transform.Find("ScrollerView/ServerFrameButton(Clone)/ChooseButton");
            Touch(button.position, (pressed = !pressed) ? TouchPhase.Began : TouchPhase.Ended);
        }
        else if (GameObject.FindWithTag("TouchToContinue") != null)
            Touch(Vector3.zero, TouchPhase.Began);
    }

    // A touch on the screen's point where a menu object stands, mapped as the buttons' touch
    // areas map it.
    public static void Touch(Vector3 p, TouchPhase phase)
    {
        Vector2 at = new Vector2((p.x / QuavaVan.GlobalVars.GetRealWidth() * QuavaVan.GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f) * Screen.width, (p.y / QuavaVan.GlobalVars.GetRealHeight() + 0.5f) * Screen.height);
        Input.SetTouch(new Touch { position = at, phase = phase });
    }

    // Starts the named class on its carrier with the scene objects it finds by name, as its scene would.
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
        level = Application.loadedLevelName;
        return true;
    }

    // The main menu's tab bar as the scene lays it out: five tabs one above the other along the
    // right edge of the screen, beside the menus' 960-wide pages and above the map's bottom right
    // buttons, each with its two faces and its badge (blank art).
    static void MainMenuTabBar(GameObject bar)
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject tab = StandIn.Placeholder("Tab" + i);
            tab.transform.parent = bar.transform;
            tab.transform.localPosition = new Vector3((GlobalVars.GetScreenWidth() + GlobalVars.GetVirtualScreenWidth()) / 4f, 260f - i * 100f, 0f);
        }
    }
}
