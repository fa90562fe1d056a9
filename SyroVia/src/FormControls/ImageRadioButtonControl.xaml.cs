/*
 * A Frame control that acts as one radio-style member of a named group, showing a label and one of
 * two images depending on its checked state. IsChecked is a two-way bindable property whose change
 * callback reports the new value through onValueChanged, notifies the group controller and swaps
 * the image. SetState and SetValue change the state with onValueChanged suppressed, so values set
 * from code are not echoed back as user changes. Assigning ControlState registers the control with
 * its group controller. SetSource supplies the checked image at index 0 and the unchecked image at
 * any other index, and nothing is drawn until both are present.
 */
using Syncfusion.SfImageEditor.XForms;
using System;
using System.Collections.Generic;
using System.IO;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Dalrinor.Protobuf;

using SyroVia.Common;
using SyroVia.FormControls.Controllers;
using SyroVia.Imaging;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImageRadioButtonControl : Frame, IGroupMember, IImageContainer, IEditable, ITranslatable
    {
        /// <summary>
        /// Xamarin.Forms calls propertyChanged only when the stored value actually differs, so the
        /// handler runs once per real toggle.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            propertyName: nameof(IsChecked),
            returnType: typeof(bool),
            declaringType: typeof(ImageRadioButtonControl),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((ImageRadioButtonControl)bindable).RaiseCheckedStateChanged());

        private Color backgroundColor;

        private Func<Stream> stream;

        private ControlState controlState;

        private readonly IGroupMemberController groupMemberController;

        private readonly Action<IValueProvider, ControlState, object> onValueChanged;

        /// <summary>
        /// True only while SetState runs. It silences onValueChanged but not the group notification
        /// or the image swap.
        /// </summary>
        private bool suppressUpdates;

        private Func<Stream> secondStream;

        private ThemeController themeController;

        private int? zIndex;

        private readonly string groupName;

        /// <summary>
        /// Init must run after InitializeComponent because it positions the XAML-created backImage
        /// and nameLabel.
        /// </summary>
        public ImageRadioButtonControl(IGroupMemberController groupMemberController, string groupName, Action<IValueProvider, ControlState, object> onValueChanged, XAlignment alignment, Thickness padding)
		{
			InitializeComponent();

            this.groupMemberController = groupMemberController;
            this.groupName = groupName;
            this.onValueChanged = onValueChanged;

            Init(alignment, padding);
        }


        public bool IsChecked
        {
            get => this.GetValue<bool>(IsCheckedProperty);
            set
            {
                if (this.IsChecked != value)
                {
                    SetValue(IsCheckedProperty, value);
                }
            }
        }

        public ControlState ControlState
        {
            get => controlState;
            set
            {
                controlState = value;
                // Every assignment calls RegisterMember, so setting ControlState again registers
                // again.
                groupMemberController.RegisterMember(this);
            }
        }

        public bool IsReadOnly
        {
            // Read-only is the inverse of IsEnabled, which also stops the tap handler from being
            // reached.
            get => !IsEnabled;
            set => IsEnabled = !value;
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
            // Frame stores the radius as a float, so 4.7 reads back as 4. Setting null stores 0.
            get => (int)base.CornerRadius;
            set
            {
                base.CornerRadius = value ?? default;
                OnPropertyChanged(nameof(CornerRadius));
            }
        }

        public object SetValue(object value)
        {
            // Only a boxed bool changes the state. Anything else, such as the string "true",
            // returns the current IsChecked unchanged.
            bool ret = value is bool isChecked
                ? SetState(isChecked, true)
                : this.IsChecked;

            return ret;
        }

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                var map = new Dictionary<string, Func<object, object>>();
                string name = this.ControlState.ControlName;
                // Maps the value under the control's name to true only for a boxed true. Null or
                // any other value becomes false.
                map[name] = _ => _ is bool v && v;

                return map;
            }
        }

        public string ValuePath => this.ControlState.ControlName;

        public FontAttributes FontAttributes { get => nameLabel.FontAttributes; set => nameLabel.FontAttributes = value; }

        public string FontFamily { get => nameLabel.FontFamily; set => nameLabel.FontFamily = value; }

        public double FontSize { get => nameLabel.FontSize; set => nameLabel.FontSize = value; }

        public Color TextColor { get => nameLabel.TextColor; set => nameLabel.TextColor = value; }

        public void SetTranslation(string translatableText, string translation)
        {
            // "Deactivated" in any casing blanks the label. The translatableText argument is not
            // used.
            if (translation.ToLower() == "deactivated")
            {
                translation = string.Empty;
            }

            nameLabel.Text = translation;
        }

        public string GroupName => groupName;

        /// <summary>
        /// The flag is set before IsChecked so the change callback skips onValueChanged, and
        /// cleared afterwards. ControlState.Value is written even if the state did not change.
        /// </summary>
        public bool SetState(bool isChecked, bool suppressUpdates)
        {
            this.suppressUpdates = suppressUpdates;
            this.IsChecked = isChecked;
            this.ControlState.Value = isChecked;
            this.suppressUpdates = false;
            return this.IsChecked;
        }

        private void RaiseCheckedStateChanged()
        {
            if (!suppressUpdates)
            {
                onValueChanged(this, this.ControlState, this.IsChecked);
            }

            // The group is notified on every change in both directions, including suppressed ones.
            groupMemberController.OnMemberStateChange(this, this.IsChecked);

            RecolorImage();
        }

        private void RecolorImage()
        {
            // Both images are needed. With only one loaded the image stays empty.
            if (stream is null || secondStream is null)
            {
                backImage.Source = null;
                return;
            }

            backImage.Source = ImageSource.FromStream(this.IsChecked ? stream : secondStream);
        }

        /// <summary>
        /// CenterCenter leaves the image placement from XAML. An unknown alignment puts the image
        /// at the start and adds 20 to the left padding, so a left padding of 5 becomes 25.
        /// </summary>
        private void Init(XAlignment alignment, Thickness padding)
        {
            if (alignment == XAlignment.ImgToRight) // right
            {
                backImage.HorizontalOptions = LayoutOptions.End;
                nameLabel.HorizontalOptions = LayoutOptions.Start;
                nameLabel.Padding = padding;
            }
            else if (alignment == XAlignment.ImgToLeft) //left
            {
                backImage.HorizontalOptions = LayoutOptions.Start;
                nameLabel.HorizontalOptions = LayoutOptions.End;
                nameLabel.Padding = padding;
            }
            else if (alignment == XAlignment.CenterCenter) // center
            {
                nameLabel.HorizontalOptions = LayoutOptions.Center;
                nameLabel.Padding = padding;
            }
            else // default to left
            {
                backImage.HorizontalOptions = LayoutOptions.Start;
                nameLabel.Padding = new Thickness(20 + padding.Left, padding.Top, padding.Right, padding.Bottom);
            }
        }

        /// <summary>
        /// A tap can only check the control. Unchecking has to come from SetState, SetValue or a
        /// binding.
        /// </summary>
        private void OnTapGestureRecognizerTapped(object sender, EventArgs e)
        {
            if (!IsChecked)
            {
                IsChecked = true;
            }
        }

        public bool AcceptsThumbnails => false;

        public Size MaxThumbnailSize => ThumbnailSizes.Zero;

        /// <summary>
        /// Index 0 stores the checked image and any other index the unchecked one. The image is
        /// refreshed after each call.
        /// </summary>
        public void SetSource(string sourceName, Func<Stream> sourceLoad, Func<ImageContainerThumbnail> thumbnailLoad, int index)
        {
            if (index == 0)
            {
                stream = sourceLoad;
            }
            else
            {
                secondStream = sourceLoad;
            }

            RecolorImage();
        }
    }
}
