using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Scene component for managing camera mounts.
    /// </summary>
    public class CameraMountManager : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
