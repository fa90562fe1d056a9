/*
 * Holds the display state of one menu entry: title, colours, status text, an image source and the
 * action to run when it is chosen. Most properties raise change notifications through SetProperty,
 * while ImageSource and NavigateAction are plain fields.
 */
using System;
using Xamarin.Forms;
using SyroVia.Common;

namespace SyroVia.ViewModels
{
    public class MenuItem : NotifyObject
    {
        public Color BackgroundColor { get { return backgroundColor; } set { SetProperty(ref backgroundColor, value, "BackgroundColor"); } }
        /// <summary>
        /// Constant true, so the status is always shown.
        /// </summary>
        public bool ShowStatus { get { return true; } }
        public string Status { get { return status; } set { SetProperty(ref status, value, "Status"); } }
        public Color StatusBackgroundColor { get { return statusBackgroundColor; } set { SetProperty(ref statusBackgroundColor, value, "StatusBackgroundColor"); } }
        public string Title { get { return title; } set { SetProperty(ref title, value, "Title"); } }
        public Color StatusTextColor { get { return statusTextColor; } set { SetProperty(ref statusTextColor, value, "StatusTextColor"); } }
        /// <summary>
        /// Raises no change notification, so set it before the item is bound.
        /// </summary>
        public object ImageSource { get { return imageSource; } set { imageSource = value; } }

        public Action NavigateAction { get { return navigateAction; } set { navigateAction = value; } }

        private Color backgroundColor;
        private string status;
        private Color statusBackgroundColor;
        private Color statusTextColor;
        private string title;
        private object imageSource;
        private Action navigateAction;
    }
}
