// Left out: a second InitializeComponent for MenuView.xaml, built in code from hidden strings (EncodedStrings.Get).
#if HIDDEN_STRINGS_MENUVIEW_LAYOUT
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Controls;
using SyroVia.Converters;
using SyroVia.Localisation;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuView : ViewBase
    {
        private RowDefinition headerRow;
        private StackLayout headerLayout;
        private Grid headerGrid;
        private Image headerIndicator;
        private SearchBar searchBar;
        private StackLayout loadingLayout;

        /// <summary>
        /// Builds the page in code; resources are added before controls so FindStaticResource can
        /// resolve converters and the label style while the tree is built.
        /// </summary>
        private void InitializeComponent()
        {
            var fontSizeConverter = new FontSizeConverter();
            var gridLengthConverter = new GridLengthTypeConverter();
            var imageSourceConverter = new ImageSourceConverter();

            // Page
            var labelStyle = new Style(typeof(Label));
            labelStyle.Setters.Add(new Setter
            {
                Property = Label.FontSizeProperty,
                Value = fontSizeConverter.ConvertFromInvariantString(EncodedStrings.Get(1898841228))
            });
            var labelStyles = new ResourceDictionary();
            labelStyles.Add(EncodedStrings.Get(1898931925), labelStyle);

            Title = Translate(EncodedStrings.Get(1898919184));
            this.SetDynamicResource(BackgroundColorProperty, EncodedStrings.Get(1898844449));
            NavigationPage.SetHasNavigationBar(this, false);
            SetValue(Page.IconProperty, new FileImageSourceConverter().ConvertFromInvariantString(EncodedStrings.Get(1898932142)));

            Resources.Add(EncodedStrings.Get(1898911012), new BooleanInverseConverter());
            Resources.Add(EncodedStrings.Get(1898931899), new RecordLoadedStateToOpacityConverter());
            Resources.Add(labelStyles);

            // Root grid
            var rootGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                RowSpacing = 0d
            };
            rootGrid.BackgroundColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));

            headerRow = new RowDefinition { Height = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898932189)) };
            rootGrid.RowDefinitions.Add(headerRow);
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898847940)) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898868955)) });

            // Header
            headerLayout = new StackLayout
            {
                Padding = new Thickness(5d, 0d, 5d, 0d)
            };
            headerLayout.SetDynamicResource(BackgroundColorProperty, EncodedStrings.Get(1898844449));
            Grid.SetRow(headerLayout, 0);

            headerGrid = new Grid
            {
                HeightRequest = 60d,
                HorizontalOptions = LayoutOptions.Fill,
                RowSpacing = 0d
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898869255)) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898847940)) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898932182)) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898868955)) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898868955)) });

            var userImage = new ProfileImage();
            userImage.SetBinding(ProfileImage.SourceProperty, new Binding(EncodedStrings.Get(1898932175)));
            userImage.SetBinding(ProfileImage.FallbackTextProperty, new Binding(EncodedStrings.Get(1898932198)));
            userImage.FillColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));
            userImage.TextColor = (Color)FindStaticResource(EncodedStrings.Get(1898936207));
            Grid.SetColumn(userImage, 0);
            userImage.SetValue(ProfileImage.FontSizeProperty, fontSizeConverter.ConvertFromInvariantString(EncodedStrings.Get(1898936211)));
            userImage.WidthRequest = 50d;
            userImage.HeightRequest = 50d;
            userImage.HorizontalOptions = LayoutOptions.Center;
            userImage.VerticalOptions = LayoutOptions.Center;
            headerGrid.Children.Add(userImage);

            var userNameLabel = new Label();
            userNameLabel.SetBinding(Label.TextProperty, new Binding(EncodedStrings.Get(1898931971)));
            userNameLabel.SetDynamicResource(Label.TextColorProperty, EncodedStrings.Get(1898926096));
            userNameLabel.Style = (Style)FindStaticResource(EncodedStrings.Get(1898931925));
            Grid.SetColumn(userNameLabel, 1);
            userNameLabel.VerticalOptions = LayoutOptions.Fill;
            userNameLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString(EncodedStrings.Get(1898868930)));
            userNameLabel.HorizontalOptions = LayoutOptions.Fill;
            headerGrid.Children.Add(userNameLabel);

            headerIndicator = new Image
            {
                WidthRequest = 24d,
                HeightRequest = 24d,
                Source = (ImageSource)imageSourceConverter.ConvertFromInvariantString(EncodedStrings.Get(1898932000)),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(headerIndicator, 2);
            headerIndicator.SetBinding(IsVisibleProperty, new Binding(EncodedStrings.Get(1898934313)));
            headerGrid.Children.Add(headerIndicator);

            var headerTapArea = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            Grid.SetColumnSpan(headerTapArea, 3);
            var headerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            headerTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(EncodedStrings.Get(1898932063)));
            headerTapArea.GestureRecognizers.Add(headerTap);
            headerGrid.Children.Add(headerTapArea);

            var firstActionImage = new ProfileImage();
            firstActionImage.SetBinding(ProfileImage.SourceProperty, new Binding(EncodedStrings.Get(1898932082)));
            firstActionImage.SetBinding(ProfileImage.FallbackTextProperty, new Binding(EncodedStrings.Get(1898932354)));
            firstActionImage.SetBinding(IsVisibleProperty, new Binding(EncodedStrings.Get(1898934339)));
            firstActionImage.FillColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));
            firstActionImage.TextColor = (Color)FindStaticResource(EncodedStrings.Get(1898936207));
            Grid.SetColumn(firstActionImage, 3);
            firstActionImage.SetValue(ProfileImage.FontSizeProperty, fontSizeConverter.ConvertFromInvariantString(EncodedStrings.Get(1898930360)));
            firstActionImage.WidthRequest = 24d;
            firstActionImage.HeightRequest = 24d;
            firstActionImage.HorizontalOptions = LayoutOptions.Center;
            firstActionImage.VerticalOptions = LayoutOptions.Center;
            var firstActionTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            firstActionTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(EncodedStrings.Get(1898932440)));
            firstActionImage.GestureRecognizers.Add(firstActionTap);
            headerGrid.Children.Add(firstActionImage);

            var secondActionImage = new ProfileImage();
            secondActionImage.SetBinding(ProfileImage.SourceProperty, new Binding(EncodedStrings.Get(1898932466)));
            secondActionImage.SetBinding(ProfileImage.FallbackTextProperty, new Binding(EncodedStrings.Get(1898932236)));
            secondActionImage.SetBinding(IsVisibleProperty, new Binding(EncodedStrings.Get(1898934367)));
            secondActionImage.FillColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));
            secondActionImage.TextColor = (Color)FindStaticResource(EncodedStrings.Get(1898936207));
            Grid.SetColumn(secondActionImage, 4);
            secondActionImage.WidthRequest = 30d;
            secondActionImage.HeightRequest = 30d;
            secondActionImage.HorizontalOptions = LayoutOptions.Center;
            secondActionImage.VerticalOptions = LayoutOptions.Center;
            var secondActionTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            secondActionTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(EncodedStrings.Get(1898932268)));
            secondActionImage.GestureRecognizers.Add(secondActionTap);
            headerGrid.Children.Add(secondActionImage);

            headerLayout.Children.Add(headerGrid);
            rootGrid.Children.Add(headerLayout);

            // Search
            var searchLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(searchLayout, 1);
            searchLayout.BackgroundColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));
            searchLayout.SetBinding(IsVisibleProperty, new Binding(EncodedStrings.Get(1898934614)));

            var actionButton = new Button
            {
                Margin = new Thickness(10d, 10d, 10d, 5d)
            };
            actionButton.SetBinding(Button.TextProperty, new Binding(EncodedStrings.Get(1898930467)));
            actionButton.SetBinding(IsVisibleProperty, new Binding(EncodedStrings.Get(1898934278)));
            actionButton.SetBinding(Button.CommandProperty, new Binding(EncodedStrings.Get(1898930518)));
            searchLayout.Children.Add(actionButton);

            var searchGrid = new Grid
            {
                ColumnSpacing = 0d,
                RowSpacing = 0d
            };
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898847940)) });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898868955)) });
            searchGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)gridLengthConverter.ConvertFromInvariantString(EncodedStrings.Get(1898868955)) });

            searchBar = new SearchBar();
            searchBar.SetBinding(SearchBar.TextProperty, new Binding(EncodedStrings.Get(1898934767)));
            searchBar.Placeholder = Translate(EncodedStrings.Get(1898914241));
            searchBar.SetBinding(SearchBar.SearchCommandProperty, new Binding(EncodedStrings.Get(1898932288)));
            searchBar.HorizontalOptions = LayoutOptions.Fill;
            searchBar.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetColumn(searchBar, 0);
            searchGrid.Children.Add(searchBar);

            var searchActionImage = new Image
            {
                HeightRequest = 24d,
                WidthRequest = 24d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Source = (ImageSource)imageSourceConverter.ConvertFromInvariantString(EncodedStrings.Get(1898884301)),
                Margin = new Thickness(5d, 0d, 5d, 0d)
            };
            Grid.SetColumn(searchActionImage, 1);
            searchActionImage.SetBinding(IsVisibleProperty, new Binding(EncodedStrings.Get(1898934640)));
            var searchActionTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            searchActionTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(EncodedStrings.Get(1898932340)));
            searchActionImage.GestureRecognizers.Add(searchActionTap);
            searchGrid.Children.Add(searchActionImage);

            searchLayout.Children.Add(searchGrid);

            var recordsList = new ListView();
            recordsList.SetBinding(ListView.ItemsSourceProperty, new Binding(EncodedStrings.Get(1898934749)));
            recordsList.ItemSelected += OnListItemSelected;
            recordsList.SetBinding(IsVisibleProperty, new Binding(
                EncodedStrings.Get(1898934673),
                converter: (IValueConverter)FindStaticResource(EncodedStrings.Get(1898911012))));
            recordsList.SetBinding(ListView.SelectedItemProperty, new Binding(EncodedStrings.Get(1898934731), BindingMode.TwoWay));
            recordsList.BackgroundColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));
            recordsList.ItemTemplate = new DataTemplate(LoadRecordItemTemplate);
            searchLayout.Children.Add(recordsList);

            loadingLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            loadingLayout.SetBinding(IsVisibleProperty, new Binding(EncodedStrings.Get(1898934673)));

            var loadingIndicator = new ActivityIndicator();
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(EncodedStrings.Get(1898934673)));
            loadingLayout.Children.Add(loadingIndicator);

            var loadingLabel = new Label
            {
                Text = Translate(EncodedStrings.Get(1898918765))
            };
            loadingLabel.Style = (Style)FindStaticResource(EncodedStrings.Get(1898931925));
            loadingLabel.TextColor = (Color)FindStaticResource(EncodedStrings.Get(1898936207));
            loadingLayout.Children.Add(loadingLabel);

            searchLayout.Children.Add(loadingLayout);
            rootGrid.Children.Add(searchLayout);

            // Menu
            var menuLayout = new StackLayout();
            Grid.SetRow(menuLayout, 1);
            menuLayout.SetBinding(IsVisibleProperty, new Binding(
                EncodedStrings.Get(1898934614),
                converter: (IValueConverter)FindStaticResource(EncodedStrings.Get(1898911012))));
            menuLayout.Orientation = StackOrientation.Vertical;
            menuLayout.BackgroundColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));

            var menuList = new ListView();
            menuList.SetBinding(ListView.ItemsSourceProperty, new Binding(EncodedStrings.Get(1898934659)));
            menuList.ItemSelected += OnListItemSelected;
            menuList.SeparatorVisibility = SeparatorVisibility.None;
            menuList.SetBinding(ListView.SelectedItemProperty, new Binding(EncodedStrings.Get(1898934589)));
            menuList.IsGroupingEnabled = true;
            menuList.HasUnevenRows = true;
            menuList.BackgroundColor = (Color)FindStaticResource(EncodedStrings.Get(1898869284));
            menuList.GroupHeaderTemplate = new DataTemplate(LoadMenuSectionTemplate);
            menuList.ItemTemplate = new DataTemplate(LoadMenuItemTemplate);
            menuLayout.Children.Add(menuList);

            rootGrid.Children.Add(menuLayout);

            // Divider
            var divider = new BoxView
            {
                WidthRequest = 1d,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRowSpan(divider, 3);
            divider.SetDynamicResource(BackgroundColorProperty, EncodedStrings.Get(1898844449));
            rootGrid.Children.Add(divider);

            Content = rootGrid;
        }

        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// Looks in page resources, then application resources; returns null when neither has the
        /// key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
#endif
