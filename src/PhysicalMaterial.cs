namespace SiegeSong
{
    /// <summary>
    /// The material a weapon is made of.
    /// </summary>
    public enum PhysicalMaterial
    {
    }
}
