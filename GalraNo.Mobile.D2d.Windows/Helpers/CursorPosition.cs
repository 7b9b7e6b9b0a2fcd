namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    /// <summary>
    /// Positions the cursor can be moved to
    /// </summary>
    public enum CursorPosition
    {
        /// <summary>
        /// Values passed to AdjustCursorPosition before reading the text.
        /// </summary>
        Beginning = 0,
        End = 1,
        OneIndexToLeft = 2,
        OneIndexToRight = 3,
    }
}
