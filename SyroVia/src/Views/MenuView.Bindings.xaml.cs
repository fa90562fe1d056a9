/*
 * Wires the side menu's controls to a MenuViewModel in code. Each control gets the view model as
 * its own binding context and one or more bindings, covering three record slots (current, second
 * most recent, most recent), a record selection panel, an add button, a search bar with a scan
 * button, search results, and the menu list. Search state decides which of the results, the menu
 * container and the menu list are shown.
 */
using Xamarin.Forms;
using SyroVia.ViewModels;
using Dalrinor;
using FFImageLoading.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using System.ComponentModel.Design.Serialization;
using SyroVia.Effects;
using SyroVia.Converters;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;

namespace SyroVia.Views
{
    public partial class MenuView : ViewBase
    {
        /// <summary>
        /// Binds the side menu to the view model in code rather than in XAML; every binding below
        /// is only set up when the context is already a MenuViewModel when this method runs.
        /// </summary>
        private void BindViewModel()
        {
            MenuViewModel viewModel = null;
            // This is a direct cast, so a null context skips every binding below, while a context
            // of any other type makes the cast throw instead of skipping.
            viewModel = (MenuViewModel)base.BindingContext;

            if (viewModel != null)
            {
                // Setting BindingContext on each control makes its binding paths resolve against
                // the view model itself, not against whatever context the control would otherwise
                // inherit.
                user_portrait.BindingContext = viewModel;
                // A dotted path reads ProfileImageSource from whatever CurrentRecord holds at the
                // time and follows CurrentRecord when it changes.
                user_portrait.SetBinding(SvgCachedImage.SourceProperty, new Binding("CurrentRecord.ProfileImageSource"));

                user_initials.BindingContext = viewModel;
                user_initials.SetBinding(Label.TextProperty, new Binding("CurrentRecord.Initials"));

                user_label.BindingContext = viewModel;
                user_label.SetBinding(Label.TextProperty, new Binding("CurrentRecord.FullName"));

                user_button.BindingContext = viewModel;
                // The button's enabled state comes from CanSelectRecord, while pressing it runs
                // ToggleRecordSelectionCommand.
                user_button.SetBinding(Button.IsEnabledProperty, new Binding("CanSelectRecord"));
                user_button.SetBinding(Button.CommandProperty, new Binding("ToggleRecordSelectionCommand"));

                // The second slot shows SecondMostRecentRecord and the third slot shows
                // MostRecentRecord, so the slot numbers run opposite to recency.
                user2_portrait.BindingContext = viewModel;
                user2_portrait.SetBinding(SvgCachedImage.SourceProperty, new Binding("SecondMostRecentRecord.ProfileImageSource"));

                user2_initials.BindingContext = viewModel;
                user2_initials.SetBinding(Label.TextProperty, new Binding("SecondMostRecentRecord.Initials"));

                user2_button.BindingContext = viewModel;
                // These extra record buttons are hidden entirely, not just disabled, when their
                // Has flag is false.
                user2_button.SetBinding(Button.IsVisibleProperty, new Binding("HasSecondMostRecent"));
                user2_button.SetBinding(Button.CommandProperty, new Binding("ToggleSecondMostRecentRecordCommand"));

                user3_portrait.BindingContext = viewModel;
                user3_portrait.SetBinding(SvgCachedImage.SourceProperty, new Binding("MostRecentRecord.ProfileImageSource"));

                user3_initials.BindingContext = viewModel;
                user3_initials.SetBinding(Label.TextProperty, new Binding("MostRecentRecord.Initials"));

                user3_button.BindingContext = viewModel;
                user3_button.SetBinding(Button.IsVisibleProperty, new Binding("HasMostRecent"));
                user3_button.SetBinding(Button.CommandProperty, new Binding("ToggleMostRecentRecordCommand"));

                record_selection.BindingContext = viewModel;
                record_selection.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowRecordSelection"));

                add_button.BindingContext = viewModel;
                // The button caption is read from the view model's CreateRecord property and is
                // not fixed text.
                add_button.SetBinding(Button.TextProperty, new Binding("CreateRecord"));
                add_button.SetBinding(Button.IsVisibleProperty, new Binding("CanAddRecord"));
                add_button.SetBinding(Button.CommandProperty, new Binding("AddRecordCommand"));

                searchBar.BindingContext = viewModel;
                // TwoWay lets typed text flow into SearchText and also lets the view model change
                // or clear the search box.
                searchBar.SetBinding(SearchBar.TextProperty, new Binding("SearchText", BindingMode.TwoWay));
                searchBar.SetBinding(SearchBar.SearchCommandProperty, new Binding("SearchCommand"));

                scan_button.BindingContext = viewModel;
                scan_button.SetBinding(Button.IsVisibleProperty, new Binding("ShowScanButton"));
                scan_button.SetBinding(Button.CommandProperty, new Binding("ScanBarcodeCommand"));

                search_results.BindingContext = viewModel;
                search_results.SetBinding(ListView.ItemsSourceProperty, new Binding("Records"));
                search_results.SetBinding(ListView.IsVisibleProperty, new Binding("IsSearching"));
                // TwoWay means tapping a result writes it into SearchSelectedRecord, and the view
                // model can also set or reset the selection.
                search_results.SetBinding(ListView.SelectedItemProperty, new Binding("SearchSelectedRecord", BindingMode.TwoWay));

                menu_container.BindingContext = viewModel;
                // This uses the same IsSearching flag as search_results, but passed through
                // BooleanInverseConverter instead of bound directly.
                menu_container.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSearching", converter: new BooleanInverseConverter()));

                menu_list.BindingContext = viewModel;

                // These trigger bindings resolve against the view model given to menu_list above.
                // While IsSearching is true the list is hidden, and the earlier visibility returns
                // when the flag goes false.
                DataTrigger hideWhileSearching = new DataTrigger(typeof(ListView)) { Binding = new Binding("IsSearching"), Value = true };
                hideWhileSearching.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
                menu_list.Triggers.Add(hideWhileSearching);

                // Two separate triggers mean that either searching or record selection alone is
                // enough to hide the menu list.
                DataTrigger hideWhileSelectingRecord = new DataTrigger(typeof(ListView)) { Binding = new Binding("ShowRecordSelection"), Value = true };
                hideWhileSelectingRecord.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
                menu_list.Triggers.Add(hideWhileSelectingRecord);

                menu_list.SetBinding(ListView.ItemsSourceProperty, new Binding("MenuSections"));
                menu_list.SetBinding(ListView.SelectedItemProperty, new Binding("SelectedMenuItem", BindingMode.TwoWay));
            }
        }
    }
}
