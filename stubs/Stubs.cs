// Stand-ins for what the game loads beside a plug-in: Unity, BepInEx, LethalLib and the game's
// classes. Not rebuilt: only the members that the plug-in and its host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Runs OnDestroy at once through reflection, whereas Unity destroys the object later,
        /// after the current frame's update, and only then calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj) => obj.Call("OnDestroy");

        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class MonoBehaviour : Object
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class GameObject : Object
    {
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T();
            // Only Awake is called here, right away, whereas Unity also calls OnEnable and later
            // Start, neither of which this stub ever invokes.
            component.Call("Awake");
            return component;
        }
    }

    // A text file with one asset a line: its path, then its spawn prefab's name where it has one.
    public class AssetBundle : Object
    {
        private Dictionary<string, string> prefabs;

        public static AssetBundle LoadFromFile(string path) => !File.Exists(path) ? null : new AssetBundle
        {
            prefabs = File.ReadLines(path).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => p.ElementAtOrDefault(1))
        };

        public T LoadAsset<T>(string name) where T : Item, new() => !prefabs.TryGetValue(name, out var prefab) ? null : new T
        {
            name = Path.GetFileNameWithoutExtension(name),
            spawnPrefab = prefab == null ? null : new GameObject { name = prefab }
        };

        public string[] GetAllAssetNames() => prefabs.Keys.ToArray();
    }
}

namespace Unity.Netcode
{
    public class NetworkObject
    {
    }
}

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute
    {
    }

    public class BepInDependency(string guid) : Attribute
    {
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected Logging.ManualLogSource Logger { get; } = new();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogInfo(object data) => Console.WriteLine("[Info] " + data);

        public void LogError(object data) => Console.WriteLine("[Error] " + data);
    }
}

namespace HarmonyLib
{
    // BepInEx's Harmony has UnpatchSelf; the served Lib.Harmony names it UnpatchAll(id).
    public static class HarmonyExtensions
    {
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}

namespace LethalLib
{
    public class Plugin
    {
        public const string ModGUID = "LethalLib";
    }
}

namespace LethalLib.Modules
{
    public class Levels
    {
        public enum LevelTypes
        {
            All
        }
    }

    public static class Items
    {
        public static readonly List<(Item item, int rarity, Levels.LevelTypes levels)> Scrap = new();
        public static readonly List<(Item item, TerminalNode buyNode1, TerminalNode buyNode2, TerminalNode infoNode, int price)> Shop = new();

        public static void RegisterScrap(Item item, int rarity, Levels.LevelTypes levels) => Scrap.Add((item, rarity, levels));

        public static void RegisterShopItem(Item item, TerminalNode buyNode1, TerminalNode buyNode2, TerminalNode infoNode, int price) => Shop.Add((item, buyNode1, buyNode2, infoNode, price));
    }

    public static class NetworkPrefabs
    {
        public static readonly List<GameObject> Prefabs = new();

        public static void RegisterNetworkPrefab(GameObject prefab) => Prefabs.Add(prefab);
    }

    public static class Utilities
    {
        // A stand-in prefab plays no audio: nothing to fix.
        public static void FixMixerGroups(GameObject prefab)
        {
        }
    }
}

public class Item : ScriptableObject
{
    public GameObject spawnPrefab;
}

public class TerminalNode : ScriptableObject
{
    public bool clearPreviousText;
    public string displayText;
    public int maxCharactersToType;
}

namespace GameNetcodeStuff
{
    public class PlayerControllerB : MonoBehaviour
    {
        public void Update()
        {
        }
    }
}
