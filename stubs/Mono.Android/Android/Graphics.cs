// Stand-in for the Android.Graphics types of Mono.Android: bitmaps hand on to SkiaSharp; canvases, paints and paths draw nothing.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public static Color Black => new Color(0, 0, 0, 255);

        public static Color Transparent => new Color(0, 0, 0, 0);

        public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => (A << 24) | (R << 16) | (G << 8) | B;

        public static bool operator ==(Color left, Color right) => left.Equals(right);

        public static bool operator !=(Color left, Color right) => !left.Equals(right);
    }

    public enum Format
    {
        Unknown = 0,
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface(string familyName, TypefaceStyle style)
        {
            FamilyName = familyName;
            Style = style;
        }

        public string FamilyName { get; }

        public TypefaceStyle Style { get; }

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);
    }

    public class Canvas : Java.Lang.Object
    {
        /// <summary>
        /// Width and Height are always 0 and DrawPath paints nothing, unlike Android, where a
        /// canvas reports its target's size and draws on it.
        /// </summary>
        public int Width => 0;

        public int Height => 0;

        public void DrawPath(Path path, Paint paint)
        {
        }
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }

        public float StrokeWidth { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// The style is ignored, so a paint never records Stroke.
        /// </summary>
        public void SetStyle(Style style)
        {
        }

        public sealed class Style : Java.Lang.Object
        {
            public static Style Stroke { get; } = new Style();
        }
    }

    public class Path : Java.Lang.Object
    {
        /// <summary>
        /// The rectangle is dropped, so a path stays empty.
        /// </summary>
        public void AddRect(RectF rect, Direction dir)
        {
        }

        public sealed class Direction : Java.Lang.Object
        {
            public static Direction Cw { get; } = new Direction();
        }
    }

    public class RectF : Java.Lang.Object
    {
        /// <summary>
        /// The coordinates are dropped, while Android keeps them as Left, Top, Right and Bottom.
        /// </summary>
        public RectF(float left, float top, float right, float bottom)
        {
        }
    }

    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix matrix = SKMatrix.Identity;

        public bool PreRotate(float degrees)
        {
            matrix = matrix.PreConcat(SKMatrix.CreateRotationDegrees(degrees));
            return true;
        }

        public bool PreScale(float sx, float sy)
        {
            matrix = matrix.PreConcat(SKMatrix.CreateScale(sx, sy));
            return true;
        }

        public bool PostRotate(float degrees)
        {
            matrix = matrix.PostConcat(SKMatrix.CreateRotationDegrees(degrees));
            return true;
        }
    }

    /// <summary>ARGB_8888 pixels, held as RGBA bytes in memory as Android holds them.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal SKBitmap bitmap;

        internal Bitmap(SKBitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public int Width => bitmap.Width;

        public int Height => bitmap.Height;

        public int ByteCount => bitmap.Width * bitmap.Height * 4;

        /// <summary>
        /// Does nothing; on Android a recycled bitmap frees its pixels and can no longer be drawn,
        /// but here the pixels stay until Dispose.
        /// </summary>
        public void Recycle()
        {
        }

        protected override void Dispose(bool disposing)
        {
            bitmap?.Dispose();
            bitmap = null;
        }

        public bool Compress(CompressFormat format, int quality, Stream stream) => bitmap.Encode(stream, format.format, quality);

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.Run(() => Compress(format, quality, stream));

        public Task CopyPixelsToBufferAsync(Java.Nio.Buffer dst) => Task.Run(() => ((Java.Nio.ByteBuffer)dst).Put(bitmap.Bytes));

        /// <summary>The source area is drawn through the matrix into a bitmap just big enough for the result.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            // The filter flag is ignored here, while Android uses it to choose smooth sampling
            // when the matrix scales or rotates.
            var bounds = m.matrix.MapRect(SKRect.Create(width, height));
            var result = new SKBitmap(new SKImageInfo((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height), SKColorType.Rgba8888, SKAlphaType.Premul));
            using (var canvas = new SKCanvas(result))
            {
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(m.matrix);
                canvas.DrawBitmap(source.bitmap, SKRect.Create(x, y, width, height), SKRect.Create(width, height));
            }

            return new Bitmap(result);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new Bitmap(src.bitmap.Resize(new SKImageInfo(dstWidth, dstHeight, SKColorType.Rgba8888, SKAlphaType.Premul), filter ? SKSamplingOptions.Default : new SKSamplingOptions(SKFilterMode.Nearest)));

        public sealed class CompressFormat : Java.Lang.Object
        {
            internal readonly SKEncodedImageFormat format;

            CompressFormat(SKEncodedImageFormat format)
            {
                this.format = format;
            }

            public static CompressFormat Jpeg { get; } = new CompressFormat(SKEncodedImageFormat.Jpeg);
        }
    }

    /// <summary>Data that is not an image decodes to null, as on Android.</summary>
    public static class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            using var stream = new MemoryStream(data, offset, length);
            return Decode(stream, opts);
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) => Task.Run(() => DecodeByteArray(data, offset, length, null));

        public static Task<Bitmap> DecodeStreamAsync(Stream stream) => Task.Run(() => Decode(stream, null));

        static Bitmap Decode(Stream stream, Options opts)
        {
            using var codec = SKCodec.Create(stream);
            // Data that is not an image leaves opts untouched here; Android sets OutWidth and
            // OutHeight to -1 in that case.
            if (codec == null)
            {
                return null;
            }

            if (opts != null)
            {
                // These stay the full image size even when InSampleSize shrinks the result, while
                // Android reports the decoded bitmap's size after sampling.
                opts.OutWidth = codec.Info.Width;
                opts.OutHeight = codec.Info.Height;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }

            var info = codec.Info.WithColorType(SKColorType.Rgba8888).WithAlphaType(SKAlphaType.Premul);
            var bitmap = new SKBitmap(info);
            codec.GetPixels(info, bitmap.GetPixels());
            int sampleSize = opts?.InSampleSize ?? 1;
            if (sampleSize > 1)
            {
                var sampled = bitmap.Resize(info.WithSize(info.Width / sampleSize, info.Height / sampleSize), SKSamplingOptions.Default);
                bitmap.Dispose();
                bitmap = sampled;
            }

            return new Bitmap(bitmap);
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public enum ShapeType
    {
        Rectangle = 0,
    }

    public class GradientDrawable : Drawable
    {
        public ShapeType Shape { get; private set; }

        public Color Color { get; private set; }

        public float CornerRadius { get; private set; }

        public float[] CornerRadii { get; private set; }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetColor(Color argb) => Color = argb;

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetCornerRadii(float[] radii) => CornerRadii = radii;

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }
}
