/*
 * Reports a user as logged in when the current session user's id is not the empty Guid.
 */
using System;

namespace SyroVia.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        public MainViewModel()
        {
        }
        public bool IsLoggedIn { get { return SessionStateManager.Current.CurrentUser.UserId != Guid.Empty; } }
    }
}
