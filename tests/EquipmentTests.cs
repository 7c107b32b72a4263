/*
 * Drives the scene's equipment through the motor and directly. It cycles the right-hand weapons
 * and their animator stance, chooses and uses techniques with their stamina and magic costs, and
 * waits for the delayed OnUse that arms a hit box. It also toggles a weapon off and on.
 */
using Xunit;
using static SiegeSong.Tests.Play;

namespace SiegeSong.Tests
{
    public class EquipmentTests
    {
        [Fact]
        public void DrawsTheNextEquipmentSelectsTheNextTechniqueAndUsesItAfterTheDelay()
        {
            var scene = Scene();
            var motor = scene.Motor;
            var stats = scene.Actor.Stats;
            var sword = scene.Equipment.RightEquipment[0];
            var axe = scene.Equipment.RightEquipment[1];

            // There are two right-hand weapons, so the second NextRightEquip wraps back to the
            // sword: stance 2 is the axe and 1 the sword.
            motor.NextRightEquip();
            Assert.False(sword.gameObject.activeSelf);
            Assert.True(axe.gameObject.activeSelf);
            Assert.Equal(2, scene.Animator.GetInteger("RightStance"));
            motor.NextRightEquip();
            Assert.True(sword.gameObject.activeSelf);
            Assert.False(axe.gameObject.activeSelf);
            Assert.Equal(1, scene.Animator.GetInteger("RightStance"));

            motor.NextRightTechnique();
            // Thrust puts 5 into the temporary stamina increments, and its OnUse fires after 8/30
            // but by 10/30 of a second, arming its own hit box and not Slash's.
            motor.UseRight();
            Assert.True(scene.Animator.GetBool("UseRightEquipment"));
            Assert.Equal(new[] { 5 }, stats.StaminaTemporarilyRemovedIncrements);
            Frames(8);
            Assert.Empty(scene.Fired);
            Frames(2);
            Assert.Equal(new[] { "Thrust OnUse" }, scene.Fired);
            Assert.True(scene.Equipment.Techniques[1].HitBoxes[0].Active);
            Assert.False(scene.Equipment.Techniques[0].HitBoxes[0].Active);

            motor.NextRightTechnique();
            motor.UseRight();
            // Stamina starts at 100, so this use leaves 90, and the ability takes magic from 100
            // to 80.
            Assert.Equal(90f, stats.Stamina, 1);

            motor.UseAbility();
            Assert.Equal(80f, stats.Magic, 1);
            motor.UseLeft();
            Assert.True(scene.Animator.GetBool("UseLeftEquipment"));
        }

        [Fact]
        public void ToggledWeaponSetsItsStanceAndResetsTheTechnique()
        {
            var scene = Scene();
            var sword = scene.Equipment.RightEquipment[0];
            scene.Motor.NextRightTechnique();

            // Toggling the sword off and on also sets the choice back to Slash, so the UseRight
            // below takes 10 stamina at once and reserves no increment.
            sword.ToggleEnabled(false);
            Assert.False(sword.gameObject.activeSelf);
            Assert.Equal(-1, scene.Animator.GetInteger("RightStance"));
            sword.ToggleEnabled(true);
            Assert.True(sword.gameObject.activeSelf);
            Assert.Equal(1, scene.Animator.GetInteger("RightStance"));
            Assert.Equal(new[] { "Sword OnDisable", "Sword OnEnable" }, scene.Fired);

            scene.Motor.UseRight();
            Assert.Empty(scene.Actor.Stats.StaminaTemporarilyRemovedIncrements);
            Assert.Equal(90f, scene.Actor.Stats.Stamina, 1);
        }

        [Fact]
        public void TechniqueIsUsedWithEnoughOfEachResourceOrNoCost()
        {
            var scene = Scene();
            var stats = scene.Actor.Stats;
            var slash = scene.Equipment.Techniques[0];

            // Slash costs 10 stamina and needs more than that: 10 fails, while 11 succeeds and
            // leaves 1. With MagicCost 5, 6 magic is enough and leaves 1.
            stats.Stamina = 10;
            stats.Magic = 0;
            slash.Use();
            Assert.False(scene.Animator.GetBool("UseRightEquipment"));

            slash.MagicCost = 5;
            stats.Magic = 6;
            slash.Use();
            Assert.False(scene.Animator.GetBool("UseRightEquipment"));
            stats.Stamina = 11;
            slash.Use();
            Assert.True(scene.Animator.GetBool("UseRightEquipment"));
            Assert.Equal(1f, stats.Stamina);
            Assert.Equal(1f, stats.Magic);

            // Techniques[3] has no cost, so it runs on the left hand even with both resources at
            // zero.
            stats.Stamina = stats.Magic = 0;
            scene.Equipment.Techniques[3].Use();
            Assert.True(scene.Animator.GetBool("UseLeftEquipment"));
        }
    }
}
