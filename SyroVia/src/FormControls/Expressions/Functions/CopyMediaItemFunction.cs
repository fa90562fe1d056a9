/*
 * Implements the copyMediaItem formula function, which copies one media item, picked by key, from
 * a source control's state into a media library control in the current view. Both controls are
 * looked up by name in the root scope, and the copy is added to the target control and to its
 * control state. It returns true when a copy is made, null when the source has no item with that
 * key, and false otherwise.
 */
using Expressive;
using Expressive.Functions;
using System.Collections.Generic;
using System.Linq;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class CopyMediaItemFunction : IFunction
    {
        private readonly FormRenderState _state;
        private IDictionary<string, object> _variables;

        internal CopyMediaItemFunction(FormRenderState state)
        {
            _state = state;
        }

        public IDictionary<string, object> Variables
        {
            get => _variables;
            set => _variables = value;
        }

        public string Name => "copyMediaItem";

        public object Evaluate(Expressive.Expressions.IExpression[] parameters, Context context)
        {
            string mediaLibrarySegue = parameters[0].Evaluate(Variables) as string;
            string targetMediaLibrarySegue = parameters[1].Evaluate(Variables) as string;
            // Parameters are source control name, target control name and item key; fewer than
            // three makes the indexing throw.
            object variableObject = parameters[2].Evaluate(Variables);

            if(mediaLibrarySegue != null && targetMediaLibrarySegue != null && variableObject != null)
            {
                if(variableObject is string mediaItemKey)
                {
                    ControlState sourceControlState = _state.GetControlState(mediaLibrarySegue, ControlScope.Root);
                    ControlState targetControlState = _state.GetControlState(targetMediaLibrarySegue, ControlScope.Root);
                    // The target must also be present in the current view's controls, since the
                    // copy goes onto the control instance as well as its state.
                    if (sourceControlState == null || targetControlState == null || !_state.CurrentViewState.Controls.ContainsKey(targetControlState.ControlId))
                    {
                        return false;
                    }

                    MediaLibraryControl mediaLibraryControl = _state.CurrentViewState.Controls[targetControlState.ControlId] as MediaLibraryControl;

                    if (mediaLibraryControl != null) 
                    { 
                        MediaItem mediaItem = sourceControlState.MediaItems.FirstOrDefault(m => m.Key == mediaItemKey);
                        if(mediaItem == null)
                        {
                            return null;
                        }
                        // Nothing is copied if the target already holds an item with the same key
                        // or does not accept that media type.
                        if (!mediaLibraryControl.MediaItems.Any(m => m.Key == mediaItemKey) && MediaItemHelper.IsSupported(mediaItem.MediaType, mediaLibraryControl.AllowedMediaTypes))
                        {
                            MediaItem newMediaItem = mediaItem.Clone();
                            newMediaItem.Album = mediaLibraryControl.ItemsController.MediaAlbum;
                            if (!string.IsNullOrEmpty(mediaLibraryControl.TagFilter))
                            {
                                // Tags are split on commas without trimming, so a filter of "a, b"
                                // adds "a" and " b".
                                foreach (string tag in mediaLibraryControl.TagFilter.Split(','))
                                {
                                    newMediaItem.Tag.Add(tag);
                                }
                            }
                            mediaLibraryControl.MediaItems.Add(newMediaItem);
                            targetControlState.MediaItems.Add(newMediaItem);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
