/*
 * Builds the device options dialog in code. A scroll view holds caption and value label pairs
 * bound to SelectedDevice properties, followed by one button per device command. Done is fixed
 * below the scroll view, so it stays visible while scrolling. A busy panel shows BusyMessage while
 * IsBusy is true.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
	public partial class MmdcOptionsView : DialogViewBase, IDisposable
	{
		private MmdcOptionsView OptionsView;
		private StackLayout BusyLayout;
		private ActivityIndicator BusyIndicator;

		/// <summary>
		/// Builds the tree in code. The busy overlay shares the Grid cell with mainLayout and is
		/// added last, so it draws on top.
		/// </summary>
		private void InitializeComponent()
		{
			OptionsView = this;

			var doneButton = CreateCommandButton("Done", nameof(MmdcOptionsViewModel.DoneCommand));

			var details = new StackLayout { Padding = new Thickness(10) };
			AddDetail(details, "Name", "SelectedDevice.Name");
			AddDetail(details, "Manufacturer", "SelectedDevice.ManufacturerName");
			AddDetail(details, "Model", "SelectedDevice.Model");
			AddDetail(details, "Hardware version", "SelectedDevice.HardwareVersion");
			AddDetail(details, "Firmware version", "SelectedDevice.FirmwareVersion");
			AddDetail(details, "Software version", "SelectedDevice.SoftwareVersion");
			AddDetail(details, "Battery", "SelectedDevice.BatteryStatusString");

			var commands = new StackLayout { Padding = new Thickness(10) };
			commands.Children.Add(CreateCommandButton("Configuration", nameof(MmdcOptionsViewModel.ConfigurationCommand)));
			commands.Children.Add(CreateCommandButton("Mode", nameof(MmdcOptionsViewModel.ModeCommand)));
			commands.Children.Add(CreateCommandButton("IO", nameof(MmdcOptionsViewModel.IoCommand)));
			commands.Children.Add(CreateCommandButton("Clock", nameof(MmdcOptionsViewModel.ClockCommand)));
			commands.Children.Add(CreateCommandButton("Clear measurements", nameof(MmdcOptionsViewModel.ClearMeasurementsCommand)));
			commands.Children.Add(CreateCommandButton("App mode", nameof(MmdcOptionsViewModel.AppModeCommand)));
			commands.Children.Add(CreateCommandButton("Reset", nameof(MmdcOptionsViewModel.ResetCommand)));

			var scrollContent = new StackLayout();
			scrollContent.Children.Add(details);
			scrollContent.Children.Add(commands);

			var mainLayout = new StackLayout();
			mainLayout.Children.Add(new ScrollView { Content = scrollContent, VerticalOptions = LayoutOptions.FillAndExpand });
			mainLayout.Children.Add(doneButton);

			BusyLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			BusyLayout.SetBinding(IsVisibleProperty, nameof(MmdcOptionsViewModel.IsBusy));

			BusyIndicator = new ActivityIndicator();
			BusyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(MmdcOptionsViewModel.IsBusy));

			var busyLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
			busyLabel.SetBinding(Label.TextProperty, nameof(MmdcOptionsViewModel.BusyMessage));
			busyLabel.SetBinding(IsVisibleProperty, nameof(MmdcOptionsViewModel.IsBusy));

			BusyLayout.Children.Add(BusyIndicator);
			BusyLayout.Children.Add(busyLabel);

			var root = new Grid();
			root.Children.Add(mainLayout);
			root.Children.Add(BusyLayout);

			Content = root;
		}

		/// <summary>
		/// Each detail takes two rows, a bold fixed caption followed by a label bound to path.
		/// </summary>
		private static void AddDetail(StackLayout container, string caption, string path)
		{
			container.Children.Add(new Label { Text = caption, FontAttributes = FontAttributes.Bold });

			var value = new Label();
			value.SetBinding(Label.TextProperty, path);
			container.Children.Add(value);
		}

		private static Button CreateCommandButton(string text, string commandPath)
		{
			var button = new Button { Text = text };
			button.SetBinding(Button.CommandProperty, commandPath);
			// All buttons built here, Done included, are enabled or disabled together through
			// AreButtonsEnabled.
			button.SetBinding(IsEnabledProperty, nameof(MmdcOptionsViewModel.AreButtonsEnabled));
			return button;
		}
	}
}
