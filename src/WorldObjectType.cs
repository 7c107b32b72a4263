namespace SiegeSong
{
    /// <summary>
    /// The kind of a world object.
    /// </summary>
    public enum WorldObjectType
    {
    }
}
