using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Marks a world object that holds items to transfer.
    /// </summary>
    public class Container : MonoBehaviour
    {
    }
}
