/*
 * Checks, through the example's helpers, what loading a scene leaves in the effect lists of
 * prefabs: which components and names get stripped, and that odd input is handled.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static NoMineDust.Example.Program;

namespace NoMineDust.Tests
{
    public class PluginTests
    {
        // Once, so the patch is applied a single time.
        static PluginTests()
        {
            WakePlugin();
        }

        [Fact]
        public void LoadStripsBlockedEffectsFromMineRock()
        {
            var rock = new GameObject("Rock_1");
            var mineRock = rock.AddComponent<MineRock>();
            mineRock.m_hitEffect = Effects("vfx_RockHit", "sfx_rock_hit");
            mineRock.m_destroyedEffect = Effects("vfx_RockDestroyed", "sfx_rock_destroyed");

            LoadScene(rock);

            Assert.Equal("sfx_rock_hit", Names(mineRock.m_hitEffect));
            Assert.Equal("sfx_rock_destroyed", Names(mineRock.m_destroyedEffect));
        }

        [Fact]
        public void LoadStripsOnlyTargetComponentsAndBlockedNames()
        {
            var ore = new GameObject("silver_vein");
            var mineRock5 = ore.AddComponent<MineRock5>();
            // The upper-case name is expected to match, while the null prefab stays and prints as
            // empty, giving ", sfx_rock_destroyed".
            mineRock5.m_destroyedEffect = Effects("VFX_ROCKDESTROYED", null, "sfx_rock_destroyed");
            var prefabs = new[] { "mudpile_old", "Rock_3", "MineRock_Tin", "crate" }.Select(n => new GameObject(n)).ToArray();
            var hits = prefabs.Select(p => p.AddComponent<Destructible>().m_hitEffect = Effects("vfx_MudHit", "sfx_hit")).ToArray();
            var emptyHits = mineRock5.m_hitEffect.m_effectPrefabs;

            // A null entry and ore listed twice check that loading copes with both.
            LoadScene(prefabs.Concat(new[] { ore, null, ore }).ToArray());

            Assert.Equal(", sfx_rock_destroyed", Names(mineRock5.m_destroyedEffect));
            // Only the prefab named crate is expected to keep vfx_MudHit.
            Assert.Equal(new[] { "sfx_hit", "sfx_hit", "sfx_hit", "vfx_MudHit, sfx_hit" }, hits.Select(Names));
            // The default empty hit list must keep its own array rather than be replaced by a new
            // one.
            Assert.Same(emptyHits, mineRock5.m_hitEffect.m_effectPrefabs);
        }
    }
}
