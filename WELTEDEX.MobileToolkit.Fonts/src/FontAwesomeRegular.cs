namespace WELTEDEX.MobileToolkit.Fonts
{
    /// <summary>
    /// The FontAwesomeFree.Regular font.
    /// </summary>
    public static class FontAwesomeRegular
    {
        public static GeneratedFont Font { get; } = new FontAwesomeRegularImplementation();
    }
}
