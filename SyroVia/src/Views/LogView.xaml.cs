/*
 * Log dialog whose view model events fade in a copied label for about two seconds or scroll the
 * list to a given entry.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using SyroVia.ViewModels;

namespace SyroVia.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LogView : DialogViewBase
{
    public LogView()
    {
        InitializeComponent();

        var viewModel = new LogViewModel();
        viewModel.Copied += OnLogCopiedHandler;
        // The compiler picks whichever overload matches this event's delegate type.
        viewModel.RequestShowEntry += OnLogCopiedHandler;

        ViewModel = viewModel;
    }

    bool OnCopiedLabelTimerElapsed()
    {
        CopiedLabel.FadeTo(0, 500);

        // Returning false stops the timer, so the fade-out runs once.
        return false;
    }

    void OnLogCopiedHandler(object sender, EventArgs e) => Device
        .BeginInvokeOnMainThread(() =>
        {
            CopiedLabel.FadeTo(1, 250);
            Device.StartTimer(TimeSpan.FromSeconds(2), OnCopiedLabelTimerElapsed);
        });

    void OnLogCopiedHandler(object sender, Common.EventArgs<string> e) => logListView
        .ScrollTo(e.Value, ScrollToPosition.End, true);
}
