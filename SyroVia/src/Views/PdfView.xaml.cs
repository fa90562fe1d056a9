using SyroVia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views {
	/// <summary>
	/// This view is used to display pdf files
	/// Its data binding context is <see cref="PdfViewModel"/>
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PdfView : DialogViewBase {
		/// <summary>
		///  Constructor
		/// </summary>
		public PdfView() {
			// Must run first; it creates pdfViewer.
			InitializeComponent();

			ViewModel = new PdfViewModel();
			// Hide the viewer's built-in toolbar so the header bar is the only control strip.
			pdfViewer.IsToolbarVisible = false;
		}
	}
}
