// Stand-in for Syncfusion.SfImageEditor.XForms toolbar settings and items: the toolbar's items, hidden items and height, and its item-selected event.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfImageEditor.XForms
{
    public class ToolbarSettings
    {
        public ObservableCollection<FooterToolbarItem> ToolbarItems { get; } = new ObservableCollection<FooterToolbarItem>();

        public HashSet<string> HiddenItems { get; } = new HashSet<string>();

        public double HeaderToolbarHeight { get; set; }

        public event EventHandler<ToolbarItemSelectedEventArgs> ToolbarItemSelected;

        /// <summary>
        /// What a user's tap on <paramref name="item"/> does: raises ToolbarItemSelected.
        /// </summary>
        public void TapToolbarItem(FooterToolbarItem item)
        {
            ToolbarItemSelected?.Invoke(this, new ToolbarItemSelectedEventArgs(item));
        }
    }

    public class FooterToolbarItem
    {
        public string Name { get; set; }

        public ImageSource Icon { get; set; }
    }

    public class ToolbarItemSelectedEventArgs : EventArgs
    {
        public ToolbarItemSelectedEventArgs(FooterToolbarItem toolbarItem)
        {
            ToolbarItem = toolbarItem;
        }

        public FooterToolbarItem ToolbarItem { get; }
    }
}
