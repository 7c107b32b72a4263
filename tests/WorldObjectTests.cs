/*
 * Activates the scene's item, chest and lever against the player's inventory.
 */
using Xunit;
using static SiegeSong.Tests.Play;

namespace SiegeSong.Tests
{
    public class WorldObjectTests
    {
        [Fact]
        public void PicksUpOpensOrInteracts()
        {
            var scene = Scene();
            var stats = scene.Actor.Stats;
            var item = scene.Item;
            scene.Inventory.AddItem(5, 2);
            scene.Inventory.AddItem(7, 1);

            // The item adds to the existing ID 7 entry, taking it from 1 to 4, and leaves the
            // world object lists empty. Its GameObject is gone only after the next frame.
            item.Activate(scene.Inventory);
            Assert.Equal(new[] { 5, 7 }, stats.InventoryItemIDs);
            Assert.Equal(new[] { 2, 4 }, stats.InventoryItemQuantities);
            Assert.Empty(scene.Instances.WorldObjectInstances);
            Assert.Empty(scene.Instances.WorldObjectInstanceIDs);
            Assert.False(item.gameObject == null);
            Frames(1);
            Assert.True(item.gameObject == null);

            scene.Chest.Activate(scene.Inventory);
            Assert.True(scene.TransferMenu.activeSelf);
            Assert.Same(scene.Chest.Container, scene.Inventory.TransferContainer);

            // A lever needs no inventory and fires its OnInteract.
            scene.Lever.Activate(null);
            Assert.Equal(new[] { "Lever OnInteract" }, scene.Fired);
        }
    }
}
