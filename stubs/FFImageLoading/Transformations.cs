// Stand-in for FFImageLoading.Work.ITransformation and FFImageLoading.Transformations.TintTransformation: the tint settings an image is given.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// Only holds the tint values; unlike the library's transformation, it never changes an image.
    /// </summary>
    public class TintTransformation : FFImageLoading.Work.ITransformation
    {
        public TintTransformation(int r, int g, int b, int a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public int R { get; set; }

        public int G { get; set; }

        public int B { get; set; }

        public int A { get; set; }

        public bool EnableSolidColor { get; set; }
    }
}
