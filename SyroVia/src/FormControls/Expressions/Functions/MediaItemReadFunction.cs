/*
 * Reads one named property of a MediaItem for use in expressions. The property name is matched
 * case-insensitively against a fixed list, and any other name yields null. A MediaItem source maps
 * each name to a field of the item or of its album model, with "metadata" and "tag" taking a third
 * argument. Any other source yields a fixed default for each name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Expressive.Expressions;
using Expressive.Functions;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class MediaItemReadFunction : IFunction
    {
        IDictionary<string, object> _variables;
        public IDictionary<string, object> Variables { get => _variables; set => _variables = value; }

        public MediaItemReadFunction()
        {
        }

        public string Name => "mediaitemread";

        public object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            var source = parameters[0].Evaluate(Variables);
            var prop = parameters[1].Evaluate(Variables) as string;

            // The name list is checked before the source type, so an unknown property returns null
            // whether or not a media item was passed.
            if (new List<string> { "id", "xplid", "filetype", "fileid", "filename", "arrivaldate", "notes", "metadata", "mediaid", "accountid", "dataid", "description", "recordindexid", "lasteditby", "lastedited", "selected", "tag" }.Contains(prop.ToLower()))
            {
                if (source is MediaItem mediaItem)
                {
                    if (prop.Equals("metadata", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var wanted = parameters[2].Evaluate(Variables) as string;

                        // Returns the display value of the first metadata entry whose display name
                        // matches the third argument exactly, case-sensitively, or null when none
                        // does.
                        return mediaItem.Metadata.FirstOrDefault(x => x.DisplayName == wanted)?.ValueDisplay;
                    }
                    else if (prop.Equals("tag", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var tagWanted = parameters[2].Evaluate(Variables) as string;
                        // The result is the string "true" or "false", not a bool.
                        return mediaItem.Tag.Contains(tagWanted) ? "true" : "false";
                    }

                    switch (prop.ToLower())
                    {
                        case "id":
                            // A nonzero ServerId wins: ServerId 0 with Id 12 gives 12, while
                            // ServerId 40 gives 40.
                            return mediaItem.ServerId == 0
                                ? mediaItem.Id
                                : mediaItem.ServerId;
                        case "xplid":
                            // Gives the temporary id as text, or an empty string when it has none.
                            return mediaItem.TemporaryId.HasValue ? mediaItem.TemporaryId.ToString() : string.Empty;
                        case "filetype":
                            return mediaItem.FileType;
                        case "fileid":
                            return mediaItem.FileId;
                        case "filename":
                            return mediaItem.Filename;
                        case "arrivaldate":
                            return mediaItem.SavedDate.ToLocalTime();
                        case "notes":
                        case "description":
                            return mediaItem.Description;
                        case "mediaid":
                            // Returns the album model's user id as a string, or an empty string
                            // when it is null.
                            return mediaItem.Album.ToModel().UserId is null ? string.Empty : mediaItem.Album.ToModel().UserId.ToString();
                        case "accountid":
                            return mediaItem.Album.ToModel().RecordIndexId == null ? 0 : mediaItem.Album.ToModel().RecordIndexId;
                        case "dataid":
                            return string.Empty;
                        case "recordindexid":
                            return string.Empty;
                        case "lasteditby":
                            return mediaItem.Album.ToModel().LastEditBy;
                        case "lastedited":
                            return mediaItem.Album.ToModel().LastEditDate.ToLocalTime();
                        case "selected":
                            // Boolean.ToString yields "True" or "False" with a capital letter,
                            // unlike the lowercase strings from the tag case.
                            return mediaItem.IsSelected.ToString();
                        default:
                            return null;
                    }
                }
                else
                {
                    // These are the defaults for a source that is not a MediaItem: numeric names
                    // give 0, text names an empty string, dates null, and selected "False".
                    // Metadata and tag match no case here and fall through to the null at the end.
                    switch (prop.ToLower())
                    {
                        case "id":
                        case "filetype":
                        case "accountid":
                            return 0;
                        case "xplid":
                        case "fileid":
                        case "filename":
                        case "notes":
                        case "mediaid":
                        case "dataid":
                        case "description":
                        case "recordindexid":
                        case "lasteditby":
                            return string.Empty;
                        case "arrivaldate":
                        case "lastedited":
                            return null;
                        case "selected":
                            return false.ToString();
                    }
                }
            }

            return null;
        }
    }
}
