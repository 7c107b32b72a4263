namespace SiegeSong
{
    /// <summary>
    /// The piece of apparel a hit lands on.
    /// </summary>
    public enum AparrelSlot
    {
    }
}
