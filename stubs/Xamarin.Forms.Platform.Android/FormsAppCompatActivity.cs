// Stand-in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: loads the application, passes on its lifecycle, tells pages when they come on screen and shows alerts to whoever answers them.
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application application;
        Page shownPage;
        bool started;

        /// <summary>
        /// Answers an alert as the user would: true for accept, false for cancel. Until something
        /// is set here (a test, or the host asking on its console), an alert waits unanswered.
        /// </summary>
        public static Func<AlertArguments, bool> AnswerAlert { get; set; }

        /// <summary>Answers an action sheet with the text of the button the user taps.</summary>
        public static Func<ActionSheetArguments, string> AnswerActionSheet { get; set; }

        public void SetStatusBarColor(AColor color)
        {
        }

        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            application.PropertyChanged += OnApplicationPropertyChanged;
            application.DescendantAdded += OnDescendantAdded;
            application.ModalPushed += (sender, e) => ShowPage(e.Modal);
            application.ModalPopped += (sender, e) => ShowPage(application.MainPage?.Navigation.ModalStack.LastOrDefault() ?? application.MainPage);

            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, arguments) =>
            {
                global::Android.Util.Log.Info("Alert", $"{arguments.Title}: {arguments.Message} [{arguments.Accept}] [{arguments.Cancel}]");
                if (AnswerAlert != null)
                {
                    arguments.SetResult(AnswerAlert(arguments));
                }
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, arguments) =>
            {
                global::Android.Util.Log.Info("ActionSheet", $"{arguments.Title}: [{string.Join("] [", arguments.Buttons)}] [{arguments.Destruction}] [{arguments.Cancel}]");
                if (AnswerActionSheet != null)
                {
                    arguments.SetResult(AnswerActionSheet(arguments));
                }
            });

            EnablePages(application.MainPage);
            ShowPage(application.MainPage);
        }

        /// <summary>The first start starts the application; later ones bring it back from the background.</summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (!started)
            {
                started = true;
                application?.SendStart();
            }
            else
            {
                application?.SendResume();
            }
        }

        /// <summary>A stopped activity is in the background, and so is the application.</summary>
        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }

        void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage) && application.MainPage?.Navigation.ModalStack.Count is null or 0)
            {
                ShowPage(application.MainPage);
            }
        }

        void OnDescendantAdded(object sender, ElementEventArgs e) => EnablePages(e.Element as Page);

        /// <summary>
        /// A page with a platform shows its alerts at once (until then Xamarin.Forms holds them
        /// back), and a navigation page tells its pages as they are pushed and popped.
        /// </summary>
        void EnablePages(Page page)
        {
            if (page == null || page.IsPlatformEnabled)
            {
                return;
            }

            page.IsPlatformEnabled = true;
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Pushed += (sender, e) =>
                {
                    var stack = navigationPage.Navigation.NavigationStack;
                    if (stack.Count > 1)
                    {
                        ((IPageController)stack[stack.Count - 2]).SendDisappearing();
                    }

                    ((IPageController)e.Page).SendAppearing();
                };
                navigationPage.Popped += (sender, e) =>
                {
                    ((IPageController)e.Page).SendDisappearing();
                    ((IPageController)navigationPage.CurrentPage).SendAppearing();
                };
            }

            foreach (var child in page.LogicalChildren.OfType<Page>())
            {
                EnablePages(child);
            }
        }

        /// <summary>The page on screen is the top modal page, else the main page: it appears, and the one it replaces disappears.</summary>
        void ShowPage(Page page)
        {
            if (page == shownPage)
            {
                return;
            }

            if (shownPage != null)
            {
                ((IPageController)shownPage).SendDisappearing();
            }

            shownPage = page;
            if (page != null)
            {
                EnablePages(page);
                ((IPageController)page).SendAppearing();
            }
        }
    }
}
