// Plays the game's part: BepInEx adds the plug-in, the game reads what LethalLib was given,
// and on quit the plug-in is destroyed.
using System;
using LethalLib.Modules;

var plugin = new UnityEngine.GameObject().AddComponent<LethalCompanyMod.Plugin>();
foreach (var (item, rarity, levels) in Items.Scrap)
{
    Console.WriteLine($"Scrap: {item.name}, rarity {rarity}, levels {levels}");
}
foreach (var (item, _, _, info, price) in Items.Shop)
{
    Console.WriteLine($"Shop: {item.name} for {price}: {info.displayText[..Math.Min(info.maxCharactersToType, info.displayText.Length)]}");
}
Console.WriteLine($"Network prefabs: {NetworkPrefabs.Prefabs.Count}");
UnityEngine.Object.Destroy(plugin);
