/*
 * An interactable object in the world: Activate either collects it, opens its container or fires
 * OnInteract.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SiegeSong
{
    public class WorldObject : MonoBehaviour
    {
        public string InstanceID;
        public string Name = "Selectable";
        public string Interaction = "Interact with";

        public bool Danger = false;

        public WorldObjectType Type;

        public string Key;
        public int ItemID;
        public int ItemAmount;

        public Sprite Icon;

        public UnityEvent OnInteract;

        public Container Container;

        void Start()
        {

        }

        void Update()
        {

        }

        public void Activate(InventoryManager inventoryManager)
        {
            // A null inventory manager means a plain interaction, so only OnInteract fires.
            if(inventoryManager != null)
            {
                if(Container == null)
                {
                    // Without a container the object is a pickup: its instance record is dropped
                    // by InstanceID from both lists, the item is added, and the object is
                    // destroyed.
                    inventoryManager.InstanceManager.WorldObjectInstances.Remove(inventoryManager.InstanceManager.GetWorldObjectInstanceByID(InstanceID));
                    inventoryManager.InstanceManager.WorldObjectInstanceIDs.Remove(InstanceID);
                    inventoryManager.AddItem(ItemID, ItemAmount);
                    Destroy(this.gameObject);
                }
                else
                {
                    // A container is opened for transfer instead, and the object stays.
                    inventoryManager.OpenTransferMenu(Container);
                }
            }
            else
            {
                if(OnInteract != null) 
                    OnInteract.Invoke();
            }
        }
    }
}
