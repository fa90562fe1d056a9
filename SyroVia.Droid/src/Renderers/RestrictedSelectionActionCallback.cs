/*
 * Refuses every text-selection action mode. Returning false from OnCreateActionMode makes Android
 * cancel the mode, so no cut, copy or paste bar appears.
 */
using System;
using Android.Views;
using Java.Lang;
using Android.Runtime;

namespace SyroVia.Droid.Renderers
{
    class RestrictedSelectionActionCallback : Java.Lang.Object, ActionMode.ICallback
    {
        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            return false;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }

        public void OnDestroyActionMode(ActionMode mode)
        {

        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }
    }
}
