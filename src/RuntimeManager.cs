using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Scene component for the game's runtime.
    /// </summary>
    public class RuntimeManager : MonoBehaviour
    {
    }
}
