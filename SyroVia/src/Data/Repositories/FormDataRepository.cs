using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Dalrinor.Protobuf;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.PlatformServices;
using static SyroVia.Data.Models.FormDataDisplayMode;
using static SyroVia.Common.ExtensionMethods;
using SyroVia.Data;
using SyroVia.Data.Repositories;
using File = System.IO.File;
using System.Collections.Concurrent;

namespace SyroVia.Data.Repositories
{
    internal class FormDataRepository : RepositoryBase, IFormDataRepository
    {
        public FormDataRepository()
        {
        }

        internal async Task CreateAllAsync(ICollection<XFormData> data, bool updateValid, int recordIndexId = 0)
        {
            LogService.Debug($"{nameof(FormDataRepository)}.{nameof(CreateAllAsync)}.UpdateValid: {updateValid}");

            // Keyed by the new FormDataId with its RecordIndexId as value. Add throws on a
            // duplicate key, which aborts the transaction and rolls back every row inserted so
            // far.
            var pendingUpdates = new Dictionary<int, int?>(); // <Form ID, FormData ID>

            await Database.GetConnection().RunInTransactionAsync(db =>
            {
                foreach (var item in data)
                {
                    // Stored under the record index the caller resolved (a record's full
                    // download); without one, under RecordIndexId 0.
                    var formData = this.CreateDataModel(item, recordIndexId);

                    // When updateValid is set, items with a PriorID (edits) are skipped entirely:
                    // nothing is inserted or updated for them.
                    if (updateValid)
                    {
                        // Create FormData record only if Prior == null (non-edit operation)
                        if (item.PriorID == null)
                        {
                            // Persist data record
                            db.Insert(formData);
                            // Set after the insert, so the stored row keeps the incoming PriorID
                            // (null here). Only the in-memory model passed to Configure carries
                            // the server FormDataID as PriorId.
                            formData.PriorId = item.FormDataID.ToString();
#if RECORD_LOCATIONS // record locations are not in this app's XFormData schema
                            // Update the record index location
                            item.RecordLocations.Configure(formData);
                            RecordLocationRepository.CreateRecordLocations(db, item.RecordLocations);
#endif

                            pendingUpdates.Add(formData.FormDataId, formData.RecordIndexId);
                        }
                    }
                    else
                    {
                        // Persist data record
                        if (db.Update(formData) == 0)
                        {
                            db.Insert(formData);
                        }
                    }
                }
            }).ConfigureAwait(false);

            LogService.Debug($"{nameof(FormDataRepository)}.{nameof(CreateAllAsync)}.Completed");
        }

        internal async Task<bool> CreateAsync(XFormData item)
        {
            try
            {
                // If no local record matches the server id, reading RecordIndexId below throws.
                // The catch then logs it and the method returns false.
                var record = await new RecordIndexRepository().ReadByServerIdAsync(item.RecordID).ConfigureAwait(false);

                await Database.GetConnection().RunInTransactionAsync(db =>
                {
                    var formData = this.CreateDataModel(item, record.RecordIndexId);

                    // Persist data record
                    if (db.Update(formData) == 0)
                    {
                        db.Insert(formData);
                    }

#if RECORD_LOCATIONS // record locations are not in this app's XFormData schema
                    var records = new List<XRecordLocation>();
                    if (item.RecordIndexID > 0)
                    {
                        // Existing locations for the record are reused and ordered by location
                        // type before they are stamped and rewritten.
                        records = new RecordLocationRepository().ReadRecords(item.RecordIndexID).OrderBy(r => r.LocationInfo.LocationType).ToList();
                    }
                    else
                    {
                        // With no record index, a single Form-type location pointing at this form
                        // data is created instead.
                        records.Add(new XRecordLocation
                        {
                            LocationInfo = new XLocationInfo
                            {
                                LocationType = XLocationType.Form,
                                FormDataInfo = new XFormDataInfo
                                {
                                    FormDataID = item.FormDataID
                                }
                            }
                        });
                    }

                    if (records.Any())
                    {
                        records.ForEach(r =>
                        {
                            r.TempDataId = item.TempFormDataID;
                            r.TempRecordIndexId = item.TempRecordID;
                            var control = item.Controls.Where(c => c.ID == r.LocationInfo.ControlID).FirstOrDefault();
                            // A location whose control is not among the item's controls gets an
                            // empty TempControlId rather than null.
                            r.TempControlId = control?.TempControlID ?? string.Empty;
                        });

                        RecordLocationRepository.CreateRecordLocations(db, records);
                    }
#endif
                });

                // Reached only when the transaction completed. Any exception, including one from
                // the lookup above, yields false.
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Error in FormDataRepository.CreateAsync: " + item.FormDataID.ToString(), ex);
                return false;
            }
        }

