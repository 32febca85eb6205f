namespace BraveVel.Controls.Indicators
{
    /// <summary>
    /// The icon shown beside a status line.
    /// </summary>
    public enum StatusIcons
    {
        Invalid,
        Off,
        Gear,
        Check
    }
}
