/*
 * Sets the value of one named metadata entry on a media item found by GUID within a named
 * root-scope control. It returns true when an entry was updated and false otherwise. Any exception
 * during lookup or assignment, such as an unparsable GUID or an out-of-range option index, is
 * logged and reported as false.
 */
using System;
using System.Linq;
using Expressive.Expressions;
using Expressive.Functions;
using SyroVia.Diagnostics;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class MediaItemUpdateMetadataFunction : IFunction
    {
        readonly FormRenderState _formRenderState;
        System.Collections.Generic.IDictionary<string, object> _variables;
        public System.Collections.Generic.IDictionary<string, object> Variables { get => _variables; set => _variables = value; }

        internal MediaItemUpdateMetadataFunction(FormRenderState formRenderState)
        {
            _formRenderState = formRenderState;
        }

        public string Name => "mediaitemupdatemetadata";

        public object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            try
            {
                var sourceparam = parameters[0].Evaluate(Variables);
                var mediaItemIdparam = parameters[1].Evaluate(Variables);
                var metaDataNameParam = parameters[2].Evaluate(Variables);
                var wanteddata = parameters[3].Evaluate(Variables);

                if (sourceparam is string source && mediaItemIdparam is string mediaItemId && metaDataNameParam is string metaDataName && wanteddata != null)
                {
                    var controlState = _formRenderState?.GetControlState(source, ControlScope.Root);
                    // The control is flagged CanGetDirty whenever it is found, even if the media
                    // item or metadata entry is then not found.
                    if (controlState != null)
                        controlState.CanGetDirty = true;
                    var mediaItem = controlState?.MediaItems?.FirstOrDefault(x => x.Guid == System.Guid.Parse(mediaItemId));
                    var update = mediaItem?.Metadata.FirstOrDefault(x => x.DisplayName == metaDataName);

                    if (update != null)
                    {
                        string data = wanteddata.ToString();
                        // For a selection entry with options, the incoming value is read as a
                        // zero-based index into the options and the chosen option's Value is
                        // stored. For example, data "1" stores the second option's value.
                        if (update.DataType == Dalrinor.Protobuf.XMetaSchemaItemDataType.MsSelection && update.Options.Count() > 0)
                        {
                            // A non-numeric value leaves the entry unchanged, yet true is still
                            // returned.
                            if (Int32.TryParse(data, out int selectedIndex))
                            {
                                var value = update.Options.ToList()[selectedIndex];
                                update.Value = value.Value;
                            }
                        }
                        else
                        {
                            update.Value = data;
                        }
                        
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Error("[MEDIAITEMUPDATEMETADATA]", ex);
            }
            return false;
        }
    }
}
