/*
 * Drives the plugin without the game: it wakes the plugin as the loader would, loads a scene of
 * prefabs that carry effect lists, then prints the effect names left. The plugin is woken first so
 * it is in place before the scene's Awake runs.
 */
using System;
using System.Linq;
using UnityEngine;

namespace NoMineDust.Example
{
    // Plays the host's part: wakes the plugin as the loader does, then loads a scene of prefabs.
    public static class Program
    {
        private static void Main()
        {
            WakePlugin();
            var rock = new GameObject("Rock_1");
            // The chained assignment sets the component's hit list and also keeps that same list
            // in rockHit, so it can be printed after the load.
            var rockHit = rock.AddComponent<MineRock>().m_hitEffect = Effects("vfx_RockHit", "sfx_rock_hit");
            var crate = new GameObject("crate");
            var crateHit = crate.AddComponent<Destructible>().m_hitEffect = Effects("vfx_RockHit", "sfx_wood_hit");
            LoadScene(rock, crate);
            Console.WriteLine("Rock_1 hit: " + Names(rockHit));
            Console.WriteLine("crate hit: " + Names(crateHit));
        }

        public static void WakePlugin()
        {
            var loader = new GameObject("BepInEx_Manager");
            loader.AddComponent<Plugin>();
            // AddComponent runs no Awake here, so Awake is sent by name.
            loader.SendMessage("Awake");
        }

        public static void LoadScene(params GameObject[] prefabs)
        {
            var scene = new GameObject("_NetScene");
            scene.AddComponent<ZNetScene>().m_prefabs.AddRange(prefabs);
            scene.SendMessage("Awake");
        }

        public static EffectList Effects(params string[] names)
        {
            var entries = names.Select(n => new EffectList.EffectData { m_prefab = n == null ? null : new GameObject(n) });
            return new EffectList { m_effectPrefabs = entries.ToArray() };
        }

        public static string Names(EffectList effects)
        {
            // A null prefab gives a null name, which string.Join writes as empty, so [null, "b"]
            // prints ", b".
            return string.Join(", ", effects.m_effectPrefabs.Select(e => e.m_prefab?.name));
        }
    }
}
