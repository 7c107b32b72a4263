using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Holds a flag for interior scenes and an output string for unloading world objects.
    /// </summary>
    public class WorldObjectUnloader : MonoBehaviour
    {
        public bool IsInterior;
        public string Output;

        public void UnloadAll()
        {
        }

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
