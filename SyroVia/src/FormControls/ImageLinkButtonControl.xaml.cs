/*
 * A Grid control that shows a label over a background image, both chosen by an integer index, and
 * runs a supplied async callback when tapped. SetValue turns the incoming value into a 1-based
 * index, looks up the label text through patternList and translationList, asks the ImageController
 * to load the image for that index, and stores the raw value in ControlState. SetSource is the
 * IImageContainer entry point that sets backImage from a stream, and SetTranslation rewrites
 * dictionary entries so later lookups return translated text. When the label is blank the image is
 * tinted with the text colour.
 */
using FFImageLoading.Svg.Forms;

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Threading.Tasks;

using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using Dalrinor.Protobuf;

using SyroVia.Common;
using SyroVia.Controls;
using SyroVia.FormControls.Controllers;
using SyroVia.Imaging;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageLinkButtonControl : Grid, IImageContainer, ILinkButtonControl
    {
        private Color borderColor;

        private int currentIndex;

        private ControlState controlState;

        private bool isReadOnly;

        private ThemeController themeController;

        private int? zIndex;

        private int? cornerRadius;

        private readonly IList<string> patternList;

        private readonly Func<ControlState, object, Task> onNavigateToBarcodeScanner;

        private readonly IDictionary<string, string> translationList;

        private readonly ImageController imageController;

        /// <summary>
        /// ControlState is not set here, so it must be assigned before SetValue or a tap, since
        /// both read it.
        /// </summary>
        internal ImageLinkButtonControl(IImageLoader imageLoader, string serviceStub, IList<string> patternList, Func<ControlState, object, Task> onTapNavigateToBarcodeScanner)
        {
            InitializeComponent();

            GestureRecognizers.Add(new TapGestureRecognizer { Command = new AsyncCommand(TapNavigateToBarcodeScanner) });

            this.patternList = patternList;
            onNavigateToBarcodeScanner = onTapNavigateToBarcodeScanner;
            // Each distinct pattern starts mapped to itself, so untranslated text is shown until
            // SetTranslation replaces an entry. Distinct keeps ToDictionary from throwing on
            // repeated patterns.
            translationList = patternList.Distinct().ToDictionary(x => x, x => x);
            // The controller receives this control as its image target.
            imageController = new ImageController(imageLoader, serviceStub, this);
        }


        public TextAlignment HorizontalTextAlignment
        {
            get => nameLabel.HorizontalTextAlignment;
            set => nameLabel.HorizontalTextAlignment = value;
        }

        public TextAlignment VerticalTextAlignment
        {
            get => nameLabel.VerticalTextAlignment;
            set => nameLabel.VerticalTextAlignment = value;
        }

        public Color BorderColor
        {
            get => borderColor;
            set
            {
                if (this.borderColor == value)
                {
                    return;
                }

                borderColor = value;
                OnPropertyChanged(nameof(BorderColor));
            }
        }

        public ControlState ControlState
        {
            get => controlState;
            set => controlState = value;
        }

        public FontAttributes FontAttributes
        {
            get => nameLabel.FontAttributes;
            set => nameLabel.FontAttributes = value;
        }

        public string FontFamily
        {
            get => nameLabel.FontFamily;
            set => nameLabel.FontFamily = value;
        }

        public double FontSize
        {
            get => nameLabel.FontSize;
            set => nameLabel.FontSize = value;
        }

        public bool IsReadOnly
        {
            get => isReadOnly;
            set => isReadOnly = value;
        }

        public string Text
        {
            get => nameLabel.Text;
            // The tint depends on whether the text is blank, so setting the text also recomputes
            // it.
            set
            {
                nameLabel.Text = value;
                RecolorImage();
            }
        }

        public Color TextColor
        {
            get => nameLabel.TextColor;
            set
            {
                nameLabel.TextColor = value;
                RecolorImage();
            }
        }

        public ThemeController ThemeController
        {
            get => themeController;
            set => themeController = value;
        }

        public int? ZIndex
        {
            get => zIndex;
            set => zIndex = value;
        }

        public int? CornerRadius
        {
            get => cornerRadius;
            set => cornerRadius = value;
        }

        public string SendPushNotificationValue { get; set; }

        public object SetValue(object value)
        {
            // Null or empty becomes index 1, "3" becomes 3, and a non-numeric string such as "abc"
            // makes Convert.ToInt32 throw before any state changes.
            currentIndex = value == null || value.ToString() == string.Empty
                ? 1
                : Convert.ToInt32(value);

            this.Text = pattern(currentIndex);

            imageController.LoadImage(currentIndex);

            // ControlState keeps the value as given, not the parsed index.
            this.ControlState.Value = value;

            return value;
        }

        /// <summary>
        /// Maps a 1-based index to display text. With patternList ["A","B"], index 2 returns
        /// translationList["B"], while 0 or 3 return an empty string.
        /// </summary>
        private string pattern(int index)
        {
            if (index < 1 || index > patternList.Count)
            {
                return string.Empty;
            }

            index = Math.Max(1, index);

            return translationList[patternList[index - 1]];
        }

        public IDictionary<string, Func<object, object>> PropertyMappings => null;

        public string ValuePath => null;


        public bool AcceptsThumbnails => false;

        public Size MaxThumbnailSize => ThumbnailSizes.Zero;

        /// <summary>
        /// The thumbnail loader and index are ignored. A null name clears the image.
        /// </summary>
        public void SetSource(string sourceName, Func<Stream> sourceLoad, Func<ImageContainerThumbnail> thumbnailLoad, int index)
        {
            if (sourceName == null)
            {
                backImage.Source = null;
                return;
            }

            var extension = Path.GetExtension(sourceName);

            // The comparison is case-sensitive, so ".SVG" goes through the ordinary ImageSource
            // path.
            if (extension == ".svg")
            {
                backImage.Source = sourceLoad == null
                    ? null
                    : SvgImageSource.FromStream(sourceLoad);
            }
            else
            {
                backImage.Source = sourceLoad == null
                    ? null
                    : ImageSource.FromStream(sourceLoad);
            }
        }

        /// <summary>
        /// The indexer adds the key if it is missing, so translations for unknown texts are kept
        /// too. The label changes only when the current pattern is the one being translated.
        /// </summary>
        public void SetTranslation(string translatableText, string translation)
        {
            this.translationList[translatableText] = translation;
            // Index 0, which exists before any SetValue call, is treated as 1. An index above
            // patternList.Count leaves the label as it is, matching the empty label from SetValue.
            int index = Math.Max(1, currentIndex);
            if (index > patternList.Count)
            {
                return;
            }
            string translatableValue = patternList[index - 1];

            if (translatableValue == translatableText)
            {
                this.Text = translation;
            }
        }

        /// <summary>
        /// The callback gets the whole ControlState plus its ControlScope as a separate argument.
        /// </summary>
        private Task TapNavigateToBarcodeScanner() => onNavigateToBarcodeScanner(this.ControlState, this.ControlState.ControlScope);

        private void RecolorImage()
        {
            // A blank label tints the image with TextColor, and any text makes the tint
            // transparent.
            backImage.TintColor = string.IsNullOrWhiteSpace(this.Text)
                ? this.TextColor
                : Color.Transparent;
        }
    }
}
