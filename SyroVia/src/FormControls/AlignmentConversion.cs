/*
 * Splits each of the nine XAlignment positions handled here into a horizontal (column) part and a
 * vertical (row) part, and maps each part onto a Xamarin.Forms alignment value. Two methods return
 * TextAlignment and two return LayoutAlignment. In every method, Left or Top maps to Start, Center
 * maps to Center, and Right or Bottom maps to End. The methods are pure and independent of each
 * other, so a caller picks whichever one matches the property it sets.
 */
using Xamarin.Forms;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Converts alignment values.
    /// </summary>
    internal static class AlignmentConversion
    {
        /// <summary>
        /// Gets the horizontal text alignment.
        /// </summary>
        /// <returns>The horizontal text alignment.</returns>
        /// <param name="a">The <see cref="Dalrinor.Protobuf.XAlignment"/>.</param>
        public static TextAlignment GetHorizontalTextAlignment(Dalrinor.Protobuf.XAlignment a)
        {
            // Only the column part of the value matters here; for example, both BottomRight and
            // TopRight give End. Any value not listed in the cases falls through to Start.
            switch (a)
            {
                case Dalrinor.Protobuf.XAlignment.BottomLeft:
                case Dalrinor.Protobuf.XAlignment.CenterLeft:
                case Dalrinor.Protobuf.XAlignment.TopLeft:
                    return TextAlignment.Start;
                case Dalrinor.Protobuf.XAlignment.BottomCenter:
                case Dalrinor.Protobuf.XAlignment.CenterCenter:
                case Dalrinor.Protobuf.XAlignment.TopCenter:
                    return TextAlignment.Center;
                case Dalrinor.Protobuf.XAlignment.BottomRight:
                case Dalrinor.Protobuf.XAlignment.CenterRight:
                case Dalrinor.Protobuf.XAlignment.TopRight:
                    return TextAlignment.End;
                // Text methods fall back to Start, while the layout conversions below fall back to
                // Center, so the same unmatched input is aligned differently depending on which
                // method is used.
                default:
                    return TextAlignment.Start;
            }
        }

        /// <summary>
        /// Gets the vertical text alignment.
        /// </summary>
        /// <returns>The vertical text alignment.</returns>
        /// <param name="a">The <see cref="Dalrinor.Protobuf.XAlignment"/>.</param>
        public static TextAlignment GetVerticalTextAlignment(Dalrinor.Protobuf.XAlignment a)
        {
            // Mirrors the horizontal method but reads the row instead: TopRight gives Start,
            // CenterLeft gives Center and BottomLeft gives End.
            switch (a)
            {
                case Dalrinor.Protobuf.XAlignment.TopRight:
                case Dalrinor.Protobuf.XAlignment.TopCenter:
                case Dalrinor.Protobuf.XAlignment.TopLeft:
                    return TextAlignment.Start;
                case Dalrinor.Protobuf.XAlignment.CenterRight:
                case Dalrinor.Protobuf.XAlignment.CenterCenter:
                case Dalrinor.Protobuf.XAlignment.CenterLeft:
                    return TextAlignment.Center;
                case Dalrinor.Protobuf.XAlignment.BottomCenter:
                case Dalrinor.Protobuf.XAlignment.BottomLeft:
                case Dalrinor.Protobuf.XAlignment.BottomRight:
                    return TextAlignment.End;
                default:
                    return TextAlignment.Start;
            }
        }

        /// <summary>
        /// Converts the alignment to horizontal layout alignment.
        /// </summary>
        /// <returns>The alignment to horizontal layout alignment.</returns>
        /// <param name="a">The <see cref="Dalrinor.Protobuf.XAlignment"/>.</param>
        public static LayoutAlignment ConvertAlignmentToHorizontalLayoutAlignment(Dalrinor.Protobuf.XAlignment a)
        {
            // Uses the same column mapping as GetHorizontalTextAlignment but yields a
            // LayoutAlignment. That value positions the whole view within its parent, rather than
            // the text within the view.
            switch (a)
            {
                case Dalrinor.Protobuf.XAlignment.BottomRight:
                case Dalrinor.Protobuf.XAlignment.CenterRight:
                case Dalrinor.Protobuf.XAlignment.TopRight:
                    return LayoutAlignment.End;
                case Dalrinor.Protobuf.XAlignment.BottomCenter:
                case Dalrinor.Protobuf.XAlignment.CenterCenter:
                case Dalrinor.Protobuf.XAlignment.TopCenter:
                    return LayoutAlignment.Center;
                case Dalrinor.Protobuf.XAlignment.BottomLeft:
                case Dalrinor.Protobuf.XAlignment.CenterLeft:
                case Dalrinor.Protobuf.XAlignment.TopLeft:
                    return LayoutAlignment.Start;
                // An unmatched value centres the view horizontally.
                default:
                    return LayoutAlignment.Center;
            }
        }

        /// <summary>
        /// Converts the alignment to vertical layout alignment.
        /// </summary>
        /// <returns>The alignment to vertical layout alignment.</returns>
        /// <param name="a">The <see cref="Dalrinor.Protobuf.XAlignment"/>.</param>
        public static LayoutAlignment ConvertAlignmentToVerticalLayoutAlignment(Dalrinor.Protobuf.XAlignment a)
        {
            // Row mapping for vertical layout; for example, CenterRight gives Center and
            // BottomCenter gives End.
            switch (a)
            {
                case Dalrinor.Protobuf.XAlignment.TopRight:
                case Dalrinor.Protobuf.XAlignment.TopCenter:
                case Dalrinor.Protobuf.XAlignment.TopLeft:
                    return LayoutAlignment.Start;
                case Dalrinor.Protobuf.XAlignment.CenterRight:
                case Dalrinor.Protobuf.XAlignment.CenterCenter:
                case Dalrinor.Protobuf.XAlignment.CenterLeft:
                    return LayoutAlignment.Center;
                case Dalrinor.Protobuf.XAlignment.BottomCenter:
                case Dalrinor.Protobuf.XAlignment.BottomLeft:
                case Dalrinor.Protobuf.XAlignment.BottomRight:
                    return LayoutAlignment.End;
                // Unmatched values are also centred vertically, which keeps both layout
                // conversions consistent with each other.
                default:
                    return LayoutAlignment.Center;
            }
        }
    }
}
