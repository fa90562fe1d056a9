/*
 * Backs an issue-report form. The user enters an error message and optional context and chooses
 * whether to attach logs. SubmitCommand saves the report through ErrorReportRepository, and
 * DoneCommand navigates away. The page to return to defaults to SettingsPage and can be replaced
 * through the ReturnViewType navigation argument. IsBusy and IsSubmitting are true while the save
 * runs, and HasSubmitted turns true once it completes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    public class ReportIssueViewModel : ViewModelBase
    {
        private string _additionalContext;
        private string _errorMessage;
        /// <summary>
        /// Logs are attached unless the user turns this off.
        /// </summary>
        private bool _includeLogs = true;
        private bool _hasSubmitted;
        private bool _isSubmitting;
        private readonly ICommand _doneCommand;
        private readonly ICommand _submitCommand;

        public ReportIssueViewModel()
        {
            _doneCommand = new AsyncCommand(HandleDone);
            _submitCommand = new AsyncCommand(HandleSubmit);
        }

        private Type _returnViewType = typeof(SettingsPage);

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // The default page stays when arguments is null, when the key is missing, or when its
            // value is not a Type.
            if (arguments?.TryGetValue(ArgumentNames.ReturnViewType, out var viewType) == true
                && viewType is Type type)
            {
                _returnViewType = type;
            }
            return base.SetArgumentsAsync(arguments);
        }

        public string AdditionalContext
        {
            get => _additionalContext;
            set => SetProperty(ref _additionalContext, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public bool HasSubmitted
        {
            get => _hasSubmitted;
            set => SetProperty(ref _hasSubmitted, value);
        }

        public bool IncludeLogs
        {
            get => _includeLogs;
            set => SetProperty(ref _includeLogs, value);
        }

        public bool IsSubmitting
        {
            get => _isSubmitting;
            set => SetProperty(ref _isSubmitting, value);
        }

        public ICommand DoneCommand => _doneCommand;

        public ICommand SubmitCommand => _submitCommand;

        public async Task HandleSubmit()
        {
            // Submission needs a message of at least 10 characters. A null message makes the
            // comparison false, so the command then does nothing.
            if (ErrorMessage?.Length >= 10)
            {
                IsBusy = true;
                IsSubmitting = true;

                var repository = new ErrorReportRepository();
                // Awaiting both tasks keeps the submitting state visible for at least two seconds,
                // even when the save finishes sooner.
                var delay = Task.Delay(TimeSpan.FromSeconds(2));
                var sending = repository.Save(new ErrorReport()
                {
                    AdditionalContext = AdditionalContext,
                    ErrorMessage = ErrorMessage,
                    Timestamp = DateTime.UtcNow
                }, false, IncludeLogs);
                // ConfigureAwait(true) returns to the UI context, as the bound properties below
                // are set afterwards. If the save throws, IsSubmitting and IsBusy are still reset.
                try
                {
                    await Task.WhenAll(delay, sending).ConfigureAwait(true);
                }
                finally
                {
                    IsSubmitting = false;
                    IsBusy = false;
                }
                // Reached only when the save completes. If the save throws, the exception leaves
                // after the finally block and HasSubmitted stays false.
                HasSubmitted = true;
            }
        }

        private Task HandleDone()
        {
            // Navigates whether or not a report was sent.
            return NavigationService.Current.NavigateToAsync(_returnViewType);
        }

        internal static class ArgumentNames
        {
            internal const string ReturnViewType = "ReturnViewType";
        }
    }
}
