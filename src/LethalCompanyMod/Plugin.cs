using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Unity.Netcode;
using UnityEngine;
using LethalLib.Modules;
using GameNetcodeStuff;

namespace LethalCompanyMod
{
    [BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
    [BepInDependency(LethalLib.Plugin.ModGUID)]
    public class Plugin : BaseUnityPlugin
    {
        internal static ManualLogSource Log;
        private Harmony harmony;
        private AssetBundle bundle;
        public static Plugin instance;

        void Awake()
        {
            instance = this;
            Log = base.Logger;
            harmony = new Harmony(MyPluginInfo.PLUGIN_GUID);
            harmony.PatchAll();

            // The bundle file named "itemsmod" must sit next to this plugin's DLL; the path is
            // built from the executing assembly's folder, not the game folder.
            var bundlePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "itemsmod");
            bundle = AssetBundle.LoadFromFile(bundlePath);
            // LoadFromFile returns null rather than throwing when the file is missing, so each
            // failure below logs and stops before any registration.
            if (bundle == null)
            {
                Log.LogError("Failed to load AssetBundle: " + bundlePath);
                return;
            }

            // Load the dagger asset (path based on your project)
            var dagger = bundle.LoadAsset<Item>("Assets/Dagger/Dagger.asset");
            // Every step after this point depends on the dagger asset, so a missing asset ends
            // setup here.
            if (dagger == null)
            {
                // Listing every asset name in the bundle shows the real path when the hard-coded
                // one does not match.
                Log.LogError("Could not load Item asset 'Assets/Dagger/Dagger.asset'. Bundle assets: " + string.Join(", ", bundle.GetAllAssetNames()));
                return;
            }

            // spawnPrefab must be set in your Item asset in Unity (under spawnPrefab field)
            if (dagger.spawnPrefab == null)
            {
                Log.LogError("The Item asset 'Assets/Dagger/Dagger.asset' has no spawn prefab.");
                return;
            }

            // Optional: fix mixer groups if you used audio
            Utilities.FixMixerGroups(dagger.spawnPrefab);

            // Register network prefab (required for networked items)
            NetworkPrefabs.RegisterNetworkPrefab(dagger.spawnPrefab);

            // Register scrap with LethalLib: rarity 25 on any level
            Items.RegisterScrap(dagger, 25, LethalLib.Modules.Levels.LevelTypes.All);

            // Register shop item using a simple TerminalNode created at runtime
            TerminalNode infoNode = ScriptableObject.CreateInstance<TerminalNode>();
            infoNode.name = "DaggerInfoNode";
            infoNode.clearPreviousText = true;
            infoNode.displayText = "This is info about the dagger.\n\n";
            // Only the first 25 characters of the text are typed out on the terminal.
            infoNode.maxCharactersToType = 25;

            // The price argument is 0, so the dagger is listed in the shop at no cost.
            Items.RegisterShopItem(dagger, null, null, infoNode, 0);

            Log.LogInfo("BladePack loaded and registered the dagger.");
        }

        void OnDestroy()
        {
            // The null check covers a destroy that happens before Awake has created the Harmony
            // instance.
            harmony?.UnpatchSelf();
        }
    }
}
