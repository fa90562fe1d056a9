/*
 * Shows a PDF inside a framed viewer. SetValue passes the incoming value to an image controller
 * that was given this control as its image container. SetSource is where a stream loader arrives,
 * and the stream it opens goes to the viewer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SyroVia.FormControls
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class PdfControl : Xamarin.Forms.Frame, IFormControl, Imaging.IImageContainer
	{
		Xamarin.Forms.Color textColor;
		readonly Controllers.ImageController imageController;

		internal PdfControl(Imaging.IImageLoader imageLoader, string uploadDirectory)
		{
			InitializeComponent();
			// The controller receives this control as the container it loads into, so it needs the
			// loader and upload directory at construction.
			imageController	=	new Controllers.ImageController(imageLoader, uploadDirectory, this);
		}


		#region IFormControl Definition
		public ControlState ControlState { get; set; }
		public Xamarin.Forms.FontAttributes FontAttributes { get; set; }
		public string FontFamily { get; set; }
		public double FontSize { get; set; }
		public bool IsReadOnly { get { return !IsEnabled; } set { IsEnabled = !value; } }
		public Xamarin.Forms.Color TextColor
		{
			get { return textColor; }
			set { textColor = value; OnPropertyChanged(nameof(TextColor)); }
		}
		public ThemeController ThemeController { get; set; }
		public int? ZIndex { get; set; }
		public int? CornerRadius
		{
			get
			{
				return (int)base.CornerRadius;
			}

			set
			{
				// A null radius becomes 0 on the frame, so the getter then returns 0, never null,
				// and it truncates the frame's float radius to an int.
				base.CornerRadius = value.GetValueOrDefault();
			}
		}
		#endregion
		public object SetValue(object value)
		{
			return imageController.LoadImage(value);
		}

		/// <summary>
		/// Thumbnails are declined, and the maximum thumbnail size reported is zero.
		/// </summary>
		public bool AcceptsThumbnails { get { return false; } }
		public Xamarin.Forms.Size MaxThumbnailSize { get { return Imaging.ThumbnailSizes.Zero; } }
		public void SetSource(string sourceName, Func<Stream> sourceLoad, Func<Imaging.ImageContainerThumbnail> thumbnailLoad, int index)
		{
			// A null loader leaves the viewer with a null stream; the name, thumbnail loader and
			// index are not used.
			pdfViewer.InputFileStream	=	sourceLoad?.Invoke();
		}
	}
}
