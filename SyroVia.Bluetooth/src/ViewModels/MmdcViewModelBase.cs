/*
 * Shared base for the option dialogs: holds the device being configured and the flag that lets
 * dialog buttons run one action at a time. SetArgumentsAsync takes the device from the navigation
 * arguments, OnAppearing re-enables the buttons, and Done dismisses the dialog under the same
 * gate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using SyroVia.Data.Models;
using SyroVia.ViewModels;

namespace SyroVia.Bluetooth.ViewModels
{
  /// <summary>
  /// Base dialog view model for Mmdc.
  /// </summary>
  public abstract class MmdcViewModelBase : DialogViewModelBase, IDisposable
  {
    private IBleDevice selectedDevice;
    private bool disposed = false;
    private ICommand doneCommand;
    /// <summary>
    /// Starts true so buttons work before the first OnAppearing.
    /// </summary>
    private bool areButtonsEnabled = true;

    //
    // Constructors
    //
    public MmdcViewModelBase()
    {
      DoneCommand = new Command(CancelDialog);
    }

    //
    // Properties.
    //
    // Commands
    public ICommand DoneCommand { get { return doneCommand; } set { doneCommand = value; } }

    public IBleDevice SelectedDevice { get { return selectedDevice; } set { SetProperty(ref selectedDevice, value); } }
    public bool AreButtonsEnabled { get { return areButtonsEnabled; } set { SetProperty(ref areButtonsEnabled, value); } }

    //
    // Property methods.
    //
    public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
    {
      // A missing key leaves SelectedDevice unchanged; a present value must be a BleDevice or
      // null, otherwise the cast throws InvalidCastException.
      if (arguments.ContainsKey(bd.rr(-1123289483)))
      {
        SelectedDevice = (BleDevice)arguments[bd.rr(-1123289483)];
      }
      return base.SetArgumentsAsync(arguments);
    }

    public override void OnAppearing()
    {
      base.OnAppearing();
      // Turns the gate back on each time the page shows, including after CancelDialog left it off.
      AreButtonsEnabled = true;
    }

    //
    // Command methods
    //
    private void CancelDialog()
    {
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        // Stays false after dismissal until OnAppearing runs again.
        AreButtonsEnabled = false;

        Dismiss();
      }
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        // Only sets the flag; later calls do nothing.
        disposed = true;
      }
    }

    #region IDisposable
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
