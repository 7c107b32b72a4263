using System.Collections.Generic;
using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Registers the world object instances of the scene under their instance IDs.
    /// </summary>
    public class InstanceManager : MonoBehaviour
    {
        public List<WorldObject> WorldObjectInstances;
        public List<string> WorldObjectInstanceIDs;

        /// <summary>
        /// Null when no instance has the ID.
        /// </summary>
        public WorldObject GetWorldObjectInstanceByID(string id)
        {
            return WorldObjectInstances.Find(o => o.InstanceID == id);
        }
    }
}
