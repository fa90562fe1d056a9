/*
 * Builds a media item that stands for a removed file. It has no media type, empty ids and paths,
 * and no owner or album.
 */
using System;
using Dalrinor.Protobuf;

namespace SyroVia.FormControls
{
   public class StaticMediaItem : MediaItem
   {
      public StaticMediaItem() : base()
      {
         this.MediaType = MediaTypes.None;
         this.FileType = XMediaType.AnyMedia;
         this.FileId = Guid.Empty.ToString();
         this.Filename = "File Deleted";
         this.FilePath = string.Empty;
         this.Description = string.Empty;
         this.Id = -1;

         this.ServerId = 0;
         this.TemporaryId = Guid.Empty;
         this.Owner = null;
         this.Album = null;

         // Uses the largest possible date as its saved time.
         this.SavedDate = DateTime.MaxValue;
      }
   }
}