        public async Task<List<FormData>> LoadAllAsync(Guid formUid, int recordIndexId)
        {
            var query = "select * from [FormData] where [FormId] = ? and [RecordIndexId] = ?";
            return await Database.GetConnection().QueryAsync<FormData>(query, formUid, recordIndexId).ConfigureAwait(false);
        }
        public async Task<List<FormData>> LoadAllLockedAsync(Guid formUid, int recordIndexId)
        {
            // Matches only rows whose IsLocked column is set.
            var query = "select * from [FormData] where [FormId] = ? and [RecordIndexId] = ? and [IsLocked] = 1";
            return await Database.GetConnection().QueryAsync<FormData>(query, formUid, recordIndexId).ConfigureAwait(false);
        }
        public async Task<FormData> LoadLatestAsync(Guid formUid, int recordIndexId)
        {
            var query = "select * from [FormData] where [FormId] = ? and [RecordIndexId] = ? order by [LastEditDate] desc";
            var data = await Database.GetConnection().QueryAsync<FormData>(query, formUid, recordIndexId).ConfigureAwait(false);
            // The query orders by LastEditDate descending, so "latest" is the newest row by date.
            return data.FirstOrDefault();
        }
        internal async Task<FormData> LoadAsync(int id)
        {
            return await Database.GetConnection().FindAsync<FormData>(id).ConfigureAwait(false);
        }

        internal async Task<FormData> LoadLatestAsync(string formTextId, int recordIndexId, DateTime? lastEdit)
        {
            var connection = Database.GetConnection();
            List<FormData> data;

            if (lastEdit.HasValue)
            {
                // Exact equality on LastEditDate, so the stored and supplied values must match to
                // the stored precision.
                data = await connection.QueryAsync<FormData>("select * from [FormData] where [FormId] = ? and [RecordIndexId] = ? and [LastEditDate] = ?", formTextId, recordIndexId, lastEdit.Value).ConfigureAwait(false);
            }
            else
            {
                data = await connection.QueryAsync<FormData>("select * from [FormData] where [FormId] = ? and [RecordIndexId] = ? and [LastEditDate] IS NULL", formTextId, recordIndexId).ConfigureAwait(false);
            }

            return data.FirstOrDefault();
        }

        internal async Task<IEnumerable<FormData>> ListAsync(Form form, int recordIndexId, bool includeLockedData = false)
        {
            var query = Database.GetConnection()
                                .Table<FormData>()
                                .Where(d => d.FormId == form.FormId && d.RecordIndexId == recordIndexId);

            // In Locked mode, locked rows are hidden unless the caller asks for them.
            if (form.DataDisplayMode == Locked && !includeLockedData)
            {
                query = query.Where(d => !d.IsLocked);
            }

            if (form.DataDisplayMode == Latest)
            {
                // Rows are ordered by LastEditDate before Take(1), so Latest mode returns the most
                // recent edit.
                query = query.OrderByDescending(d => d.LastEditDate).Take(1);
            }

            var result = await query.ToListAsync().ConfigureAwait(false);

            // Return all locked records
            if (form.DataDisplayMode == Locked && includeLockedData)
            {
                // Keeps the first row whether or not it is locked, plus every locked row after it.
                // For rows [A, B(locked), C] this gives [B, A] before sorting.
                var latest = result.Take(1);
                var locked = result.Skip(1).Where(d => d.IsLocked);

                result = locked.Concat(latest).ToList();
            }

            // Rows with a null LastEditDate sort after all dated rows in descending order.
            return result.OrderByDescending(d => d.LastEditDate);
        }

        internal Task<IEnumerable<FormData>> ListMenuDataAsync(Form form, int recordIndexId)
        {
            if (form.DataDisplayMode == None)
            {
                // Never mode shows no data in menus, so the database is not queried.
                return Task.FromResult<IEnumerable<FormData>>(new FormData[0]);
            }

            return ListAsync(form, recordIndexId);
        }

        internal async Task<bool> DeleteAsync(int formDataId)
        {
            try
            {
                // Soft delete: the row remains, but it is marked invalid and detached from its
                // record index. That keeps it out of the queries above, which filter by
                // RecordIndexId.
                await Database.GetConnection()
                              .ExecuteAsync("UPDATE FormData SET [IsValid] = 'False', [RecordIndexId] = 0 WHERE [FormDataId] = ?", formDataId)
                              .ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Failed to delete form data", ex);
                return false;
            }
        }

