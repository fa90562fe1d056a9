/*
 * Shows a row of tappable rating images with optional captions, keeps the chosen value as a
 * 1-based integer and reports each tap through a callback. The grid is built once, on the first
 * layout pass that has a real size: one column per item, a checked and an unchecked image stacked
 * in each, an optional caption label, and a transparent tap overlay. Taps run a shared command
 * with the column's 1-based number, and UpdateButtons then shows the checked or unchecked image of
 * each item according to SelectionMode. Font and color setters push to labels that already exist,
 * and caption text is looked up through a translation map that SetTranslation can change before or
 * after drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using SyroVia.Imaging;

namespace SyroVia.FormControls
{
    /// <summary>
    /// The rating form control.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingControl : ContentView, IFormControl, IValueProvider, IImageContainer, ITranslatable
    {
        /// <summary>
        /// One entry per drawn column, in column order. Only DrawControl fills it, so it stays
        /// empty until the first layout and every Update method returns early until then.
        /// </summary>
        readonly IList<RatingControlItem> _items = new List<RatingControlItem>();
        readonly string[] _captions;
        /// <summary>
        /// Receives this control, its ControlState and the new SelectedValue after each tap.
        /// </summary>
        readonly Action<IValueProvider, ControlState, object> _onValueChanged;

        private Color borderColor;
        /// <summary>
        /// Set on the first DrawControl call, before the NumberOfItems check, so the grid is built
        /// at most once, even if NumberOfItems was zero then or changes later.
        /// </summary>
        private bool drawn;
        /// <summary>
        /// Stream factories set through SetSource: index 0 fills the checked loader and any other
        /// index fills the unchecked one.
        /// </summary>
        private Func<System.IO.Stream> checkedImageSourceLoader;
        private FontAttributes fontAttributes;
        private string fontFamily;
        private double fontSize;
        private Color textColor;
        /// <summary>
        /// Maps caption text to display text and starts as an identity map.
        /// </summary>
        private readonly IDictionary<string, string> _translations;
        private Func<System.IO.Stream> uncheckedImageSourceLoader;
        private readonly ICommand ratingButtonClicked;

        /// <summary>
        /// Initializes a new instance of the <see cref="RatingControl" /> class.
        /// </summary>
        /// <param name="captions">The captions.</param>
        /// <param name="onValueChanged">The callback method to execute when the value has changed.</param>
        public RatingControl(string[] captions, Action<IValueProvider, ControlState, object> onValueChanged)
        {
            // Must run first so that itemGrid from the XAML exists before DrawControl uses it.
            InitializeComponent();

            this._captions = captions;
            this._onValueChanged = onValueChanged;

            //Get the translations ready
            this._translations = captions.Distinct().ToDictionary(y => y, y => y);

            //Create the button command
            this.ratingButtonClicked = new Command<int>(OnRatingButtonClicked);
        }

        /// <summary>
        /// Returns the single command instance that every tap gesture in DrawControl shares.
        /// </summary>
        private ICommand OnRatingButtonClicked()
        {
            return ratingButtonClicked;
        }

        public int NumberOfItems { get; set; }
        public bool OverrideDefaultImages { get; set; } = false;
        /// <summary>
        /// 1-based, and 0 means nothing is selected. The item at zero-based position i is compared
        /// against i + 1.
        /// </summary>
        public int SelectedValue { get; set; }
        /// <summary>
        /// Inclusive checks every item up to SelectedValue, and Exclusive checks only the matching
        /// item.
        /// </summary>
        internal RatingControlSelectionMode SelectionMode { get; set; }
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;
                    OnPropertyChanged(nameof(BorderColor));
                }
            }
        }
        public ControlState ControlState { get; set; }
        public FontAttributes FontAttributes
        {
            get { return fontAttributes; }
            set
            {
                if (fontAttributes != value)
                {
                    fontAttributes = value;
                    // Labels that already exist are updated here, and DrawControl reads this
                    // property when it creates labels, so a value set before drawing still
                    // applies.
                    UpdateFontAttributes(value);
                }
            }
        }
        public string FontFamily
        {
            get { return fontFamily; }
            set
            {
                if (fontFamily != value)
                {
                    fontFamily = value;
                    UpdateFontFamily(value);
                }
            }
        }
        public double FontSize
        {
            get { return fontSize; }
            set
            {
                if (fontSize != value)
                {
                    fontSize = value;
                    UpdateFontSize(value);
                }
            }
        }
        /// <summary>
        /// Read-only is the inverse of IsEnabled, which turns off input for the whole view, taps
        /// included.
        /// </summary>
        public bool IsReadOnly
        {
            get { return !IsEnabled; }
            set
            {
                IsEnabled = !value;
            }
        }
        public Color TextColor
        {
            get { return textColor; }
            set
            {
                if (textColor != value)
                {
                    textColor = value;
                    UpdateTextColor(value);
                }
            }
        }
        public ThemeController ThemeController { get; set; }
        public int? ZIndex { get; set; }
        public int? CornerRadius { get; set; }

        /// <summary>
        /// Takes an int or a numeric string and stores it as given: "3" sets 3, and 7 with five
        /// Inclusive items checks all five. Other types and unparsable strings change nothing.
        /// Either way the input is returned and _onValueChanged is not called.
        /// </summary>
        public object SetValue(object value)
        {
            if (value is int)
            {
                SelectedValue = (int)value;
                UpdateButtons();
            }
            else if (value is string stringValue)
            {
                if (int.TryParse(stringValue, out int index))
                {
                    SelectedValue = index;
                    UpdateButtons();
                }
            }
            return value;
        }
        
        /// <summary>
        /// Builds a new single-entry map on each get, keyed by the control name, that passes the
        /// value through unchanged.
        /// </summary>
        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                var map = new Dictionary<string,Func<object,object>>();
                var key = ControlState.ControlName;

                map[key] = model => model;

                return map;
            }
        }
        public string ValuePath => ControlState.ControlName;
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Xamarin reports -1 before layout. Drawing waits for a real size because the column
            // widths are derived from Width.
            if (width == -1 || height == -1)
                return;

            DrawControl();
        }
        /// <summary>
        /// buttonIndex is 1-based. Tapping the selected item again clears the value: with
        /// SelectedValue 3, tapping column 3 gives 0 and tapping column 4 gives 4.
        /// </summary>
        private void OnRatingButtonClicked(int buttonIndex)
        {
            //If we select the same value twice then it becomes an exclusive click, set the value to 0
            if (SelectedValue == buttonIndex)
                SelectedValue = 0;
            else
                SelectedValue = buttonIndex;

            // The callback runs before the images are updated.
            _onValueChanged(this, ControlState, SelectedValue);
            UpdateButtons();
        }

        private void DrawControl()
        {
            if (drawn)
                return;

            drawn = true;

            // Add rows & columns to item grid
            if (NumberOfItems == 0)
                return;

            // For example, Width 300 with padding 10 + 10 and five items gives 280 / 5 = 56 per
            // column. The widths are fixed here and do not follow later resizes, because drawn
            // blocks a redraw.
            var colWidth = (Width - (Padding.Left + Padding.Right)) / NumberOfItems;

            for (int i = 0; i < NumberOfItems; i++)
            {
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(colWidth) });
                // i + 1 makes the parameter 1-based to match SelectedValue.
                var gesture = new TapGestureRecognizer { Command = OnRatingButtonClicked(), CommandParameter = i + 1 };

                RatingControlItem item = null;
                // Default images request a fixed 36 x 36 size. Overridden images only use aspect
                // fit.
                if (!OverrideDefaultImages)
                    item = new RatingControlItem(i, 36, 36);
                else
                    item = new RatingControlItem(i);

                // Both images sit in the same cell, row 0 by default, and only one is visible at a
                // time.
                itemGrid.Children.Add(item.CheckedImage);
                itemGrid.Children.Add(item.UncheckedImage);

                // Label
                if (_captions?.Length > i)
                {
                    // The two Auto rows are added once, on the first captioned item: images go in
                    // row 0 and captions in row 1.
                    if (itemGrid.RowDefinitions.Count != 2)
                    {
                        itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                        itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                    }
                    var lbl = new Label
                    {
                        FontAttributes = FontAttributes,
                        FontFamily = FontFamily,
                        FontSize = FontSize,
                        VerticalTextAlignment = TextAlignment.Start,
                        HorizontalTextAlignment = TextAlignment.Center,
                        TextColor = TextColor
                    };

                    // Looked up through the translation map, so a SetTranslation made before
                    // drawing shows here.
                    lbl.Text = _translations[_captions[i]];

                    itemGrid.Children.Add(lbl);
                    Grid.SetColumn(lbl, i);
                    Grid.SetRow(lbl, 1);

                    item.Label = lbl;
                }

                // Button
                var btn = new BoxView { BackgroundColor = Color.Transparent };
                // The transparent BoxView is added after the images and label, so it is the last
                // child in the cell and receives the taps.
                btn.GestureRecognizers.Add(gesture);
                Grid.SetColumn(btn, i);
                Grid.SetRow(btn, 0);
                if (_captions?.Any() == true)
                {
                    // Spans both rows when any captions exist, so tapping a caption also counts.
                    Grid.SetRowSpan(btn, 2);
                }

                itemGrid.Children.Add(btn);

                _items.Add(item);
            }

            // Applies the current SelectedValue to the freshly built images.
            UpdateButtons();
        }
        private void UpdateFontAttributes(FontAttributes value)
        {
            if (!_items.Any())
                return;

            // Indexes _items up to NumberOfItems and relies on DrawControl having added exactly
            // that many entries.
            for (int i = 0; i < NumberOfItems; i++)
            {
                RatingControlItem item = _items[i];

                if (item?.Label != null)
                    item.Label.FontAttributes = value;
            }
        }
        private void UpdateFontFamily(string value)
        {
            if (!_items.Any())
                return;

            for (int i = 0; i < NumberOfItems; i++)
            {
                RatingControlItem item = _items[i];

                if (item?.Label != null)
                    item.Label.FontFamily = value;
            }
        }
        private void UpdateFontSize(double value)
        {
            if (!_items.Any())
                return;

            for (int i = 0; i < NumberOfItems; i++)
            {
                RatingControlItem item = _items[i];

                if (item?.Label != null)
                    item.Label.FontSize = value;
            }
        }
        /// <summary>
        /// With SelectedValue 3 and five items, Inclusive checks items 1–3 and Exclusive checks
        /// only item 3. The loaders are wrapped in lambdas so a stream is opened only when an image
        /// first needs a source. Any other mode leaves the items unchanged.
        /// </summary>
        private void UpdateButtons()
        {
            if (!_items.Any())
                return;

            for (int i = 0; i < NumberOfItems; i++)
            {
                RatingControlItem item = _items[i];

                if (OverrideDefaultImages)
                {
                    switch (SelectionMode)
                    {
                        case RatingControlSelectionMode.Inclusive:
                            item.UpdateCheckedState(i + 1 <= SelectedValue, () => ImageSource.FromStream(checkedImageSourceLoader), () => ImageSource.FromStream(uncheckedImageSourceLoader));
                            break;
                        case RatingControlSelectionMode.Exclusive:
                            item.UpdateCheckedState(i + 1 == SelectedValue, () => ImageSource.FromStream(checkedImageSourceLoader), () => ImageSource.FromStream(uncheckedImageSourceLoader));
                            break;
                    }
                }
                else
                {
                    switch (SelectionMode)
                    {
                        case RatingControlSelectionMode.Inclusive:
                            item.UpdateCheckedState(i + 1 <= SelectedValue, () => ImageSource.FromStream(checkedImageSourceLoader), () => ImageSource.FromStream(uncheckedImageSourceLoader));
                            break;
                        case RatingControlSelectionMode.Exclusive:
                            item.UpdateCheckedState(i + 1 == SelectedValue, () => ImageSource.FromStream(checkedImageSourceLoader), () => ImageSource.FromStream(uncheckedImageSourceLoader));
                            break;
                    }
                }
            }
        }
        private void UpdateTextColor(Color value)
        {
            if (!_items.Any())
                return;

            for (int i = 0; i < NumberOfItems; i++)
            {
                RatingControlItem item = _items[i];

                if (item?.Label != null)
                    item.Label.TextColor = value;
            }
        }
        /// <summary>
        /// No thumbnails are requested; SetSource only uses the full-size loader.
        /// </summary>
        public bool AcceptsThumbnails => false;
        public Size MaxThumbnailSize => ThumbnailSizes.Zero;

        public void SetSource(string sourceName, Func<System.IO.Stream> sourceLoad, Func<ImageContainerThumbnail> thumbnailLoad, int index)
        {
            // Images that already have a Source keep it, because UpdateCheckedState fills only an
            // empty Source and only when the state changes.
            if (index == 0)
                checkedImageSourceLoader = sourceLoad;
            else
                uncheckedImageSourceLoader = sourceLoad;

            UpdateButtons();
        }

        /// <summary>
        /// The translation is stored for DrawControl. If the grid is already drawn, the label of
        /// the first column whose caption matches is updated, because IndexOf returns the first
        /// match.
        /// </summary>
        public void SetTranslation(string translatableText, string translation)
        {
            _translations[translatableText] = translation;

            if (drawn)
            {
                int index = _captions.IndexOf(translatableText);
                if (index >= 0 && index < _items.Count)
                    _items[index].Label.Text = translation;
            }
        }
    }

    /// <summary>
    /// Holds one column's stacked checked and unchecked images and its optional caption label.
    /// </summary>
    internal class RatingControlItem
    {
        /// <summary>
        /// The checked image starts hidden. IsChecked starts null, so the first UpdateCheckedState
        /// call always applies.
        /// </summary>
        public RatingControlItem(int column, double? width = null, double? height = null)
        {
            CheckedImage = GenerateImage(column, width, height);
            UncheckedImage = GenerateImage(column, width, height);
            CheckedImage.IsVisible = false;
        }

        public Xamarin.Forms.Image CheckedImage { get; set; }
        public Xamarin.Forms.Image UncheckedImage { get; set; }
        public bool? IsChecked { get; set; }
        public Label Label { get; set; }

        /// <summary>
        /// Places the image in its column, centered horizontally and aligned to the top.
        /// </summary>
        private Xamarin.Forms.Image GenerateImage(int column, double? width, double? height)
        {
            var img = new Xamarin.Forms.Image();
            img.HorizontalOptions = LayoutOptions.Center;
            img.VerticalOptions = LayoutOptions.Start;
            img.Aspect = Aspect.AspectFit;
            Grid.SetColumn(img, column);
            
            if(width.HasValue)
                img.WidthRequest = width.Value;

            if (height.HasValue)
                img.HeightRequest = height.Value;

            return img;
        }

        /// <summary>
        /// Acts only when the checked state changes, and loads each image's source lazily at most
        /// once.
        /// </summary>
        internal void UpdateCheckedState(bool isChecked, Func<ImageSource> checkedImageSource, Func<ImageSource> uncheckedImageSource)
        {
            if (IsChecked != isChecked)
            {
                IsChecked = isChecked;

                if (isChecked)
                {
                    CheckedImage.IsVisible = true;
                    UncheckedImage.IsVisible = false;

                    // Once a Source is set, later changes to the loader do not replace it.
                    if (CheckedImage.Source == null)
                        CheckedImage.Source = checkedImageSource?.Invoke();
                }
                else
                {
                    CheckedImage.IsVisible = false;
                    UncheckedImage.IsVisible = true;

                    if (UncheckedImage.Source == null)
                        UncheckedImage.Source = uncheckedImageSource?.Invoke();
                }
            }
        }
    }
}
