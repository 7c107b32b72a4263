// A plain stand-in for the Unity engine, which can't run here.
namespace UnityEngine
{
    /// <summary>The physics body; a move is applied at once.</summary>
    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    /// <summary>A sound source; there is no audio device here, so Play plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
        }
    }

    /// <summary>A sound.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>A picture.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A camera; nothing is rendered here.</summary>
    public class Camera : Behaviour
    {
    }
}
