/*
 * Looks up a media item by its GUID among the media items of a named root-scope control in the
 * form render state. It returns MediaItem.EmptyMediaItem instead of null when the control name or
 * id is not a string, the control is missing, or no item matches.
 */
using Expressive.Expressions;
using Expressive.Functions;
using System.Collections.Generic;
using System.Linq;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class MediaItemForIdFunction : IFunction
    {
        readonly FormRenderState _formRenderState;
        IDictionary<string, object> _variables;
        public IDictionary<string, object> Variables { get => _variables; set => _variables = value; }

        internal MediaItemForIdFunction(FormRenderState formRenderState)
        {
            _formRenderState = formRenderState;
        }

        public string Name => "mediaitemforid";

        public object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            var source = parameters[0].Evaluate(Variables);
            var idParam = parameters[1].Evaluate(Variables);

            if (source != null && source is string s && idParam != null)
            {
                var id = idParam as string;

                if (id != null)
                {
                    // Guid.Parse runs for each item compared until one matches, so an id that is
                    // not a GUID throws FormatException out of Evaluate instead of falling back to
                    // the empty item.
                    var mediaItem = _formRenderState.GetControlState(s, ControlScope.Root)?.MediaItems.FirstOrDefault(x => x.Guid == System.Guid.Parse(id));
                    if (mediaItem != null)
                    {
                        return mediaItem;
                    }
                }
            }

            return MediaItem.EmptyMediaItem;
        }
    }
}
