using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// A weapon's striking area, made active when a technique's effect lands.
    /// </summary>
    public class HitBox : MonoBehaviour
    {
        public bool Active;
    }
}
