// Stand-in for Syncfusion's PDF library: the Syncfusion.Drawing point, size, rectangle and colour values it takes.
namespace Syncfusion.Drawing
{
    public struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    public struct SizeF
    {
        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }
        public float Height { get; set; }
    }

    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public RectangleF(PointF location, SizeF size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Bottom => Y + Height;
    }

    public struct Color
    {
        /// <summary>
        /// Only Black is public here; Syncfusion's Color also offers FromArgb and many more named
        /// colours.
        /// </summary>
        private Color(byte r, byte g, byte b)
        {
            A = 255;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color Black => new Color(0, 0, 0);
        internal static Color Gray => new Color(128, 128, 128);
        internal static Color DarkBlue => new Color(0, 0, 139);
        internal static Color LightGray => new Color(211, 211, 211);
    }
}
