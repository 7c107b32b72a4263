/*
 * Serializable record of one placed world object: instance ID, quantity, key, name, type, and
 * position and Euler rotation stored as plain floats.
 */
using System;

namespace SiegeSong
{
    [Serializable]
    public class WorldObjectPlacement
    {
        public int InstanceID;
        public int Quantity;
        public string Key;
        public string FriendlyName;
        public WorldObjectType Type;
        public float PositionX;
        public float PositionY;
        public float PositionZ;
        public float RotationX;
        public float RotationY;
        public float RotationZ;
    }
}
