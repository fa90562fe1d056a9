namespace SyroVia.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using SyroVia.Common;
    using SyroVia.Data.Models;
    using SyroVia.Data.Repositories;
    using SyroVia.Localisation;
    using Dalrinor.Protobuf;
    using h = SyroVia.obfusc;

    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        public async Task<bool> SaveFormConsensus(XSaveMode saveMode, bool hasErrors)
        {
            var hasChanges = IsFormDirty();

            // Returns true with nothing saved when read-only, or when the mode is not SaveAndSeal
            // and either nothing changed or the mode is NeverSave. AlwaysSave always proceeds, even
            // without changes; SaveAndSeal always proceeds unless read-only.
            if (IsReadOnly || saveMode != XSaveMode.SaveAndSeal && ((!hasChanges || saveMode == XSaveMode.NeverSave) && saveMode != XSaveMode.AlwaysSave))
            {
                return true;
            }

            var doSave = true;

            if (saveMode == XSaveMode.NoSave)
            {
                // The action sheet must be shown on the main thread; RunOnMainThreadAsync yields a
                // task of the sheet's task, so Unwrap awaits the user's actual choice.
                var action = await ThreadHelper.RunOnMainThreadAsync(() => DialogService.DisplayActionSheet(
                    AppResources.CommonQuestion,
                    AppResources.Cancel,
                    null,
                    AppResources.Save,
                    AppResources.Undo
                )).Unwrap();

                // Only Cancel reports failure to the caller; any other answer, including a
                // dismissed sheet, counts as handled.
                if (string.Equals(action, AppResources.Cancel, StringComparison.Ordinal))
                {
                    return false;
                }

                // Anything other than Save, such as Undo, skips saving but still returns true.
                doSave = string.Equals(action, AppResources.Save, StringComparison.Ordinal);
            }

            if (!doSave)
            {
                return true;
            }

            // The first argument is true only for SaveAndSeal mode.
            if (await SaveInternalAsync(saveMode == XSaveMode.SaveAndSeal, false, hasErrors, saveMode) == false)
            {
                return false;
            }

            return true;
        }

#if SESSION_PROCESSING_OF_ANOTHER_APP_VERSION // ViewModelBase.ProcessSessionAsync exists nowhere in this app
        public override async Task<bool> ProcessSessionAsync()
        {
            // The current session is logged out before the base class re-establishes it.
            await SessionStateManager.Current.LogoutAsync(false);

            return await base.ProcessSessionAsync();
        }
#endif

        public async Task UpdateLayoutForDisplaySizeAsync(Size displaySize)
        {
            // Unchanged display sizes return early, before the semaphore, so repeated calls cost
            // nothing.
            if (ViewSize == displaySize)
            {
                return;
            }

            UpdateViewSize(displaySize);

            // Serialises layout updates so overlapping size changes cannot apply view sizes
            // concurrently.
            await _resizingRefreshSemaphore.WaitAsync();

            try
            {
                var viewSize = _displayService.GetViewSizeForDisplaySize(displaySize, _renderState.AvailableViewSizes);

                // Size.Zero is still applied, as is any size that differs from the current one.
                if (viewSize == Size.Zero || viewSize != _renderState.CurrentViewSize)
                {
                    await ApplyViewSizeAsync(displaySize, viewSize).ConfigureAwait(false);
                }
            }
            finally
            {
                _resizingRefreshSemaphore.Release();
            }
        }

        private async Task ApplyViewSizeAsync(Size displaySize, Size viewSize)
        {
            try
            {
                var viewState = await LoadAsync(displaySize, viewSize);

                await ThreadHelper.RunOnMainThreadAsync(() =>
                    RenderForm(viewState.Panels, viewState.BackgroundColor, viewState.HorizontalAlignment));
            }
            catch (Exception ex)
            {
                await ThreadHelper.RunOnMainThreadAsync(() => ShowErrorAsync(ex)).Unwrap();
            }
        }

        private async void ReloadForm()
        {
            await ApplyViewSizeAsync(ViewSize, _renderState.CurrentViewSize);
        }

        public async Task ShowErrorAsync(Exception error)
        {
            if (CurrentForm != null)
            {
                CurrentForm.Children.Clear();
            }

            var errorLayout = new StackLayout
            {
                BackgroundColor = _renderState.ErrorBackgroundColor,
                Spacing = 0d,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = ViewSize.Width,
                HeightRequest = ViewSize.Height,
                Padding = new Thickness(10d)
            };

            var titleLabel = new Label
            {
                Text = AppResources.GeneralError,
                FontSize = 25d,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            errorLayout.Children.Add(titleLabel);

            var messageLabel = new Label
            {
                Text = error.Message,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            errorLayout.Children.Add(messageLabel);

            // A report is stored only when the message differs from the previous error's, so
            // repeated identical failures are not saved again.
            if (!string.Equals(_loadException?.Message, error.Message, StringComparison.Ordinal))
            {
                var repository = new ErrorReportRepository();
                var session = SessionStateManager.Current;
                var report = new ErrorReport
                {
                    AdditionalContext = string.Format(h.aeo(1898924066), session.CurrentUser.UserId, session.CurrentRecord?.ServerRecordIndexId, session.DataState, session.SessionState),
                    ErrorMessage = error.ToString(),
                    Timestamp = DateTime.UtcNow
                };

                await repository.Save(report, true, true);
            }

            _renderState.Error = error;
            _loadException = error;

            var retryButton = new Button
            {
                Text = h.aeo(1898921838),
                HorizontalOptions = LayoutOptions.Center,
                Command = new Command(ReloadForm)
            };
            errorLayout.Children.Add(retryButton);

            // Clears the session's form references before the error layout replaces the form.
            SessionStateManager.Current.CurrentForm = null;
            SessionStateManager.Current.CurrentFormDataId = null;
            CurrentForm = errorLayout;
        }
    }
}
