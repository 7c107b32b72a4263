using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Adds items to an actor's inventory and opens the menu that transfers a container's items.
    /// </summary>
    public class InventoryManager : MonoBehaviour
    {
        public StatisticsManager Actor;
        public InstanceManager InstanceManager;
        public GameObject TransferMenu;
        public Container TransferContainer;

        /// <summary>
        /// A carried item gets the amount added to its quantity; another is appended.
        /// </summary>
        public void AddItem(int itemID, int amount)
        {
            int index = Actor.Stats.InventoryItemIDs.IndexOf(itemID);
            if (index >= 0)
            {
                Actor.Stats.InventoryItemQuantities[index] += amount;
            }
            else
            {
                Actor.Stats.InventoryItemIDs.Add(itemID);
                Actor.Stats.InventoryItemQuantities.Add(amount);
            }
        }

        public void OpenTransferMenu(Container container)
        {
            TransferContainer = container;
            TransferMenu.SetActive(true);
        }
    }
}
