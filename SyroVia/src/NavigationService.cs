using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.ViewModels;
using SyroVia.Views;

namespace SyroVia
{
    /// <summary>
    /// Navigation service.
    /// </summary>
    public sealed class NavigationService
    {
        private static NavigationService instance;

        private static object padlock = new object();

        private INavigation navigation;

        /// <summary>
        /// Prevents a default instance of the <see cref="NavigationService"/> class from being created.
        /// </summary>
        private NavigationService()
        {
        }

        /// <summary>
        /// Gets the current instance.
        /// </summary>
        /// <value>The current.</value>
        public static NavigationService Current
        {
            // Double-checked locking: the lock is taken only while no instance exists yet.
            get
            {
                // Lock only once.
                if (instance == null)
                {
                    lock (padlock)
                    {
                        // Check again to make sure no other instances have been created whilst waiting.
                        if (instance == null)
                        {
                            // Create a new instance
                            instance = new NavigationService();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Gets the current modal view.
        /// </summary>
        /// <value>The current modal view.</value>
        public ViewBase CurrentModalView => this.navigation.ModalStack.LastOrDefault() as ViewBase;

        /// <summary>
        /// Gets the current navigation view.
        /// </summary>
        /// <value>The current navigation view.</value>
        public ViewBase CurrentNavigationView => this.navigation.NavigationStack.LastOrDefault() as ViewBase;

        /// <summary>
        /// Gets the current view.
        /// </summary>
        /// <value>The current view.</value>
        public ViewBase CurrentView => (this.navigation.ModalStack.LastOrDefault() ?? this.navigation.NavigationStack.LastOrDefault()) as ViewBase;

        /// <summary>
        /// Initialises the service with the main page.
        /// </summary>
        /// <param name="mainPage">Main page.</param>
        internal void Initialise(Page mainPage)
        {
            // On re-initialisation the pages of the previous root are stopped and disposed before
            // the main page is replaced.
            if (this.navigation != null)
            {
                this.DisposePages(this.navigation.ModalStack, true);
                this.DisposePages(this.navigation.NavigationStack, true);
            }

            Application.Current.MainPage = mainPage;

            // With a flyout page, navigation goes through its detail page so the flyout menu
            // itself stays put.
            if (mainPage is FlyoutPage flyoutPage)
            {
                this.navigation = flyoutPage.Detail.Navigation;
            }
            else
            {
                this.navigation = mainPage.Navigation;
            }
        }

        /// <summary>
        /// Navigates to view on the main thread.
        /// </summary>
        /// <param name="viewType">View type.</param>
        /// <param name="arguments">Arguments.</param>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        /// <param name="recycleMatchingView">If set to <c>true</c> recycle matching view.</param>
        internal void NavigateOnMainThread(Type viewType, IDictionary<string, object> arguments = null, bool animated = false, bool recycleMatchingView = false)
        {
            LogService.Debug($"Navigation to on main thread: {viewType.Name}");

            // Fire and forget; errors are logged inside NavigateToAsync.
            ThreadHelper.RunOnMainThread(() => this.NavigateToAsync(viewType, arguments, animated, recycleMatchingView));
        }

        /// <summary>
        /// Navigates to the specified view.
        /// </summary>
        /// <returns>Task.</returns>
        /// <param name="viewType">View type.</param>
        /// <param name="arguments">Arguments.</param>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        /// <param name="recycleMatchingView">If set to <c>true</c> recycle matching view.</param>
        public async Task NavigateToAsync(Type viewType, IDictionary<string, object> arguments = null, bool animated = false, bool recycleMatchingView = false)
        {
            LogService.Debug($"Entering NavigateToAsync: {viewType.Name}");

            try
            {
                Page view = null;
                var recycled = false;

                if (recycleMatchingView)
                {
                    // Recycling only checks the root of the navigation stack, so a matching view
                    // higher up is never reused and a fresh instance is created.
                    if (this.navigation.NavigationStack.FirstOrDefault()?.GetType() == viewType)
                    {
                        view = this.navigation.NavigationStack.FirstOrDefault();
                        recycled = true;
                    }
                }

                if (view == null)
                {
                    // The view type needs a public parameterless constructor, or the failure is
                    // only logged below.
                    view = (Page)Activator.CreateInstance(viewType);
                }

                // A recycled view keeps its stacks as they are; only a fresh navigation tears down
                // every existing page first.
                if (!recycled)
                {
                    this.DisposePages(this.navigation.ModalStack, true);
                    this.DisposePages(this.navigation.NavigationStack, true);
                }

                var viewBase = view as ViewBase;
                if (viewBase != null)
                {
                    // Arguments are applied before the page is pushed, so the view has its data
                    // before it appears; a recycled view gets the new arguments in place.
                    await viewBase.SetArgumentsAsync(arguments);
                }
                else
                {
                    view.SetNavigationArgs(arguments);
                }

                if (!recycled)
                {
                    if (this.navigation.ModalStack.Any())
                    {
                        var oldPages = this.navigation.ModalStack.ToList();
                        // Pops as many modals as were open when the loop began, one at a time.
                        for (int i = 0; i < oldPages.Count; i++)
                        {
                            var poppedPage = await this.navigation.PopModalAsync(animated);
                            this.DisposePages(poppedPage);
                        }
                    }

                    if (this.navigation.NavigationStack.Any())
                    {
                        // The new page is pushed before the old ones are removed so the stack is
                        // never empty while it changes.
                        await this.navigation.PushAsync(view, animated);

                        // Pop all underlying pages
                        var pages = this.navigation.NavigationStack.ToList();
                        // Removes each page of the snapshot in turn, oldest first, so the new
                        // page, last in the list, stays as the only root.
                        for (var i = 0; i < pages.Count - 1; i++)
                        {
                            var page = pages[i];
                            this.navigation.RemovePage(page);
                            this.DisposePages(page);
                        }
                    }
                    else
                    {
                        await this.navigation.PushAsync(view, animated);
                    }
                }
            }
            catch (Exception e)
            {
                LogService.Error($"Failed to navigate to view: {viewType.Name}", e);
            }
        }

        /// <summary>
        /// Shows the dialog view asynchronously.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="arguments">Arguments.</param>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public async Task<bool> ShowAsync<T>(IDictionary<string, object> arguments = null, bool animated = true)
            where T : IDialogView
        {
            var taskComplete = new TaskCompletionSource<bool>();

            void OnDismissed(object s, EventArgs<IDialogResult> t)
            {
                // The result fires at most once; later result changes after completion are ignored
                // so the dialog is not popped twice.
                if (taskComplete.Task.IsCanceled || taskComplete.Task.IsCompleted || taskComplete.Task.IsFaulted)
                {
                    return;
                }

                // Not awaited: the result is set straight away while the modal pop runs on.
                this.DismissAsync(animated);
                // A null result counts as cancelled, a non-null one as accepted.
                taskComplete.SetResult(t.Value != null);
            }

            Page page = null;

            try
            {
                var dialog = Activator.CreateInstance<T>();
                page = dialog as Page;

                dialog.ResultChanged += OnDismissed;

                await dialog.SetArgumentsAsync(arguments ?? new Dictionary<string, object>());

                await this.navigation.PushModalAsync(page, animated);

                return await taskComplete.Task;
            }
            catch (Exception e)
            {
                LogService.Error($"Failed to show dialog: {typeof(T).Name}", e);

                // The source was never completed on this path, so faulting it here stops a late
                // result from being delivered.
                taskComplete.SetException(e);
            }
            finally
            {
                // Runs after the awaited result too, so the dialog page is disposed whether it was
                // dismissed normally or failed.
                this.DisposePages(page);
            }

            // Reached only after an exception; callers get false rather than an error.
            return false;
        }

        /// <summary>
        /// Shows the dialog view asynchronously.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="arguments">Arguments.</param>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <typeparam name="U">The 2nd type parameter.</typeparam>
        public async Task<U> ShowAsync<T, U>(IDictionary<string, object> arguments = null, bool animated = true)
            where T : IDialogView
            where U : IDialogResult
        {
            var taskComplete = new TaskCompletionSource<U>();

            void OnDismissed(object s, EventArgs<IDialogResult> t)
            {
                if (taskComplete.Task.IsCanceled || taskComplete.Task.IsCompleted || taskComplete.Task.IsFaulted)
                {
                    return;
                }

                this.DismissAsync(animated);
                // The result is cast to U, so a dialog reporting a different result type throws
                // inside the handler.
                taskComplete.TrySetResult((U)t.Value);
            }

            Page page = null;

            try
            {
                var dialog = Activator.CreateInstance<T>();
                page = dialog as Page;

                dialog.ResultChanged += OnDismissed;

                await dialog.SetArgumentsAsync(arguments ?? new Dictionary<string, object>());

                await this.navigation.PushModalAsync(page, animated);

                return await taskComplete.Task;
            }
            catch (Exception e)
            {
                LogService.Error($"Failed to show dialog: {typeof(T).Name}", e);

                taskComplete.SetException(e);
            }
            finally
            {
                this.DisposePages(page);
            }

            // Reached only after an exception; callers get the default value of U.
            return default;
        }

        public async Task DismissAsync(bool animated = true)
        {
            // Pops whatever modal is on top, not a particular dialog.
            var dismissedView = await this.navigation.PopModalAsync(animated);
            this.DisposePages(dismissedView);
        }

        public void ShowPopup(Popup popup)
        {
            this.navigation.ShowPopup(popup);
        }

        public Task<TResult> ShowPopupAsync<TResult>(Popup<TResult> popup)
        {
            return this.navigation.ShowPopupAsync(popup);
        }

        /// <summary>
        /// Shows the overlay.
        /// </summary>
        /// <returns>The overlay.</returns>
        public Task ShowOverlay()
        {
            // No second overlay is stacked over one already showing, and none is shown while media
            // loads.
            if (SessionStateManager.Current.LoadingMedia ||
                this.CurrentView is OverlayView)
            {
                return Task.CompletedTask;
            }

            // Not animated so the overlay appears at once; the task finishes only when the overlay
            // is dismissed.
            return this.ShowAsync<OverlayView>(null, false);
        }

        /// <summary>
        /// Removes the overlay.
        /// </summary>
        public void RemoveOverlay()
        {
            (this.CurrentView as OverlayView)?.Dismiss();
        }

        /// <summary>
        /// Disposes the pages.
        /// </summary>
        /// <param name="page">Page.</param>
        private void DisposePages(Page page)
        {
            // A disposable page is trusted to clean up its own view model; otherwise only the view
            // model is disposed.
            if (page is IDisposable disposable)
            {
                disposable.Dispose();
            }
            else if (page.BindingContext is IDisposable disposableViewModel)
            {
                disposableViewModel.Dispose();
            }
        }

        /// <summary>
        /// Disposes the pages.
        /// </summary>
        /// <param name="stack">Stack.</param>
        /// <param name="dismissAll">If set to <c>true</c> dismiss all.</param>
        private void DisposePages(IReadOnlyList<Page> stack, bool dismissAll)
        {
            foreach (var view in stack)
            {
                if (view is ViewBase viewBase)
                {
                    // Every page in the stack is told to stop its activity, even when it is not
                    // disposed.
                    viewBase.OnStopActivity();
                }

                if (!dismissAll)
                {
                    continue;
                }

                this.DisposePages(view);
            }
        }
    }
}
