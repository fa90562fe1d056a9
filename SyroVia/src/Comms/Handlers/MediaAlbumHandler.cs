/*
 * Turns incoming album protobuf messages into stored album records. A single update parses the
 * stream, converts it, resolves the linked record index, then looks for an existing row by server
 * id and, failing that, by temporary id. It updates that row or inserts a new one. Bulk import and
 * infrastructure loads convert a whole batch and pass it to the repository in one call; they
 * differ only in the overwrite flag. Insert and update share one path, so an insert for an album
 * already stored becomes an update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Google.Protobuf.Collections;
using SyroVia.Common;
using SyroVia.Data.Converters;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using Dalrinor.Protobuf;

namespace SyroVia.Comms.Handlers
{
	class MediaAlbumHandler : IPacketHandler<XAlbum>
	{
		private readonly IProtobufToModelConverter<XAlbum, MediaAlbum> _albumConverter;
		private readonly IMediaAlbumRepository _albumRepository;
		private readonly IMediaFileRepository _mediaFileRepository;
		private readonly IRecordIndexRepository _recordIndexRepository;

		public MediaAlbumHandler(
			IProtobufToModelConverter<XAlbum, MediaAlbum> albumConverter, 
			IMediaAlbumRepository albumRepository, 
			IMediaFileRepository mediaFileRepository,
			IRecordIndexRepository recordIndexRepository)
		{
			this._albumConverter = albumConverter;
			this._albumRepository = albumRepository;
			this._mediaFileRepository = mediaFileRepository;
			this._recordIndexRepository = recordIndexRepository;
		}

		public Task HandleBulkImportAsync(IEnumerable<XAlbum> items)
		{
			return Create(items, false);
		}

		public Task<int> HandleDeleteAsync(string id)
		{
			// The id arrives as text and is parsed as an integer before the delete; the returned
			// count comes from the repository.
			return _albumRepository.DeleteAsync(id.ToIntInvariant());
		}

		public Task HandleInfrastructureAsync(RepeatedField<XAlbum> repeatedField)
		{
			return Create(repeatedField, true);
		}

		public Task<int> HandleInsertAsync(Stream stream)
		{
			// Delegates to the update path, which inserts when no matching row exists, so both
			// calls behave the same.
			return HandleUpdateAsync(stream);
		}

		public async Task<int> HandleUpdateAsync(Stream stream)
		{
			var protoAlbum = XAlbum.Parser.ParseFrom(stream);

			var model = _albumConverter.Convert(protoAlbum);
			// Throws if the album's media file is not stored yet, so files must be synced before
			// albums. The album keeps the file's FileId, which the media lists join on.
			await LoadFileId(protoAlbum).ConfigureAwait(false);
			// An AlbumRecordID of 0 skips the lookup and leaves RecordIndexId null; an unknown
			// nonzero id also leaves it null.
			model.RecordIndexId = (await LoadRecordIndexId(protoAlbum.AlbumRecordID).ConfigureAwait(false))?.RecordIndexId;

			var original = await _albumRepository.LoadByServerIdAsync(protoAlbum.MediaAlbumID).ConfigureAwait(false);
			// The temporary id is tried only when the server id finds no row and the message
			// carries a parsable temporary id.
			var tempId = protoAlbum.TempMediaAlbumID.ToNullableGuid();
			if (original is null && tempId != null)
			{
				original = await _albumRepository.LoadByTemporaryIdAsync(tempId.Value).ConfigureAwait(false);
			}
			if (original != null)
			{
				// Copying the stored Id and TemporaryId onto the converted model makes the update
				// target the existing row.
				model.Id = original.Id;
				model.TemporaryId = original.TemporaryId;
				return await _albumRepository.UpdateAsync(model).ConfigureAwait(false);
			}
			else
			{
				return await _albumRepository.InsertAsync(model).ConfigureAwait(false);
			}
		}

		private async Task<int> LoadFileId(XAlbum protoAlbum)
		{
			var file = await _mediaFileRepository.LoadByFileIdAsync(protoAlbum.FileID).ConfigureAwait(false);
			if (file == null)
			{
				throw new InvalidOperationException("Cannot find media file '" + protoAlbum.FileID + "'");
			}
			return file.Id;
		}

		private Task<RecordIndex> LoadRecordIndexId(int id)
		{
			// Treats 0 as no linked record and returns a completed null task without touching the
			// repository.
			if (id == 0)
			{
				return Task.FromResult<RecordIndex>(null);
			}
			return _recordIndexRepository.LoadByServerIdAsync(id);
		}

		/// <summary>
		/// Unlike the single-item path, this does not check that media files exist and does not
		/// look up existing rows; matching is left to CreateAllAsync.
		/// </summary>
		private async Task Create(IEnumerable<XAlbum> items, bool overwrite)
		{
			var albums = new List<MediaAlbum>();
			foreach (var protoAlbum in items)
			{
				var album = _albumConverter.Convert(protoAlbum);
				album.RecordIndexId = (await LoadRecordIndexId(protoAlbum.AlbumRecordID).ConfigureAwait(false))?.RecordIndexId;
				albums.Add(album);
			}
			await _albumRepository.CreateAllAsync(albums, overwrite).ConfigureAwait(false);
		}
	}
}
