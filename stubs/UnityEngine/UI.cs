// A plain stand-in for the Unity engine, which can't run here.
namespace UnityEngine.UI
{
    /// <summary>A picture on the HUD.</summary>
    public class Image : Behaviour
    {
    }

    /// <summary>A label on the HUD.</summary>
    public class Text : Behaviour
    {
    }

    /// <summary>A bar on the HUD.</summary>
    public class Slider : Behaviour
    {
        public float value;
    }
}
