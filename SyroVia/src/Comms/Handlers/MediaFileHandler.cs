/*
 * Stores incoming media file protobuf messages and asks the comms layer to fetch the matching file
 * contents. A single update parses the stream, resolves the owner record index, converts it, and
 * matches a stored row by server id and then by temporary id. It then updates that row or inserts
 * a new one, and sends a CommsRequestFilesMessage for the model's FileId through MessagingCenter.
 * The batch paths convert each item and collect every FileID. They send one request for all of
 * them, then call CreateAllAsync with overwrite false for bulk import and true for infrastructure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.Collections;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Converters;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Messages;
using Dalrinor.Protobuf;

namespace SyroVia.Comms.Handlers
{
	class MediaFileHandler : IPacketHandler<XMediaFile>
	{
		private readonly IProtobufToModelConverter<XMediaFile, MediaFile> _fileConverter;
		private readonly IMediaFileRepository _mediaFileRepository;
		private readonly IRecordIndexRepository _recordIndexRepository;

		public MediaFileHandler(
			IProtobufToModelConverter<XMediaFile, MediaFile> fileConverter, 
			IMediaFileRepository mediaFileRepository,
			IRecordIndexRepository recordIndexRepository)
		{
			_fileConverter = fileConverter;
			_mediaFileRepository = mediaFileRepository;
			_recordIndexRepository = recordIndexRepository;
		}

		public Task HandleBulkImportAsync(IEnumerable<XMediaFile> items)
		{
			return Create(items, false);
		}

		public Task<int> HandleDeleteAsync(string id)
		{
			return _mediaFileRepository.DeleteAsync(id.ToIntInvariant());
		}

		public Task HandleInfrastructureAsync(RepeatedField<XMediaFile> repeatedField)
		{
			return Create(repeatedField, true);
		}

		public Task<int> HandleInsertAsync(Stream stream)
		{
			return HandleUpdateAsync(stream);
		}

		public async Task<int> HandleUpdateAsync(Stream stream)
		{
			var protoMedia = XMediaFile.Parser.ParseFrom(stream);

			// An OwnerRecordID of 0 skips the lookup; a null result leaves OwnerRecordIndexId
			// null.
			var recordIndex = await LoadRecordIndexId(protoMedia.OwnerRecordID).ConfigureAwait(false);

			var model = _fileConverter.Convert(protoMedia);
			model.OwnerRecordIndexId = recordIndex?.RecordIndexId;

			var original = await _mediaFileRepository.LoadByServerIdAsync(protoMedia.MediaLibraryID).ConfigureAwait(false);
			var tempId = protoMedia.TempMediaLibraryID.ToNullableGuid();
			// The temporary id is consulted only when the server id matches nothing and the
			// message holds a parsable temporary id.
			if (original is null && tempId != null)
			{
				original = await _mediaFileRepository.LoadByTemporaryIdAsync(tempId.Value).ConfigureAwait(false);
			}
			int result;
			if (original != null)
			{
				model.Id = original.Id;
				model.TemporaryId = original.TemporaryId;
				result = await _mediaFileRepository.UpdateAsync(model).ConfigureAwait(false);
			}
			else
			{
				result = await _mediaFileRepository.InsertAsync(model).ConfigureAwait(false);
			}
			// Sent after the save in both branches, so a file request goes out even when the row
			// already existed.
			MessagingCenter.Send(new CommsRequestFilesMessage(new[] { model.FileId }), "CommsRequestFilesMessage");
			return result;
		}

		private Task<RecordIndex> LoadRecordIndexId(int id)
		{
			if (id == 0)
			{
				return Task.FromResult<RecordIndex>(null);
			}
			return _recordIndexRepository.LoadByServerIdAsync(id);
		}

		private Task Create(IEnumerable<XMediaFile> items, bool overwrite)
		{
			var _requestedForSync = new List<string>();
			var images = new List<MediaFile>();
			foreach (var protoMedia in items)
			{
				images.Add(_fileConverter.Convert(protoMedia));

				// need the file			
				_requestedForSync.Add(protoMedia.FileID);
			}
			// Sent before the repository call, so the request is out even if CreateAllAsync later
			// fails; an empty batch sends an empty array.
			MessagingCenter.Send(new CommsRequestFilesMessage(_requestedForSync.ToArray()), "CommsRequestFilesMessage");


			// Returned without awaiting, so any repository exception surfaces where the caller
			// awaits this task.
			return _mediaFileRepository.CreateAllAsync(images, overwrite);
		}
	}
}
