using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Scene component for an actor's awareness of threats.
    /// </summary>
    public class ThreatAwareness : MonoBehaviour
    {
    }
}
