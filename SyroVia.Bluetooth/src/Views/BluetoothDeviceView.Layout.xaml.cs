/*
 * Builds the Bluetooth device dialog in code and binds every part to the view model by property
 * name, such as DeviceDescription, AvailableDevices and ScanCommand. Fields keep the controls that
 * outlive construction. Tapping a list item goes through EventToCommandBehaviour with the
 * Syncfusion ItemTapped converter, so the command receives the converted tap arguments rather than
 * the bound CommandParameter.
 */
using System;
using Syncfusion.ListView.XForms;
using SyroVia.Behaviours;
using SyroVia.Converters;
using SyroVia.Localisation;
using SyroVia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SyroVia.Bluetooth.Views
{
    public partial class BluetoothDeviceView : DialogViewBase, IDisposable
    {
        /// <summary>
        /// Holds this view as the binding source for the tap behaviour's SelectDeviceCommand, so
        /// that command is read from the dialog's BindingContext.
        /// </summary>
        private BluetoothDeviceView rootView;
        private Button scanButton;
        private SfListView deviceListView;
        private StackLayout busyLayout;
        private ActivityIndicator busyIndicator;

        /// <summary>
        /// Builds the dialog in code. Status label, device content and busy overlay all share row
        /// 1; the overlay and frame are added last so they draw on top while IsBusy is true.
        /// </summary>
        private void InitializeComponent()
        {
            var itemTappedConverter = new SyncfusionItemTappedEventArgsConverter();
            Resources = new ResourceDictionary
            {
                { "ItemTappedConverter", itemTappedConverter },
                { "RssiToIconConverter", new RssiToIconConverter() }
            };
            SetDynamicResource(BackgroundColorProperty, "PageBackgroundColour");

            rootView = this;

            var mainGrid = new Grid
            {
                RowSpacing = 0,
                BackgroundColor = StaticColour("ContentBackgroundColour")
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Header
            var headerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5, 0, 5, 0)
            };
            headerGrid.SetDynamicResource(BackgroundColorProperty, "PageBackgroundColour");

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                Margin = new Thickness(3, 3, 3, 3)
            };
            titleLabel.SetBinding(Label.TextProperty, "DeviceDescription");
            titleLabel.SetDynamicResource(Label.TextColorProperty, "HeaderTextColour");
            headerGrid.Children.Add(titleLabel);

            var closeButton = new Button
            {
                Text = Translate("Close"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button)),
                TextColor = StaticColour("HeaderButtonTextColour"),
                BackgroundColor = Color.Transparent
            };
            closeButton.SetBinding(Button.CommandProperty, "DoneCommand");
            headerGrid.Children.Add(closeButton);
            mainGrid.Children.Add(headerGrid);

            // Status message
            var statusLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = StaticColour("StatusTextColour"),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            statusLabel.SetBinding(Label.TextProperty, "PermissionsMessage");
            Grid.SetRow(statusLabel, 1);
            mainGrid.Children.Add(statusLabel);

            // Content
            var contentLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = StaticColour("ContentBackgroundColour")
            };
            Grid.SetRow(contentLayout, 1);
            contentLayout.SetBinding(IsVisibleProperty, "IsBluetoothEnabled");

            // Connected device
            var connectedGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = new Thickness(5, 5, 5, 5)
            };
            connectedGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            connectedGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            connectedGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            connectedGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var connectedHeaderLabel = new Label
            {
                Text = Translate("ConnectedDevice"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = StaticColour("PrimaryColour")
            };
            Grid.SetRow(connectedHeaderLabel, 0);
            Grid.SetColumn(connectedHeaderLabel, 0);
            connectedGrid.Children.Add(connectedHeaderLabel);

            var connectedNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = StaticColour("PrimaryColour")
            };
            Grid.SetRow(connectedNameLabel, 1);
            Grid.SetColumn(connectedNameLabel, 0);
            connectedNameLabel.SetBinding(Label.TextProperty, "SelectedDevice.Name");
            connectedGrid.Children.Add(connectedNameLabel);

            var disconnectButton = new Button
            {
                Text = Translate("Disconnect"),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                CornerRadius = 8,
                TextColor = StaticColour("PrimaryColour"),
                BackgroundColor = StaticColour("SecondaryColour"),
                BorderColor = StaticColour("PrimaryColour"),
                WidthRequest = 120,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(disconnectButton, 0);
            Grid.SetColumn(disconnectButton, 1);
            Grid.SetRowSpan(disconnectButton, 2);
            disconnectButton.SetBinding(Button.CommandProperty, "DisconnectCommand");
            disconnectButton.SetBinding(Button.CommandParameterProperty, "ConnectedDevice");
            disconnectButton.SetBinding(IsEnabledProperty, "CanDisconnect");
            connectedGrid.Children.Add(disconnectButton);
            contentLayout.Children.Add(connectedGrid);

            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 3, 0, 3),
                HeightRequest = 5,
                BackgroundColor = StaticColour("SecondaryColour")
            };
            contentLayout.Children.Add(separator);

            // Available devices
            var devicesGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = new Thickness(5, 5, 5, 5)
            };
            devicesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            devicesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            devicesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            devicesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            devicesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var devicesHeaderLabel = new Label
            {
                Text = Translate("AvailableDevices"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = StaticColour("PrimaryColour")
            };
            Grid.SetRow(devicesHeaderLabel, 0);
            Grid.SetColumn(devicesHeaderLabel, 0);
            devicesGrid.Children.Add(devicesHeaderLabel);

            var devicesSubLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = StaticColour("PrimaryColour")
            };
            Grid.SetRow(devicesSubLabel, 1);
            Grid.SetColumn(devicesSubLabel, 0);
            devicesGrid.Children.Add(devicesSubLabel);

            scanButton = new Button
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                CornerRadius = 8,
                TextColor = StaticColour("PrimaryColour"),
                BackgroundColor = StaticColour("SecondaryColour"),
                BorderColor = StaticColour("PrimaryColour"),
                WidthRequest = 120,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(scanButton, 0);
            Grid.SetColumn(scanButton, 1);
            Grid.SetRowSpan(scanButton, 2);
            scanButton.SetBinding(Button.TextProperty, "DeviceScanStatus");
            scanButton.SetBinding(Button.CommandProperty, "ScanCommand");
            scanButton.SetBinding(IsEnabledProperty, "ScanAvailable");
            devicesGrid.Children.Add(scanButton);

            deviceListView = new SfListView
            {
                BackgroundColor = StaticColour("ContentBackgroundColour"),
                SelectionBackgroundColor = StaticColour("SelectionColour"),
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                AllowSwiping = false,
                AutoFitMode = AutoFitMode.None,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollingEnabled = true,
                ItemsSourceChangeCachingStrategy = ItemsSourceChangeCachingStrategy.ClearItems,
                ListViewCachingStrategy = Syncfusion.ListView.XForms.ListViewCachingStrategy.RecycleTemplate,
                ItemSize = 60,
                Margin = new Thickness(3, 10, 3, 10)
            };
            Grid.SetRow(deviceListView, 2);
            Grid.SetColumn(deviceListView, 0);
            Grid.SetColumnSpan(deviceListView, 2);
            deviceListView.SetBinding(SfListView.ItemsSourceProperty, "AvailableDevices");

            var itemTappedBehaviour = new EventToCommandBehaviour
            {
                EventName = "ItemTapped",
                EventArgsConverter = itemTappedConverter
            };
            itemTappedBehaviour.SetBinding(EventToCommandBehaviour.CommandProperty, new Binding("BindingContext.SelectDeviceCommand", source: rootView));
            itemTappedBehaviour.SetBinding(EventToCommandBehaviour.CommandParameterProperty, new Binding("."));
            deviceListView.Behaviors.Add(itemTappedBehaviour);

            deviceListView.ItemTemplate = new DataTemplate(CreateDeviceItemView);
            devicesGrid.Children.Add(deviceListView);
            contentLayout.Children.Add(devicesGrid);
            mainGrid.Children.Add(contentLayout);

            // Busy overlay
            var busyOverlay = new BoxView
            {
                BackgroundColor = StaticColour("PrimaryColour"),
                Opacity = 0.5
            };
            Grid.SetRow(busyOverlay, 1);
            busyOverlay.SetBinding(IsVisibleProperty, "IsBusy");
            mainGrid.Children.Add(busyOverlay);

            var busyFrame = new Frame
            {
                BackgroundColor = StaticColour("PrimaryColour"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                CornerRadius = 8
            };
            Grid.SetRow(busyFrame, 1);
            busyFrame.SetBinding(IsVisibleProperty, "IsBusy");

            busyLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            var busyLabel = new Label
            {
                Text = Translate("PleaseWait"),
                TextColor = StaticColour("ContentBackgroundColour")
            };
            busyLayout.Children.Add(busyLabel);

            busyIndicator = new ActivityIndicator
            {
                Color = StaticColour("ContentBackgroundColour")
            };
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            busyLayout.Children.Add(busyIndicator);

            busyFrame.Content = busyLayout;
            mainGrid.Children.Add(busyFrame);

            Content = mainGrid;
        }

        /// <summary>
        /// One row of the device list: the device name with its signal strength, and its id.
        /// </summary>
        private static View CreateDeviceItemView()
        {
            var nameLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = StaticColour("PrimaryColour")
            };
            // Bindings use nameof on IBleDevice, so renaming a property there updates these paths.
            nameLabel.SetBinding(Label.TextProperty, nameof(IBleDevice.Name));

            var idLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = StaticColour("PrimaryColour")
            };
            // Binds to IdString rather than Id, so the label shows the Guid as text.
            idLabel.SetBinding(Label.TextProperty, nameof(IBleDevice.IdString));

            var rssiImage = new Image { WidthRequest = 30, HorizontalOptions = LayoutOptions.End };
            // RssiToIconConverter turns the numeric Rssi into the image source.
            rssiImage.SetBinding(Image.SourceProperty, new Binding(nameof(IBleDevice.Rssi), converter: new RssiToIconConverter()));

            // The inner layout fills and expands to push the RSSI image to the right end of the
            // row.
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(5),
                Children =
                {
                    new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Children = { nameLabel, idLabel } },
                    rssiImage
                }
            };
        }

        private static Color StaticColour(string key)
        {
            // Reads the app-level dictionary once, so later theme changes do not reach these
            // colours; the cast throws if the key holds no Color.
            return (Color)Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // ProvideValue is called with a null service provider, so this relies on
            // TranslateExtension working without one. The result is cast to string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
