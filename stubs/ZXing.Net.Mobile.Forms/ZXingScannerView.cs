// Stand-in for ZXing.Net.Mobile.Forms.ZXingScannerView: there is no camera; a frame handed to AnalyzeFrame is decoded by ZXing.Net and a hit raises OnScanResult and ScanResultCommand.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public static readonly BindableProperty ScanResultCommandProperty =
            BindableProperty.Create(nameof(ScanResultCommand), typeof(ICommand), typeof(ZXingScannerView));

        public ICommand ScanResultCommand
        {
            get => (ICommand)GetValue(ScanResultCommandProperty);
            set => SetValue(ScanResultCommandProperty, value);
        }

        public bool IsScanning { get; set; }

        public bool IsAnalyzing { get; set; } = true;

        public event Action<Result> OnScanResult;

        /// <summary>
        /// What a camera frame does: while scanning and analysing, decodes <paramref name="frame"/>
        /// and reports a barcode found in it. Returns the result, or null when none was found.
        /// </summary>
        public Result AnalyzeFrame(LuminanceSource frame)
        {
            if (!IsScanning || !IsAnalyzing)
                return null;
            var result = new BarcodeReaderGeneric().Decode(frame);
            if (result == null)
                return null;
            OnScanResult?.Invoke(result);
            if (ScanResultCommand?.CanExecute(result) == true)
                ScanResultCommand.Execute(result);
            return result;
        }
    }
}
