namespace SiegeSong
{
    /// <summary>
    /// How much of a hit the target's protection stops.
    /// </summary>
    public enum ProtectionLevel
    {
        Unprotected,
        Partial,
        Full,
    }
}
