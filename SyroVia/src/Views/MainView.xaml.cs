/*
 * Hosts the app's flyout page: the menu's view model raises a toggle event that opens or closes
 * the flyout, and each open or close notifies the menu and re-evaluates whether swipe gestures are
 * allowed.
 */
using System;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    public partial class MainView : FlyoutPage
    {
        public MainView()
        {
            // Menu exists only after InitializeComponent, so the subscription below must come
            // after this call.
            InitializeComponent();
            ((MenuViewModel) Menu.ViewModel).ToggleMenuEvent += MainView_ToggleMenuEvent;
        }

        private void MainView_ToggleMenuEvent(object sender, EventArgs<bool> e)
        {
            this.IsPresented = e.Value;
        }

        private void MainView_IsPresentedChanged(object sender, EventArgs e)
        {
            // Swipe gestures stay enabled only while the session state is Running, checked again
            // on every open and close.
            if (IsPresented)
            {
                IsGestureEnabled = SessionStateManager.Current.SessionState == SessionState.Running;
                this.Menu.OnMenuOpening();
            }
            else
            {
                this.Menu.OnMenuClosing();
                IsGestureEnabled = SessionStateManager.Current.SessionState == SessionState.Running;
            }
        }
    }
}
