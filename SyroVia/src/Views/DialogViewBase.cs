/*
 * Forwards result changes from the attached dialog view model, moving the subscription when the
 * view model is replaced and re-raising each event with the original sender.
 */
using System;
using SyroVia.Common;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
	public abstract class DialogViewBase : ViewBase, IDialogView
	{
		protected DialogViewBase()
		{
		}

		public event EventHandler<EventArgs<IDialogResult>> ResultChanged;

		protected override void OnViewModelChanged(ViewModelBase oldViewModel, ViewModelBase newViewModel)
		{
			base.OnViewModelChanged(oldViewModel, newViewModel);
			// Detaching first keeps a replaced model from still raising this view's ResultChanged;
			// a null or non-dialog model fails the pattern match and is skipped.
			if (oldViewModel is IDialogViewModel vmOld)
				vmOld.ResultChanged -= DialogViewModel_ResultChanged;
			if (newViewModel is IDialogViewModel vmNew)
				vmNew.ResultChanged += DialogViewModel_ResultChanged;
		}
		
		void DialogViewModel_ResultChanged(object sender, EventArgs<IDialogResult> e) => ResultChanged?.Invoke(sender, e);
	}
}
