namespace TraderMobileDroid.Helper
{
    /// <summary>
    /// The chart types of the market detail screen, numbered as the rows of its chart type popup.
    /// </summary>
    public enum FragmentType
    {
        TIMELINE = 0,
        K_LINE = 1
    }
}