        internal async Task<bool> SaveAsync(FormData formData, RecordIndex recordIndex, ICollection<XControlData> controlData, IEnumerable<MediaAlbum> mediaAlbums)
        {
            LogService.Debug($"FormDataRepository.SaveAsync: FormId: {formData.FormId}, TempRecordIndexId: {recordIndex.ServerRecordIndexId}");

            // DependencyService.Get returns null if no platform implementation is registered. The
            // deviceInfo.Id access below would then throw and be caught as a save failure.
            var deviceInfo = DependencyService.Get<IDeviceInformationProvider>();

            try
            {
                var protoFormData = new XFormData
                {
                    ClientID = $"{deviceInfo.Id}, Lat:{LocationWatcher.Current.Location.Latitude} Lon:{LocationWatcher.Current.Location.Longitude}",
                    ClientOS = $"{DeviceInfo.Platform} {DeviceInfo.VersionString}",
                    ClientVersion = VersionInformation.ProductVersion,
                    DisplayDate = formData.DisplayDate.ToProtobuf(),
                    DisplayIcon = formData.DisplayImageId.ToProtobuf(),
                    FormID = formData.FormId.ToString(),
                    IsLocked = formData.IsLocked,
                    IsValid = formData.IsValid,
                    LastEditBy = formData.LastEditBy,
                    LastEditDate = formData.LastEditDate.ToProtobuf(),
                    PriorID = formData.PriorId.ToProtobuf(),
                    RecordID = recordIndex.ServerRecordIndexId.GetValueOrDefault(),
                    TempFormDataID = formData.TempFormDataId.ToProtobuf(),
                    TrackID = formData.FormId.ToString(),
                    TempRecordID = recordIndex.TempRecordIndexId.ToProtobuf(),
                    Version = formData.Version
                };
                protoFormData.Controls.AddRange(controlData);

                formData.DataProto = protoFormData;

                await Database.GetConnection().RunInTransactionAsync(db =>
                {
                    if (db.Update(formData) == 0)
                    {
                        db.Insert(formData);
                    }
                    QueueFilesForUpload(controlData.SelectMany(c => c.Files).Select(f => f.FileID).Where(f => !string.IsNullOrEmpty(f)), db);
                }).ConfigureAwait(false);

                OutgoingDataWriter.WriteData(protoFormData, XPacketType.PtFormData, formData.ServerFormDataId == null ? XAction.Insert : XAction.Update, formData.IdForPrior);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Failed to save form data", ex);
            }

            return false;
        }

        private static void QueueFilesForUpload(IEnumerable<string> fileNames, SQLiteConnection db)
        {
            var fileRepo = new FileRepository();

            // Distinct ensures each file is queued at most once per call.
            foreach (var fileName in fileNames.Distinct())
            {
                var serverFile = fileRepo.GetServerFile(fileName, db);

                // Files already marked as sent are skipped. Files without a server record are
                // still queued but have no row to mark.
                if (serverFile?.SentToServer == true)
                {
                    continue;
                }

                if (serverFile != null)
                {
                    serverFile.SentToServer = true;
                    fileRepo.UpdateServerFile(serverFile, db);
                }

                OutgoingDataWriter.WriteData(fileName, XPacketType.PtFile, XAction.Insert, fileName, false);
            }

            // Runs after every file has been queued, so the temporary files are cleared only once
            // the loop finishes.
            fileRepo.ClearTemporaryDirectory();
        }

        private FormData CreateDataModel(XFormData item, int recordIndexId)
        {
            // Only the client fields and controls are copied into the stored proto. The other
            // values live in the FormData columns set below.
            var protoFormData = new XFormData
            {
                ClientID = item.ClientID,
                ClientOS = item.ClientOS,
                ClientVersion = item.ClientVersion
            };
            protoFormData.Controls.AddRange(item.Controls);

            return new FormData
            {
                ServerFormDataId = item.FormDataID,
                TempFormDataId = item.TempFormDataID.ToNullableGuid(),
                RecordIndexId = recordIndexId,
                PriorId = item.PriorID,
                FormId = item.FormID.ToGuid(),
                Version = item.Version,
                FormDataId = item.FormDataID,
                LastEditBy = item.LastEditBy,
                LastEditDate = item.LastEditDate.ToDateTime(),
                IsConflicted = item.IsConflicted,
                IsLocked = item.IsLocked,
                IsValid = item.IsValid,
                DataProto = protoFormData,
                DisplayDate = item.DisplayDate.ToNullableDateTime(),
                DisplayImageId = item.DisplayIcon
            };
        }
    }
}
