/*
 * Checks an actor's statistics in a built scene, where stamina and magic start at 100. It covers
 * damage by protection level and when a hit may kill, the stagger chain, and spending stamina and
 * magic outright or as temporary increments. It also checks per-frame regeneration shown on the
 * HUD and the resetting of skills and attributes.
 */
using Xunit;
using static SiegeSong.Tests.Play;

namespace SiegeSong.Tests
{
    public class StatisticsTests
    {
        [Fact]
        public void HitsDealDamageByProtectionAndAKillingHitDropsTheLoot()
        {
            var scene = Scene();
            var actor = scene.Actor;
            var stats = actor.Stats;
            var onHit = scene.Equipment.RightEquipment[0].OnHit;

            // Health falls by 20, 10 and 5 under the unprotected, partial and full hits, and OnHit
            // fires only for the first of them.
            actor.ReceiveHit(2, 50, 0, ProtectionLevel.Unprotected, default, default, onHit, null);
            Assert.Equal(80f, stats.Health);
            Assert.Equal(new[] { "Sword OnHit" }, scene.Fired);
            actor.ReceiveHit(10, 50, 0, ProtectionLevel.Partial, default, default, onHit, null);
            Assert.Equal(70f, stats.Health);
            actor.ReceiveHit(10, 50, 0, ProtectionLevel.Full, default, default, onHit, null);
            Assert.Equal(65f, stats.Health);
            // A hit far beyond the health left stops at 1 while the actor is not off balance, and
            // a further hit still leaves 1 and the actor alive.
            actor.ReceiveHit(500, 0, 0, ProtectionLevel.Full, default, default, onHit, null);
            Assert.Equal(1f, stats.Health);
            actor.ReceiveHit(4, 0, 0, ProtectionLevel.Full, default, default, onHit, null);
            Assert.Equal(1f, stats.Health);
            Assert.True(stats.Alive);
            Assert.Single(scene.Fired);

            stats.Health = 100;
            // Off balance, a hit takes health from 100 to 80 and drops no loot. The next hit, from
            // 80, kills and enables the loot named Human Being.
            stats.OffBalance = true;
            actor.ReceiveHit(1, 10, 0, ProtectionLevel.Unprotected, default, default, null, null);
            Assert.Equal(80f, stats.Health);
            Assert.True(stats.Alive);
            Assert.False(scene.Loot.enabled);

            actor.ReceiveHit(10, 50, 0, ProtectionLevel.Unprotected, default, default, null, null);
            Assert.False(stats.Alive);
            Assert.True(scene.Loot.enabled);
            Assert.Equal("Human Being", scene.Loot.Name);
        }

        [Fact]
        public void StaggerEscalatesToOffBalanceAndFallenOnlyWhenItCanUnbalance()
        {
            var scene = Scene();
            var stats = scene.Actor.Stats;
            // Each stagger climbs one step: Staggered, then OffBalance, then Fallen.
            scene.Actor.ReceiveStagger();
            Assert.True(stats.Staggered);
            Assert.False(stats.OffBalance);
            scene.Actor.ReceiveStagger();
            Assert.True(stats.OffBalance);
            Assert.False(stats.Fallen);
            scene.Actor.ReceiveStagger();
            Assert.True(stats.Fallen);

            // With the flags cleared and stamina at 0 after a partial hit, ReceiveStagger(false)
            // still stops at Staggered.
            stats.Staggered = stats.OffBalance = stats.Fallen = false;
            stats.Stamina = 0;
            scene.Actor.ReceiveHit(1, 0, 0, ProtectionLevel.Partial, default, default, null, null);
            scene.Actor.ReceiveStagger(false);
            Assert.True(stats.Staggered);
            Assert.False(stats.OffBalance);
        }

