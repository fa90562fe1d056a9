/*
 * Provides a remove_media expression function that deletes one media item, matched by its content
 * string, from the media library control named by the first argument. It finds the control's state
 * at root scope and requires the same control to be present in the current view as a
 * MediaLibraryControl. The first matching item is then removed from both the control's list and
 * the control state's list. It returns true only when a matching item was found; otherwise it
 * returns false.
 */
using System.Collections.Generic;
using System.Linq;
using Expressive.Expressions;
using Expressive.Functions;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class RemoveMediaItemFunction : IFunction
    {
        private readonly FormRenderState _formRenderState;

        internal RemoveMediaItemFunction(FormRenderState formRenderState)
        {
            this._formRenderState = formRenderState;
        }

        public IDictionary<string, object> Variables { get; set; }

        public string Name => "remove_media";

        public object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            // Both arguments must evaluate to strings; a number or any other type becomes null
            // through the as casts, and the call returns false.
            var mediaReferenceId = parameters[0].Evaluate(this.Variables) as string;
            var mediaItemContent = parameters[1].Evaluate(Variables);

            if (mediaReferenceId != null && mediaItemContent != null)
            {
                var content = mediaItemContent as string;

                if (content != null)
                {
                    // The control is looked up at root scope; an unknown name, or a control that is
                    // not in the current view, returns false.
                    var controlState =
                        _formRenderState.GetControlState(mediaReferenceId, ControlScope.Root);

                    if (controlState != null && _formRenderState.CurrentViewState.Controls.TryGetValue(controlState.ControlId, out var control) && control is MediaLibraryControl mediaLibraryControl)
                    {
                        // Only the first item whose Content equals the text exactly is removed, so
                        // duplicate items need one call each.
                        var mediaItem = mediaLibraryControl.MediaItems.FirstOrDefault(x => x.Content == content);

                        if (mediaItem != null)
                        {
                            mediaLibraryControl.MediaItems.Remove(mediaItem);
                            controlState.MediaItems.Remove(mediaItem);

                            return true;
                        }
                    }
                }

                return false;
            }

            return false;
        }
    }
}
