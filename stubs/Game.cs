// Stand-in for BepInEx, UnityEngine and the game, with only what the plugin uses.
// As the host, it loads the plugin, opens the boarding pass and spawns items from a spawner of each name given.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

new MoreAscents.Plugin();
new BoardingPass().UpdateAscent();
foreach (string name in args)
    Console.WriteLine(name + ": " + new Spawner { gameObject = { name = name } }.SpawnItems([null, null]).Count + " items");

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute;

    public class BaseUnityPlugin
    {
        protected Logging.ManualLogSource Logger = new();
        // Calls Awake as Unity does.
        public BaseUnityPlugin() => GetType().GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
    }
}

namespace BepInEx.Logging { public class ManualLogSource { public void LogInfo(object data) => Console.WriteLine(data); } }

namespace UnityEngine
{
    public class GameObject { public string name; }
    public class Transform;
    public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
}

namespace Zorro.Core { public class SingletonAsset<T> where T : new() { public static T Instance = new(); } }

// The game's twelve ascents.
public class AscentData { public List<object> ascents = [.. new object[12]]; }

public class BoardingPass { int maxAscent; public void UpdateAscent() { } }

public class Spawner { public GameObject gameObject = new(); public List<Transform> SpawnItems(List<Transform> spawnSpots) => spawnSpots; }
