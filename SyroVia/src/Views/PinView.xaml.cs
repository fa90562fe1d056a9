using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using SyroVia.ViewModels;
using h = SyroVia.obfusc;

namespace SyroVia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PinView : ViewBase
	{
		private bool isShaking;

#if DUPLICATE_OF_XAMLG
		// Declared by the code generated from PinView.xaml.
		[System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private Frame pinFrame;
#endif
		public PinView()
		{
			this.InitializeComponent();
			PinViewModel viewModel = new PinViewModel();
			base.ViewModel = viewModel;
			viewModel.OnFailure += new EventHandler<EventArgs>(this.OnPinFailure);
		}
		public override DeviceOrientations SupportedOrientations
		{
			get
			{
				if (Device.Idiom != TargetIdiom.Phone)
				{
					return DeviceOrientations.All;
				}
				return DeviceOrientations.Portrait;
			}
		}
		private void OnPinFailure(object sender, EventArgs e)
		{
			this.Shake();
		}
		private void Shake()
		{
			if (this.isShaking)
			{
				this.isShaking = true;
			}
			Animation a = new Animation();
			a.Add(0.0, 0.125, new Animation(new Action<double>(this.ShakeStep1), 0.0, -13.0, null, null));
			a.Add(0.125, 0.25, new Animation(new Action<double>(this.ShakeStep2), -13.0, 13.0, null, null));
			a.Add(0.25, 0.375, new Animation(new Action<double>(this.ShakeStep3), 13.0, -11.0, null, null));
			a.Add(0.375, 0.5, new Animation(new Action<double>(this.ShakeStep4), -11.0, 11.0, null, null));
			a.Add(0.5, 0.625, new Animation(new Action<double>(this.ShakeStep5), 11.0, -7.0, null, null));
			a.Add(0.625, 0.75, new Animation(new Action<double>(this.ShakeStep6), -7.0, 7.0, null, null));
			a.Add(0.75, 0.875, new Animation(new Action<double>(this.ShakeStep7), 7.0, -5.0, null, null));
			a.Add(0.875, 1.0, new Animation(new Action<double>(this.ShakeStep8), -5.0, 0.0, null, null));
			a.Commit(this, h.aeo(1898937220), 16u, 500u, Easing.Linear, new Action<double, bool>(this.OnShakeFinished), null);
		}
	}
}
