/*
 * Drives the landing screen's state and commands. State comes either from the navigation argument
 * or from a LandingViewStateMessage received through MessagingCenter. Each real change to State
 * raises change notifications for the three Show flags the view binds to. The commands add a
 * record through the session manager, broadcast a request to toggle record selection, or store an
 * error report and replace the displayed message.
 */
namespace SyroVia.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  using System.Windows.Input;
  using Xamarin.CommunityToolkit.ObjectModel;
  using Xamarin.Forms;
  using SyroVia.Data.Models;
  using SyroVia.Data.Repositories;
  using SyroVia.Localisation;
  using SyroVia.Messages;

  public class LandingViewModel : ViewModelBase
  {
    internal static class ArgumentNames
    {
      internal const string State = nameof(State);
    }

    private bool reportSent;
    private string showNoRecordsAndNoCreateMessage = AppResources.ShowNoRecordsAndNoCreateMessage;
    private LandingViewModelState state;
    private readonly ICommand addRecordCommand;
    private readonly ICommand reportErrorCommand;
    private readonly ICommand selectRecordCommand;

    public LandingViewModel()
    {
      this.addRecordCommand = new AsyncCommand(this.AddRecordCommand_Executed);
      this.reportErrorCommand = new AsyncCommand(this.ReportErrorCommand_Executed);
      // Select does no work itself. It sends a ToggleRecordSelectionMessage carrying true, using
      // the message type's name as the key.
      this.selectRecordCommand = new Command(() => MessagingCenter.Send(new ToggleRecordSelectionMessage(true), nameof(ToggleRecordSelectionMessage)));
      // With this subscription, State can change from outside at any time, not only through
      // SetArgumentsAsync.
      MessagingCenter.Subscribe<LandingViewStateMessage>(this, MessageKeys.LandingViewState, message => this.State = message.State);
    }

    public ICommand AddRecordCommand => this.addRecordCommand;

    public LandingViewModelState State
    {
      get => state;
      set
      {
        // The Show flags are computed from state, so they are raised again only when SetProperty
        // reports a change. Assigning the same state again raises nothing.
        if (this.SetProperty(ref state, value))
        {
          OnPropertyChanged(nameof(this.ShowNoRecordsAndCreate));
          OnPropertyChanged(nameof(this.ShowNoRecordsAndNoCreate));
          OnPropertyChanged(nameof(this.ShowMultipleRecordsAndNoDefault));
        }
      }
    }

    public ICommand ReportErrorCommand => this.reportErrorCommand;

    public ICommand SelectRecordCommand => this.selectRecordCommand;

    public bool ShowMultipleRecordsAndNoDefault => state == LandingViewModelState.MultipleRecordsAndNoDefault;

    public bool ShowNoRecordsAndCreate => state == LandingViewModelState.NoRecordsAndCreate;

    public bool ShowNoRecordsAndNoCreate => state == LandingViewModelState.NoRecordsAndNoCreate;

    public bool ReportSent
    {
      get => reportSent;
      set => this.SetProperty(ref reportSent, value);
    }

    public string ShowNoRecordsAndNoCreateMessage
    {
      get => showNoRecordsAndNoCreateMessage;
      set => this.SetProperty(ref showNoRecordsAndNoCreateMessage, value);
    }

    public string CreateRecord => AppResources.CreateRecordTitle + AppSettings.RecordTitle;

    public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
    {
      if (arguments != null && arguments.ContainsKey(ArgumentNames.State))
      {
        // The value is unboxed directly rather than pattern-checked, so a null entry under this
        // key throws instead of being skipped.
        this.State = (LandingViewModelState)arguments[ArgumentNames.State];
      }

      return base.SetArgumentsAsync(arguments);
    }

    private Task AddRecordCommand_Executed()
    {
      // The session manager's task is returned directly, so AsyncCommand awaits the record
      // creation.
      return SessionStateManager.Current.AddRecordAsync(null, recordTypeId: 0);
    }

    private Task ReportErrorCommand_Executed()
    {
      // Because the Data Download has not been run, the system is likely broken.
      var repository = new ErrorReportRepository();
      // ReportSent and the message are set before Save is called, so the view updates at once
      // without waiting for the save to finish.
      this.ReportSent = true;
      // The message template gets the local time, while the stored report below is stamped with
      // UTC.
      this.ShowNoRecordsAndNoCreateMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, AppResources.NoCreateRecordReportSent, DateTime.Now);
      return repository.Save(new ErrorReport() { ErrorMessage = "Data Download failed to validate for the current user.", Timestamp = DateTime.UtcNow }, true, true);
    }
  }
}
