/*
 * Code-behind for the menu page. The constructor builds the XAML controls, creates and binds its
 * own view model, subscribes to its boolean selection event to rotate a chevron, and adjusts
 * layout per platform. The host calls the internal opening and closing hooks, which forward to the
 * view model.
 */
namespace SyroVia.Views
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using SyroVia.ViewModels;
    using SyroVia.Common;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuView :
        ViewBase
    {
        #region Private Data Members

        private readonly MenuViewModel _menuViewModel = null!;

        #endregion Private Data Members

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuView"/> class.
        /// </summary>
        public MenuView()
        {
            #region Initialize Controls

            // Must run first, because every named control used later in the constructor is created
            // here.
            InitializeComponent();

            #endregion Initialize Controls

            #region Page Init

            _menuViewModel = new MenuViewModel();
            ViewModel = _menuViewModel;
            BindViewModel();
            _menuViewModel.ShowRecordSelectionChanged += OnShowRecordSelectionChanged;

            if (Device.RuntimePlatform == Device.iOS)
            {
                // iOS gets 20 units of top padding, an 80-unit header row and an 80-unit detail
                // area.
                headerContainer.Padding = new Thickness(5, 20, 5, 0);
                headerRow.Height = new GridLength(80);
                inventoryDetailContainer.HeightRequest = 80;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                searchBarContainer.Orientation = StackOrientation.Vertical;
            }

            #endregion Page Init
        }

        #endregion Public Constructors

        #region Private Methods

        private void OnShowRecordSelectionChanged(object sender, EventArgs<bool> e)
        {
            // True turns the chevron back to 0 degrees and false turns it to 180, animated over
            // 250 ms.
            chevronArrow.RotateTo(e.Value ? 0 : 180, 250, Easing.CubicInOut);
        }

        /// <summary>
        /// Called when the menu is closing.
        /// </summary>
        internal void OnMenuClosing()
        {
            _menuViewModel.OnMenuClosing();
            // Search bar focus is dropped on closing only; opening leaves focus unchanged.
            searchBar.Unfocus();
        }

        /// <summary>
        /// Called when the menu is open.
        /// </summary>
        internal void OnMenuOpening()
        {
            _menuViewModel.OnMenuOpening();
        }

        /// <summary>
        /// Clearing the selection lets the same row be picked again on the next tap.
        /// </summary>
        private void OnMenuItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        #endregion Private Methods
    }
}
