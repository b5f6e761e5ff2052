/*
 * Attaches a Harmony postfix to the player controller's Update, so the method below runs after
 * each Update call for that player.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System.Runtime.CompilerServices;
using Unity.Netcode;
using UnityEngine;
using LethalLib.Modules;
using GameNetcodeStuff;

namespace DaggerItemLC.Patches
{
    [HarmonyPatch(typeof(GameNetcodeStuff.PlayerControllerB))]
    internal class PlayerControllerBPatches
    {
        /// <summary>
        /// Harmony fills __instance with the patched player by parameter name, so renaming it
        /// breaks the injection.
        /// </summary>
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        static void InfiniteStamina(PlayerControllerB __instance)
        {
        }
    }
}
