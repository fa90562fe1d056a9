/*
 * A dropdown form control that wraps an SfComboBox and passes user selections to callbacks
 * supplied by the caller. SetValue selects an item programmatically by matching an Item, its
 * display text or its Value. If the items list has not arrived yet, the value is buffered. The
 * ItemsList setter then restores the previous selection or applies the buffered value.
 * SelectionChanged forwards only the changes a user makes: it skips any call that happens while
 * SetValue holds the _ignoreNextValue flag.
 */
using Syncfusion.XForms.ComboBox;
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Items;
using SyroVia.FormControls.Items.Providers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropdownControl : IValueProvider, IFormControl, IItemsControl, IEditable, ITranslatable
    {
        private List<Item> _itemsList;

        /// <summary>
        /// Holds a value given to SetValue before ItemsList exists. The ItemsList setter applies
        /// it, and the next SetValue made with a list present clears it.
        /// </summary>
        private object _bufferedValue;
        /// <summary>
        /// True only while SetValue runs, so that selections it makes programmatically are not
        /// reported back through _onValueChanged or the action task.
        /// </summary>
        private bool _ignoreNextValue;

        private readonly Action<IValueProvider, ControlState, object> _onValueChanged;
        private readonly Func<ControlState, object, System.Threading.Tasks.Task> _onActionTask;

        private double _fontSize;
        private FontAttributes _fontAttributes;
        private string _fontFamily;
        private Color _textColor;

        private bool _allowSearch;

        private ControlState _controlState;

        private ThemeController _themeController;
        private int? _zIndex;

        private EventHandler<SelectItemEventArgs> _requestSelectItem;
        private readonly IItemsProvider _itemsProvider;

        public DropdownControl(bool useSearch, IItemsProvider itemsProvider, string placeholder, Action<IValueProvider, ControlState, object> onValueChanged, Func<ControlState, object, System.Threading.Tasks.Task> onAction)
        {
            // The control binds to itself, so the font, colour and search properties raise
            // OnPropertyChanged for its own XAML bindings.
            InitializeComponent();
            BindingContext = this;
            Placeholder = placeholder;
            _onValueChanged = onValueChanged;
            _onActionTask = onAction;

            AllowSearch = useSearch;

            // Search mode turns on both typing and filtering. Without search, the footer view is
            // removed from the dropdown.
            SfComboBox.IsEditableMode = useSearch;
            SfComboBox.AllowFiltering = useSearch;

            if (!useSearch)
            {
                SfComboBox.DropDownFooterView = null;
            }

            _itemsProvider = itemsProvider;
        }

        #region FormControl implementation

        public string Placeholder
        {
            get => SfComboBox.Watermark;
            set => SfComboBox.Watermark = value;
        }

        Color IFormControl.BackgroundColor
        {
            get
            {
                return BackgroundColor;
            }
            set
            {
                BackgroundColor = value;
            }
        }

        Color IFormControl.BorderColor
        {
            get => BorderColor;
            set => BorderColor = value;
        }

        public ControlState ControlState
        {
            get => _controlState;
            set => _controlState = value;
        }

        bool IFormControl.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        bool IEditable.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        public bool IsReadOnly
        {
            // Read-only is simply the inverse of IsEnabled, so setting either one changes the
            // other.
            get => !IsEnabled;
            set => IsEnabled = !value;
        }

        double IFormControl.HeightRequest
        {
            get => HeightRequest;
            set => HeightRequest = value;
        }

        double IFormControl.WidthRequest
        {
            get => WidthRequest;
            set => WidthRequest = value;
        }

        public double FontSize
        {
            get => _fontSize;
            set
            {
                if (_fontSize == value) return;
                _fontSize = value;
                OnPropertyChanged();
            }
        }

        public FontAttributes FontAttributes
        {
            get => _fontAttributes;
            set
            {
                if (_fontAttributes == value) return;
                _fontAttributes = value;
                OnPropertyChanged();
            }
        }

        public string FontFamily
        {
            get => _fontFamily;
            set
            {
                if (_fontFamily == value) return;
                _fontFamily = value;
                OnPropertyChanged();
            }
        }

        public Color TextColor
        {
            get => _textColor;
            set
            {
                if (_textColor == value) return;
                _textColor = value;
                OnPropertyChanged();
            }
        }

        public ThemeController ThemeController
        {
            get => _themeController;
            set => _themeController = value;
        }

        public int? ZIndex
        {
            get => _zIndex;
            set => _zIndex = value;
        }

        public new int? CornerRadius
        {
            // The getter reads only the Left side. The setter writes a uniform thickness, with
            // null giving 0, so setting 8 reads back as 8.
            get => (int)base.CornerRadius.Left;
            set
            {
                base.CornerRadius = new Thickness(value.GetValueOrDefault());
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns the item that ends up selected, or null when no list is loaded and the value was
        /// only buffered.
        /// </summary>
        public object SetValue(object value)
        {
            _ignoreNextValue = true;

            if (ItemsList != null)
            {
                _bufferedValue = null;
                if (value is Item actualItem)
                {
                    SfComboBox.SelectedItem = actualItem;
                }
                else if (value is string str)
                {
                    // An unmatched string sets the selection to null here, which lets the Value
                    // lookup below run.
                    SfComboBox.SelectedItem = ItemsList?.FirstOrDefault(i => i.Display == str); // If value is an item display 
                }

                // The Value lookup runs only if the earlier steps left nothing selected, so a
                // string that matches a display text wins over one that matches a Value.
                if (SfComboBox.SelectedItem == null)
                {
                    var resultItem = ItemsList?.FirstOrDefault(i => Equals(i.Value, value));

                    if (resultItem != null)
                    {
                        SfComboBox.SelectedItem = resultItem;
                    }
                }

            }
            else
            {
                _bufferedValue = value;
            }

            _ignoreNextValue = false;

            return SfComboBox.SelectedItem as Item;
        }

        public Item ConcreteSelectedItem
        {
            get => SfComboBox.SelectedItem as Item;
            set => SfComboBox.SelectedItem = value;
        }

        public System.Collections.Generic.IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                // A new dictionary is built on every read. The "Text" key maps an Item to its Display text
                // and yields null for anything else.
                var mappings = new Dictionary<string, Func<object, object>>
                {
                    // NOTE: This property only updates with Items whereas the text property updates with all changes
                    [ControlState.ControlName] = o => o,
                    [ControlState.ControlName + "Text"] = o => (o as Item)?.Display,
                };
                return mappings;
            }
        }

        /// <summary>
        /// Points to the mapping key that yields display text; a control named "Country" gives
        /// "CountryText".
        /// </summary>
        public string ValuePath => ControlState.ControlName + "Text";

        public List<Item> ItemsList
        {
            get => _itemsList;
            set
            {
                // Assigning the same list instance does nothing, so the selection is re-evaluated
                // only when a different list is assigned.
                if (_itemsList == value) return;

                // The selection is captured before the new DataSource replaces it, so it can be
                // restored when the new list contains the same item.
                var previous = ConcreteSelectedItem;
                _itemsList = value;
                SfComboBox.DataSource = _itemsList;

                // Contains uses the list's equality check, so the previous item is restored only
                // if the new list holds an equal Item.
                var isChangedCurrent = _itemsList?.Contains(previous) ?? false;
                if (isChangedCurrent)
                {
                    SetValue(_itemsList[_itemsList.IndexOf(previous)]);
                }

                if (SfComboBox.SelectedItem == null || !isChangedCurrent)
                {
                    // The fallback order is the buffered value, then the item this lookup finds,
                    // then the first item when no placeholder is set. With an empty placeholder
                    // and nothing buffered, the first item is selected so the box is not left
                    // blank.
                    var lastValue = _bufferedValue ?? _itemsList?.FirstOrDefault(i => i.Value == _bufferedValue) ??
                    (string.IsNullOrWhiteSpace(Placeholder) ? _itemsList?.FirstOrDefault() : null);

                    SetValue(lastValue);
                }

            }
        }

        public IItemsProvider ItemsProvider => _itemsProvider;

        public bool SupportsMultipleSelection => false;

        public event EventHandler<SelectItemEventArgs> RequestSelectItem
        {
            add => _requestSelectItem += value;
            remove => _requestSelectItem -= value;
        }

        /// <summary>
        /// The translatable source text is ignored; the translation simply replaces the watermark.
        /// </summary>
        public void SetTranslation(string translatableText, string translation)
        {
            SfComboBox.Watermark = translation;
        }

        #endregion
        public bool AllowSearch
        {
            get => _allowSearch;
            set
            {
                if (_allowSearch == value) return;
                _allowSearch = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs as async void, so an exception from either callback is not returned to the combo
        /// box. The action receives ControlState.Value as it stands after _onValueChanged has run,
        /// not the selected item.
        /// </summary>
        private async void SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // A cleared selection, where SelectedItem is not an Item, raises neither callback.
            if (!_ignoreNextValue)
            {
                if (SfComboBox.SelectedItem is Item selectedItem)
                {
                    _onValueChanged(this, ControlState, selectedItem);
                    await _onActionTask(ControlState, ControlState.Value);
                }
            }
        }

        private void Unfocused(object sender, FocusEventArgs e)
        {
            // When focus leaves in search mode, any leftover filter text is replaced with the
            // selected item's display text.
            if (AllowSearch && SfComboBox.SelectedItem is Item selectedItem)
            {
                SfComboBox.Text = selectedItem.Display;
            }
        }

        private void ClearSearchTapped(object sender, EventArgs e)
        {
            // After the search text is cleared, the dropdown is closed and then opened again so
            // the list shows straight away.
            SfComboBox.Text = null;
            SfComboBox.IsDropDownOpen = false;
            SfComboBox.IsDropDownOpen = true;
        }
    }
}