        [Fact]
        public void ExpendsStaminaAndMagicOnlyBelowWhatIsLeftOrInIncrements()
        {
            var scene = Scene();
            var actor = scene.Actor;
            var stats = actor.Stats;

            // Spending succeeds only below what is left: 30 leaves 70, then 70 is refused because
            // it is not below 70.
            actor.ExpendStamina(30);
            actor.ExpendStamina(70);
            Assert.Equal(70f, stats.Stamina);
            // Incremental spends go to the increment list without lowering Stamina; only 3 is kept
            // here, and 5 and -5 are refused.
            actor.ExpendStamina(5, true);
            actor.ExpendStamina(3, true);
            actor.ExpendStamina(-5, true);
            Assert.Equal(new[] { 3 }, stats.StaminaTemporarilyRemovedIncrements);
            Assert.Equal(70f, stats.Stamina);
            actor.ClearStaminaIncrements();
            Assert.Empty(stats.StaminaTemporarilyRemovedIncrements);

            actor.ExpendMagic(30);
            actor.ExpendMagic(70);
            Assert.Equal(70f, stats.Magic);
            // Magic behaves the same way: of 4, 6 and -4 only 6 is kept, and Magic stays at 70.
            actor.ExpendMagic(4, true);
            actor.ExpendMagic(6, true);
            actor.ExpendMagic(-4, true);
            Assert.Equal(new[] { 6 }, stats.MagicTemporarilyRemovedIncrements);
            Assert.Equal(70f, stats.Magic);
            actor.ClearMagicIncrements();
            Assert.Empty(stats.MagicTemporarilyRemovedIncrements);

            stats.HealthTemporarilyRemovedIncrements.Add(2);
            actor.ClearHealthIncrements();
            Assert.Empty(stats.HealthTemporarilyRemovedIncrements);
        }

        [Fact]
        public void RegeneratesEachFrameAndTheHudShowsTheBarsForTwoSeconds()
        {
            var scene = Scene();
            var stats = scene.Actor.Stats;
            var statBars = scene.HUD.UIGroups[(int)HUDGroup.StatBarArea];
            // Each stat regenerates 0.2 per frame, from 50 to 52 in ten frames, and the HUD bars
            // copy the values.
            stats.Health = stats.Stamina = stats.Magic = 50;
            Frames(10);
            Assert.Equal(52f, stats.Health, 3);
            Assert.Equal(52f, stats.Stamina, 3);
            Assert.Equal(52f, stats.Magic, 3);
            Assert.Equal(stats.Health, scene.HUD.HealthBar.value);
            Assert.Equal(stats.Stamina, scene.HUD.StaminaBar.value);
            Assert.Equal(stats.Magic, scene.HUD.MagicBar.value);

            // With healing off nothing changes, so after 65 frames, more than the 60 frames of two
            // seconds, the stat bars are hidden.
            stats.CanHealH = stats.CanHealS = stats.CanHealM = false;
            Frames(65);
            Assert.False(statBars.activeSelf);
            // Spending shows the bars again for two seconds: they are still shown after 55 frames
            // and hidden after 65.
            scene.Actor.ExpendStamina(1);
            Frames(55);
            Assert.True(statBars.activeSelf);
            Frames(10);
            Assert.False(statBars.activeSelf);
        }

        [Fact]
        public void InitializeStatsSetsTheDefaultSkillsAndAttributesAgain()
        {
            var scene = Scene();
            var stats = scene.Actor.Stats;
            // There are four skill categories keyed 0 to 3, each with nine skills at 5, and nine
            // attributes at 10.
            Assert.Equal(new[] { 0, 1, 2, 3 }, stats.SkillValueCategories.Keys);
            foreach (var skills in stats.SkillValueCategories.Values)
                Assert.Equal(new[] { 5, 5, 5, 5, 5, 5, 5, 5, 5 }, skills.Values);
            Assert.Equal(new[] { 10, 10, 10, 10, 10, 10, 10, 10, 10 }, stats.Attributes.Values);
            Assert.NotNull(stats.QuestStates);

            // InitializeStats writes the defaults over the edited values again.
            stats.SkillValueCategories[2][4] = 40;
            stats.Attributes[8] = 12;
            scene.Actor.InitializeStats();
            Assert.Equal(5, stats.SkillValueCategories[2][4]);
            Assert.Equal(10, stats.Attributes[8]);
        }
    }
}
