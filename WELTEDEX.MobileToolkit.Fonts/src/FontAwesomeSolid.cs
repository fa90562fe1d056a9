namespace WELTEDEX.MobileToolkit.Fonts
{
    /// <summary>
    /// The FontAwesomeFree.Solid font.
    /// </summary>
    public static class FontAwesomeSolid
    {
        public static GeneratedFont Font { get; } = new FontAwesomeSolidImplementation();
    }
}
