/*
 * Provides an SVG cached image that can be recoloured with a solid tint, and a view cell that runs
 * a bound command when tapped. On the image, changing the source, the tint colour or the binding
 * context each rebuilds the transformation list, so the tint tracks the current source and colour.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Work;
using SyroVia.Common;

namespace SyroVia.Controls
{
	public class TintedSvgCachedImage : SvgCachedImage
	{
		public TintedSvgCachedImage()
		{
		}

		/// <summary>
		/// When the new value is an SvgImageSource it is copied into Source. Any other value leaves
		/// Source unchanged, but the transformations are still rebuilt against whatever Source
		/// currently holds.
		/// </summary>
		public new static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(ImageView), null, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
		{
			var image = bindable as TintedSvgCachedImage;
			var svgSource = newValue as SvgImageSource;

			if (svgSource != null)
				image.Source = svgSource;

			image.ReBuildInstructions();
		});

		[TypeConverter(typeof(ImageSourceConverter))]
		public new ImageSource ImageSource
		{
			get { return this.GetValue<ImageSource>(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		/// <summary>
		/// Any change to the tint colour triggers a rebuild, so the new colour takes effect on the
		/// next render.
		/// </summary>
		public static BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(TintedSvgCachedImage), null, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => (bindable as TintedSvgCachedImage).ReBuildInstructions());

		public Color TintColor
		{
			get { return (Color)this.GetValue(TintColorProperty); }
			set { SetValue(TintColorProperty, value); }
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Recomputes the tint from the current Source and TintColor whenever the binding
			// context changes.
			this.ReBuildInstructions();
		}

		/// <summary>
		/// Builds a new list on each call and replaces Transformations with it, so an earlier tint
		/// is dropped. The list is empty when Source is not SVG or the tint is Transparent or
		/// Default.
		/// </summary>
		private void ReBuildInstructions()
		{
			var ins = new List<ITransformation>();

			if (this.Source is SvgImageSource)
			{
				var t = this.TintColor;

				// Transparent or Default means no tint. Non-SVG sources are never tinted.
				if (t != Color.Transparent && t != Color.Default)
				{
					// Colour components are doubles from 0 to 1, so they are scaled to 0 to 255
					// and truncated. For example, R = 0.5 gives 127.
					ins.Add(new TintTransformation((int)(t.R * 255), (int)(t.G * 255), (int)(t.B * 255), (int)(t.A * 255))
					{
						EnableSolidColor = true
					});
				}
			}

			this.Transformations = ins;
		}
	}

	public class ViewCellEx : ViewCell
	{
		public new static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(ViewCellEx), null, BindingMode.TwoWay);
		public new static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ViewCellEx), null, BindingMode.TwoWay);

		public new System.Windows.Input.ICommand Command
		{
			get => (System.Windows.Input.ICommand)GetValue(CommandProperty);
			set { SetValue(CommandProperty, value); }
		}

		public new object CommandParameter
		{
			get => GetValue(CommandParameterProperty);
			set { SetValue(CommandParameterProperty, value); }
		}

		public ViewCellEx()
		{
			// Reads the parameter once and passes that same value to both CanExecute and Execute.
			// A null command, or CanExecute returning false, makes the tap do nothing.
			this.Tapped += (sender, args) =>
			{
				var parameter = this.CommandParameter;
				if (Command != null && Command.CanExecute(parameter))
				{
					Command.Execute(parameter);
				}
			};
		}
	}
}
