/*
 * A BepInEx plugin that changes game behaviour through Harmony prefixes. Awake keeps the logger
 * and applies every patch class in this assembly. Before each BoardingPass ascent update,
 * reflection sets its private maxAscent field to the ascent count minus three. Before each
 * Spawner.SpawnItems, the spawn-spot list is passed by reference to each gimmick in the static
 * gimmicks list, and any gimmick may replace it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;
using Zorro.Core;

namespace MoreAscents
{
    [BepInPlugin("MoreAscents", "MoreAscents", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        internal static new ManualLogSource Logger;
        /// <summary>
        /// Gimmicks run in list order, and each one sees whatever list the previous gimmick left
        /// behind.
        /// </summary>
        internal static List<AscentGimmick> gimmicks = new List<AscentGimmick> { new LuggageGimmick() };

        private void Awake()
        {
            // This is set before patching so that the ascent prefix can log through it.
            Logger = base.Logger;
            new Harmony("MoreAscents").PatchAll();
        }
    }

    public abstract class AscentGimmick
    {
        public abstract string GetTitle();
        public abstract string GetDescription();
        public virtual void SpawnerSpawnItems(Spawner spawner, ref List<Transform> spawnSpots) { }
    }

    [HarmonyPatch(typeof(BoardingPass), "UpdateAscent")]
    static class boardingpass_updateascent_patch {
        static internal void Prefix(BoardingPass __instance) {
                FieldInfo field_maxAscent = __instance.GetType().GetField("maxAscent", BindingFlags.NonPublic | BindingFlags.Instance);
            // For example, 10 ascents would give a cap of 7.
            field_maxAscent.SetValue(__instance, SingletonAsset<AscentData>.Instance.ascents.Count-3);
            Plugin.Logger.LogInfo("Ascents capped " + field_maxAscent.GetValue(__instance));
        }
    }

    // Hands the spawn spots of every spawner to each gimmick.
    [HarmonyPatch(typeof(Spawner), "SpawnItems")]
    static class spawner_spawnitems_patch {
        static internal void Prefix(Spawner __instance, ref List<Transform> spawnSpots) {
            foreach (AscentGimmick gimmick in Plugin.gimmicks)
                gimmick.SpawnerSpawnItems(__instance, ref spawnSpots);
        }
    }
    
    public class LuggageGimmick : AscentGimmick
    {
        public override string GetTitle()
        {
            return "Ascent 10";
        }
        public override string GetDescription()
        {
            return "Big Luggage's have a chance to only contain one item.";
        }
        public override void SpawnerSpawnItems(Spawner spawner, ref List<Transform> spawnSpots)
        {
            // The name must match exactly, so an instantiated copy named with a "(Clone)" suffix
            // is skipped.
            if(spawner.gameObject.name == "LuggageBig")
            {
                // 1/2 chance to have only one item in the spawn list
                if(UnityEngine.Random.Range(0, 2) == 0)
                {
                    // The list is reassigned rather than cleared, so the original list object
                    // keeps all its spots.
                    spawnSpots = new List<Transform> { spawnSpots[0] };
                }
            }
        }
    }
}
