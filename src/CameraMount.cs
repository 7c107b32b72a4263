using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Marks a camera mount point.
    /// </summary>
    public class CameraMount : MonoBehaviour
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
