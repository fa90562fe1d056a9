/*
 * Hosts a message dialog backed by a MessageViewModel created in the constructor. The view passes
 * the model's result changes on as its own ResultChanged event, scrolls the message list to items
 * the model asks to show, and reports list taps as user activity. On iOS, MainGrid is moved into a
 * ScrollView, and the list's height is recomputed whenever the view, the entry area or the model
 * asks.
 */
#pragma warning disable CS0162

using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Localisation;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessageView: ViewBase, IDialogView, IInteractiveView
	{
		private ScrollView _scrollView;
		
		public MessageView()
		{
			InitializeComponent();

			var viewModel = new MessageViewModel();
			viewModel.RequestShowItem += ViewModelOnRequestShowItem;
			viewModel.ResultChanged += ViewModelOnResultChanged;
			viewModel.RequestHeightUpdate += ViewModelOnRequestHeightUpdate;
			ViewModel = viewModel;
			// Runs after InitializeComponent because it moves MainGrid, which must already exist.
			AddScrollView();
		}
		
		private void AddScrollView()
		{
			if (Device.RuntimePlatform == Device.iOS)
			{
				_scrollView = new ScrollView();
				// MainGrid leaves ContentGrid before becoming the ScrollView's content, so it has
				// a single parent.
				ContentGrid.Children.Remove(MainGrid);
				ContentGrid.Children.Add(_scrollView);
				_scrollView.Content = MainGrid;
				Grid.SetRow(_scrollView, 1);
				EntryGrid.SizeChanged += EntryGridOnSizeChanged;
			}
		}

		private void ViewModelOnRequestHeightUpdate(object sender, EventArgs e)
		{
			UpdateHeightRequest();
		}

		private void EntryGridOnSizeChanged(object sender, EventArgs e)
		{
			UpdateHeightRequest();
		}

		private void ViewModelOnResultChanged(object sender, Common.EventArgs<ViewModels.IDialogResult> e)
		{
			ResultChanged?.Invoke(this, e);
		}

		private void ViewModelOnRequestShowItem(object sender, Common.EventArgs<MessageItem> e)
		{
			MessagesListView.ScrollTo(e.Value, ScrollToPosition.Center, false);
		}

		public event EventHandler<Common.EventArgs<IDialogResult>> ResultChanged;

		public InactivityView InactivityView => InactivityOverlay;

		private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			((ListView)sender).SelectedItem = null;
			ActivityMonitor.Current.NotifyActivity(Data.Models.UserActivityType.None);
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			UpdateHeightRequest();
		}

		private void UpdateHeightRequest()
		{
			if (_scrollView != null)
			{
				// On iOS the list fills the scroll area minus the entry area, e.g. 600 - 120 =
				// 480; elsewhere _scrollView is null and nothing changes.
				MessagesListView.HeightRequest = _scrollView.Height - EntryGrid.Height;
			}
		}
	}
}
