using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Scene component for an actor's factions.
    /// </summary>
    public class FactionManager : MonoBehaviour
    {
    }
}
