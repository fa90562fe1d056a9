namespace SyroVia.ViewModels
{
  using System;
  using System.Globalization;
  using System.Windows.Input;
  using Xamarin.Forms;
  using SyroVia.Common;
  using SyroVia.Data.Models;
  using SyroVia.Localisation;

  /// <summary>
  /// Drives the inactivity overlay: shows a countdown that ticks once per second until the user
  /// taps.
  /// </summary>
  internal class InactivityViewModel : NotifyObject
  {
    private string actionMessage;
    private bool isRunning;
    private string message;
    private TimeSpan countdown;
    private string timeRemaining;

    public InactivityViewModel()
    {
      this.TapCommand = new Command(this.TapCommand_Executed);
    }

    public string ActionMessage
    {
      get => actionMessage;
      set => this.SetProperty(ref actionMessage, value);
    }

    public bool IsRunning
    {
      get => isRunning;
      set => this.SetProperty(ref isRunning, value);
    }

    public string Message
    {
      get => message;
      set => this.SetProperty(ref message, value);
    }

    public ICommand TapCommand { get; }

    public string TimeRemaining
    {
      get => timeRemaining;
      set => this.SetProperty(ref timeRemaining, value);
    }

    /// <summary>
    /// The first value is shown at once and decremented ahead of the first tick; e.g. one minute
    /// shows 1 minutes, 0 seconds, then 0 minutes, 59 seconds after one second.
    /// </summary>
    internal void StartCountdown(TimeSpan timeRemaining)
    {
      this.IsRunning = true;
      countdown = timeRemaining;
      this.Message = AppResources.InactivityMessage;
      this.ActionMessage = Device.Idiom == TargetIdiom.Desktop ? AppResources.InactivityClickToContinue : AppResources.InactivityTapToContinue;
      this.TimeRemaining = string.Format(CultureInfo.CurrentCulture, AppResources.InactivityTimeRemaining, (int)countdown.TotalMinutes, countdown.Seconds);
      countdown = countdown.Subtract(TimeSpan.FromSeconds(1));

      // This is a way to prevent this timer from running on an App Resume.
      // We won't get here on resume, but if there is a lapse in time
      // between calling this method and it getting run, it will allow the event
      // handler to be removed and the assigned to the command, crashing the app.
      Device.BeginInvokeOnMainThread(() =>
      {
        // The timer stops only when run returns false, which happens after a tap clears IsRunning.
        Device.StartTimer(TimeSpan.FromSeconds(1), run);
      });
    }

    private bool run()
    {
      // Returning false ends the platform timer; there is no other way to cancel it.
      if (!this.IsRunning)
      {
        return false;
      }

      this.TimeRemaining = string.Format(CultureInfo.CurrentCulture, AppResources.InactivityTimeRemaining, (int)countdown.TotalMinutes, countdown.Seconds);
      // Nothing stops the count at zero, so it keeps going below zero until IsRunning is cleared.
      countdown = countdown.Subtract(TimeSpan.FromSeconds(1));
      return true;
    }

    private void TapCommand_Executed()
    {
      // Clearing IsRunning stops the timer at its next tick, at most a second later.
      this.IsRunning = false;
      ActivityMonitor.Current.NotifyActivity(UserActivityType.None);
    }
  }
}
