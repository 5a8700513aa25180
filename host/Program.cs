// The host: plays the engine's part for the example run. It makes a GameObject carrying the named
// MonoBehaviour (by default MonoGameEntry, the class that the game's entry scene starts), makes the
// scene objects that this class looks up by name as blank placeholders (the scene is not written),
// runs frames through the engine stand-in's frame entry, and the log is printed as it goes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Program
{
    // The objects of the entry scenes that the started classes find by name and do not make themselves.
    static readonly Dictionary<string, string[]> SceneObjects = new Dictionary<string, string[]>
    {
        { "MonoGameEntry", new[] { "IndexLogoIPhone5", "IndexLogoIPad" } },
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
        Assembly game = Assembly.Load("QuavaVan");
        Type type = game.GetType("QuavaVan." + name) ?? game.GetType(name);
        if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
        {
            Console.WriteLine(name + " is not in the build yet (see src/Pending.props).");
            return 1;
        }
        if (SceneObjects.TryGetValue(type.Name, out string[] placeholders))
            foreach (string placeholder in placeholders) new GameObject(placeholder);
        new GameObject(type.Name).AddComponent(type);
        for (int f = 0; f < frames; f++) StandIn.Frame(1f / 30f);
        Console.WriteLine("ran " + frames + " frames of " + type.Name + "; level: " + Application.loadedLevelName);
        return 0;
    }
}
