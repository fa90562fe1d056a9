/*
 * Holds the header, detail text, image source and colour for one introduction entry. The
 * constructor sets the header and detail, and the image and colour are assigned afterwards through
 * their setters.
 */
namespace SyroVia.ViewModels
{
  using Xamarin.Forms;
  using SyroVia.Common;

  public class IntroductionItem : NotifyObject
  {
    private string detail;
    private string header;
    private string imageSource;
    private Color color;

    public IntroductionItem(string header, string detail)
    {
      Header = header;
      Detail = detail;
    }

    public string Detail
    {
      get => detail;
      set => this.SetProperty(ref detail, value);
    }

    public string Header
    {
      get => header;
      set => this.SetProperty(ref header, value);
    }

    public string ImageSource
    {
      get => imageSource;
      set => this.SetProperty(ref imageSource, value);
    }

    /// <summary>
    /// Unlike the other properties, Color skips SetProperty and writes the field directly.
    /// </summary>
    public Color Color { get => color; set => color = value; }
  }
}
