/*
 * Hosts a scanner in a dialog page and wires it to a new view model. The scanner analyses frames
 * only while the view model reports no processing, and scans only while the page is shown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;
using SyroVia.Common;

namespace SyroVia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]



    public partial class BarcodeScanView : DialogViewBase
	{
		public BarcodeScanView()
		{
			InitializeComponent();
			var BarcodeScanViewModel = new BarcodeScanViewModel();
			BarcodeScanViewModel.IsProcessingChanged += IsProcessingChanged;
			ViewModel = BarcodeScanViewModel;
		}

		void IsProcessingChanged(object s, EventArgs<bool> a)
		{
			// Analysis stops while processing is true and resumes when it turns false.
			scannerView.IsAnalyzing = !a.Value;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			scannerView.IsScanning = true;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			scannerView.IsScanning  = false;
		}

	}
}
