/*
 * Code-behind for a compiled XAML view that creates its own view model, binds to it, and passes
 * countdown requests to it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;
namespace SyroVia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InactivityView : ContentView
	{
		InactivityViewModel ViewModel;
		public InactivityView()
		{
			InitializeComponent();
			ViewModel = new InactivityViewModel();
			BindingContext = ViewModel;
		}

		/// <summary>
		/// Only forwards the duration, so the countdown behaviour is handled by the view model.
		/// </summary>
		internal void StartCountdown(TimeSpan count)
		{
			ViewModel.StartCountdown(count);
		}
	}
}
