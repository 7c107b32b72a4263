// A plain stand-in for the Unity engine, which can't run here.
namespace UnityEngine
{
    /// <summary>Position and rotation; a child keeps its offset from its parent when the parent moves.</summary>
    public class Transform : Component
    {
        Transform parent;
        Vector3 offset;

        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public Vector3 position
        {
            get => parent == null ? offset : parent.position + offset;
            set => offset = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public void SetParent(Transform parent)
        {
            var worldPosition = position;
            this.parent = parent;
            position = worldPosition;
        }

        public void Translate(Vector3 translation) => position += translation;
    }
}
