/*
 * Each test loads the plug-in through the stub GameObject.AddComponent, which runs its Awake, and
 * reads the console output as the plug-in's log. Load clears the static LethalLib lists first,
 * since they last for the whole test run and would otherwise still hold earlier tests'
 * registrations. The theory swaps the itemsmod bundle file beside the test binaries for bad
 * content around one load.
 */
using System;
using System.IO;
using HarmonyLib;
using LethalCompanyMod;
using LethalLib.Modules;
using UnityEngine;
using Xunit;

public class PluginTests
{
    private static string Load(out Plugin plugin)
    {
        Items.Scrap.Clear();
        Items.Shop.Clear();
        NetworkPrefabs.Prefabs.Clear();
        var log = new StringWriter();
        Console.SetOut(log);
        plugin = new GameObject().AddComponent<Plugin>();
        // The StringWriter stays as console output after this returns, but the string taken here
        // holds only what was written while Awake ran.
        return log.ToString();
    }

    [Fact]
    public void LoadRegistersDaggerAndPatchesPlayerUntilDestroyed()
    {
        Assert.Contains("BladePack loaded and registered the dagger.", Load(out var plugin));
        var scrap = Assert.Single(Items.Scrap);
        Assert.Equal(("Dagger", 25, Levels.LevelTypes.All), (scrap.item.name, scrap.rarity, scrap.levels));
        var shop = Assert.Single(Items.Shop);
        Assert.Equal((scrap.item, 0, "DaggerInfoNode"), (shop.item, shop.price, shop.infoNode.name));
        Assert.Same(scrap.item.spawnPrefab, Assert.Single(NetworkPrefabs.Prefabs));
        var update = AccessTools.Method(typeof(GameNetcodeStuff.PlayerControllerB), "Update");
        Assert.Equal("com.example.BladePack", Assert.Single(Harmony.GetPatchInfo(update).Postfixes).owner);
        UnityEngine.Object.Destroy(plugin);
        Assert.False(Harmony.HasAnyPatches("com.example.BladePack"));
        // A Plugin made with new never ran Awake, so destroying it checks that its OnDestroy runs
        // without throwing when nothing was set up.
        UnityEngine.Object.Destroy(new Plugin());
    }

    /// <summary>
    /// A null bundle leaves the file deleted, so the stub's LoadFromFile returns null. The second
    /// bundle holds only Assets/Knife.asset, which the error lists. The third names the dagger
    /// asset with no second word, so its spawnPrefab comes out null.
    /// </summary>
    [Theory]
    [InlineData(null, "Failed to load AssetBundle")]
    [InlineData("Assets/Knife.asset Knife", "Bundle assets: Assets/Knife.asset")]
    [InlineData("Assets/Dagger/Dagger.asset", "has no spawn prefab.")]
    public void BadBundleLogsErrorAndRegistersNothing(string bundle, string error)
    {
        var path = Path.Combine(AppContext.BaseDirectory, "itemsmod");
        var shipped = File.ReadAllText(path);
        File.Delete(path);
        if (bundle != null)
        {
            File.WriteAllText(path, bundle);
        }
        var log = Load(out var plugin);
        // The shipped bundle is written back and the plug-in destroyed before any assertion, so a
        // failing case still leaves the file intact for the other tests.
        File.WriteAllText(path, shipped);
        UnityEngine.Object.Destroy(plugin);
        Assert.Contains(error, log);
        Assert.Equal((0, 0, 0), (Items.Scrap.Count, Items.Shop.Count, NetworkPrefabs.Prefabs.Count));
    }
}
