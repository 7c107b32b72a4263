namespace SiegeSong
{
    /// <summary>
    /// The hand or ability slot that equipment and techniques belong to.
    /// </summary>
    public enum EquipableArea
    {
        Left,
        Ability,
        Right,
    }
}
