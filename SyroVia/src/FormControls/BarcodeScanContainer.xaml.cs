using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.FormControls
{
    /// <summary>
    /// A container used to have a control that indicates to the user that they may scan a barcode instead of
    /// filling out the form manually.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BarcodeScanContainer : ControlContainerBase, IFormControl, IBarcodeScanControl, ISizeOverridingControl
    {
        /// <summary>
        /// Occurs when the user requests a barcode scan.
        /// </summary>
        public event EventHandler<EventArgs> RequestScanBarcode;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeScanContainer"/> class.
        /// </summary>
        /// <param name="contentControl">The primary control this container holds.</param>
        /// <exception cref="ArgumentException">
        /// If <paramref name="contentControl"/> is not of <see cref="T:Xamarin.Forms.View"/>.
        /// </exception>
        public BarcodeScanContainer(IFormControl contentControl) : base(contentControl)
        {
            // The XAML must be loaded first, because PrimaryControlContainer exists only after
            // InitializeComponent.
            this.InitializeComponent();

            // The base constructor has already received contentControl before this type check
            // runs, so a non-View throws only after base setup.
            var primaryView = contentControl as View;
            if (primaryView == null)
            {
                throw new ArgumentException("contentControl must be of type " + typeof(View));
            }

            // The wrapped view goes in column 0; column 1 holds the scan icon.
            PrimaryControlContainer.Content = primaryView;
        }

        /// <summary>
        /// Gets <c>heightRequest</c>.
        /// </summary>
        /// <returns>
        /// <paramref name="heightRequest"/>.
        /// </returns>
        public double GetActualHeight(double heightRequest)
        {
            return heightRequest;
        }

        /// <summary>
        /// Gets <c><paramref name="widthRequest"/> + 40d</c>.
        /// </summary>
        /// <param name="widthRequest">The width request.</param>
        /// <returns><paramref name="widthRequest"/> plus 40.</returns>
        public double GetActualWidth(double widthRequest)
        {
            // The extra 40 covers the 24-wide icon plus its 5 margins on each side, with some
            // slack. A field requesting 200 reports 240.
            return widthRequest + 40d;
        }

        private void TappedOpenMoreOptions(object sender, EventArgs e)
        {
            // With no subscribers a tap does nothing; the container never starts a scan itself and
            // only raises the request.
            RequestScanBarcode?.Invoke(this, EventArgs.Empty);
        }
    }
}
