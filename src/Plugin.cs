/*
 * Strips a fixed set of rock, mud, coal and flametal hit and destruction effects from mineable
 * prefabs once the network scene has registered them. Awake lets Harmony apply the postfix below,
 * which runs after ZNetScene.Awake and visits each registered prefab once. It gathers the prefab's
 * mining components and uses reflection to filter their effect lists against the shared
 * BlockedEffects set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace NoMineDust
{
    [BepInPlugin("ixtaro.NoMineDust", "No Mine Dust", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        private void Awake()
        {
            new Harmony("ixtaro.NoMineDust").PatchAll();
        }

        /// <summary>
        /// The comparer ignores case, so a prefab named "VFX_RockHit" is blocked too.
        /// </summary>
        internal static readonly HashSet<string> BlockedEffects =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "vfx_RockDestroyed", "vfx_RockDestroyed_large", "vfx_MudDestroyed",
                "vfx_CoalDestroyed", "fx_flametalnode_destruction",
                "vfx_RockHit", "vfx_MudHit", "vfx_CoalHit",
            };
    }

    [HarmonyPatch(typeof(ZNetScene), "Awake")]
    internal static class ZNetScene_Awake_Patch
    {
        static void Postfix(ZNetScene __instance)
        {
            var seen = new HashSet<GameObject>();
            foreach (var prefab in __instance.m_prefabs)
            {
                // Null entries are skipped, and HashSet.Add returning false skips a prefab listed
                // more than once.
                if (prefab == null || !seen.Add(prefab)) continue;

                foreach (var comp in GetTargetComponents(prefab))
                    StripBlockedEffects(comp);
            }
        }

        static IEnumerable<Component> GetTargetComponents(GameObject prefab)
        {
            // MineRock and MineRock5 components are taken from any prefab, whatever its name.
            foreach (var c in prefab.GetComponents<MineRock>()) yield return c;
            foreach (var c in prefab.GetComponents<MineRock5>()) yield return c;
            var isOreDeposit =
                prefab.name.StartsWith("Rock_", StringComparison.Ordinal) ||
                prefab.name.StartsWith("MineRock_", StringComparison.Ordinal);
            // Destructible components are taken only from prefabs whose names start with these
            // prefixes, and the case must match exactly.
            if (isOreDeposit || prefab.name.StartsWith("mudpile", StringComparison.Ordinal))
            {
                foreach (var c in prefab.GetComponents<Destructible>()) yield return c;
            }
        }

        static void StripBlockedEffects(Component comp)
        {
            // Takes every instance EffectList field whose name contains "destroy" or "hit" in any
            // case, such as a field named m_hitEffect.
            var fields = comp.GetType().GetFields(
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(EffectList) &&
                    (f.Name.IndexOf("destroy", StringComparison.OrdinalIgnoreCase) >= 0 ||
                     f.Name.IndexOf("hit", StringComparison.OrdinalIgnoreCase) >= 0));
            foreach (var f in fields)
            {
                if (f.GetValue(comp) is EffectList effectList && effectList.m_effectPrefabs != null)
                {
                    // Entries with no prefab are kept, so a list holding vfx_RockHit and a null
                    // entry keeps only the null entry.
                    var filtered = effectList.m_effectPrefabs
                        .Where(e => e?.m_prefab == null || !Plugin.BlockedEffects.Contains(e.m_prefab.name))
                        .ToArray();
                    // The array is replaced only when an entry was removed, so an unchanged list
                    // keeps its original array.
                    if (filtered.Length != effectList.m_effectPrefabs.Length)
                        effectList.m_effectPrefabs = filtered;
                }
            }
        }
    }
}
