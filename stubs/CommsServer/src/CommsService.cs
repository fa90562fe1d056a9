// Comms server replacement: the app's own IXCommsService contract, answered from the server's state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dalrinor.CommsWebService;
using Dalrinor.IO;
using Dalrinor.Protobuf;

namespace CommsServer
{
    class CommsService : IXCommsService
    {
        readonly ServerState state;

        public CommsService(ServerState state)
        {
            this.state = state;
        }

        static ErrorReturnType Ok() => new ErrorReturnType { Code = ErrorReturnType.ErrorCode.SuccessOk, ErrorMessage = "" };

        static ErrorReturnType Error(ErrorReturnType.ErrorCode code, string message) => new ErrorReturnType { Code = code, ErrorMessage = message };

        /// <summary>
        /// Runs one operation under the state lock for a registered device. An unknown device, or
        /// any failure, gives the error reply made by fail.
        /// </summary>
        T Run<T>(string name, Func<ErrorReturnType, T> fail, Func<Device, User, T> operation)
        {
            try
            {
                lock (state)
                {
                    Device device = state.FindDevice(name);
                    User user = device == null ? null : state.UserOf(device);
                    if (user == null)
                    {
                        return fail(Error(ErrorReturnType.ErrorCode.NotRegistered, "Device not registered: " + name));
                    }

                    device.LastContact = DateTime.UtcNow;
                    return operation(device, user);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return fail(Error(ErrorReturnType.ErrorCode.ExceptionError, ex.Message));
            }
        }

        public HelloReturnType Hello(HelloType value)
        {
            HelloReturnType reply = Run(value.Name,
                error => new HelloReturnType { Error = error, MinimumVersion = "0.0", TargetVersion = "*" },
                (device, user) =>
                {
                    Customer customer = state.CustomerOf(user);
                    device.LastStatus = $"{value.ClientOS} {value.ClientOSVersion} {value.ClientVersion} battery {value.BatteryState} {value.StatusString}";
                    if (value.PushNotificationsToken != null)
                    {
                        device.PushNotificationsToken = value.PushNotificationsToken;
                    }

                    ControlState controlState = device.ControlState;
                    device.ControlState = ControlState.Normal;

                    return new HelloReturnType
                    {
                        Error = Ok(),
                        ControlState = controlState,
                        MinimumVersion = customer.MinimumVersion,
                        TargetVersion = customer.TargetVersion,
                        SecurityMode = customer.SecurityMode,
                    };
                });

            lock (state)
            {
                reply.HighestTransactionID = state.HighestTransactionId;
            }

            return reply;
        }

        /// <summary>
        /// Registers the device for the user of the activation token (Shortcode), or of the user
        /// and customer ids of a scanned QR code, and sends back the QR code pointing at this server.
        /// </summary>
        public InitialiseDeviceReturnType InitialiseDevice(InitialiseDeviceType value)
        {
            lock (state)
            {
                User user;
                if (!string.IsNullOrEmpty(value.Shortcode))
                {
                    ActivationCode activation = state.ActivationCodes.FirstOrDefault(a => a.Token == value.Shortcode);
                    if (activation == null)
                    {
                        return new InitialiseDeviceReturnType { Error = Error(ErrorReturnType.ErrorCode.IDNotFound, "Unknown activation token") };
                    }

                    user = state.Users.FirstOrDefault(u => u.UserId == activation.UserId);
                    if (activation.Expires < DateTime.UtcNow)
                    {
                        return new InitialiseDeviceReturnType
                        {
                            Error = Error(ErrorReturnType.ErrorCode.ClientActivationExpired, "Activation token expired"),
                            SecurityMode = state.CustomerOf(user).SecurityMode,
                        };
                    }
                }
                else
                {
                    user = state.Users.FirstOrDefault(u => u.UserId == value.UserID && u.CustomerId == value.CustomerID);
                    if (user == null)
                    {
                        return new InitialiseDeviceReturnType { Error = Error(ErrorReturnType.ErrorCode.WrongCustomerID, "Unknown user or customer") };
                    }
                }

                Customer customer = state.CustomerOf(user);
                Device device = state.FindDevice(value.Name);
                if (device == null)
                {
                    device = new Device { Name = value.Name };
                    state.Devices.Add(device);
                }

                device.UserId = user.UserId;
                device.ClientType = customer.ClientType;
                device.PushNotificationsToken = value.PushNotificationsToken;
                device.LastContact = DateTime.UtcNow;
                state.Save();

                return new InitialiseDeviceReturnType
                {
                    Error = Ok(),
                    ClientType = device.ClientType,
                    SecurityMode = customer.SecurityMode,
                    QRCode = Packets.QrCode(new QRCode
                    {
                        UserID = user.UserId.ToString(),
                        UserKey = user.UserKey,
                        CustomerID = customer.CustomerId.ToString(),
                        PrimaryURL = state.BaseUrl,
                        BackupURL = "",
                        RecordID = user.RecordId,
                    }),
                };
            }
        }

        public SecurityReturnType GetSecurity(string name)
        {
            return Run(name, error => new SecurityReturnType { Error = error },
                (device, user) => new SecurityReturnType
                {
                    Error = Ok(),
                    Data = Google.Protobuf.MessageExtensions.ToByteArray(state.SecurityList(state.CustomerOf(user))),
                    HighestTransactionID = state.HighestTransactionId,
                });
        }

        public InfrastructureReturnType GetInfrastructure(string name)
        {
            return Run(name, error => new InfrastructureReturnType { Error = error, ServerList = new string[0] },
                (device, user) =>
                {
                    List<int> recordIds = state.VisibleRecordIds(user);
                    var groups = state.GroupsOf(user).ToList();
                    var infrastructure = new XInfrastructure { CurrentTransactionID = state.HighestTransactionId };
                    infrastructure.Configurations.AddRange(state.Configurations);
                    infrastructure.Forms.AddRange(state.Forms);
                    infrastructure.FormGroups.AddRange(state.FormGroups.Where(g => groups.Contains(g.GroupID)));
                    infrastructure.FormVersions.AddRange(state.FormVersions);
                    infrastructure.Groups.AddRange(state.Groups.Where(g => groups.Contains(g.GroupID)));
                    infrastructure.Users.AddRange(state.Users.Where(u => u.CustomerId == user.CustomerId).Select(state.UserMessage));
                    infrastructure.UserGroups.AddRange(state.UserGroups.Where(g => groups.Contains(g.GroupID)));
                    if (device.ClientType != ClientType.DCLight)
                    {
                        // A DCLight device fetches its records by id (GetRecordIDs, GetRecordPacket).
                        infrastructure.Records.AddRange(state.Records.Where(r => recordIds.Contains(r.RecordID)));
                    }

                    infrastructure.RecordGroups.AddRange(state.RecordGroups.Where(g => recordIds.Contains(g.RecordID)));
                    infrastructure.RecordTypes.AddRange(state.RecordTypes);
                    infrastructure.Dictionaries.AddRange(state.Dictionaries.Where(d => d.RecordID == 0 && (d.UserID == "" || d.UserID == user.UserId.ToString())));

                    return new InfrastructureReturnType
                    {
                        Error = Ok(),
                        ServerList = new string[0],
                        Data = Packets.Download(user.DataKey,
                            new[] { Packets.Entry(XPacketType.PtInfrastructure, XAction.Insert, 0, infrastructure) }),
                    };
                });
        }

        public RecordIDsReturnType GetRecordIDs(string name)
        {
            return Run(name, error => new RecordIDsReturnType { Error = error },
                (device, user) => new RecordIDsReturnType { Error = Ok(), RecordIDList = state.VisibleRecordIds(user).ToArray() });
        }

        /// <summary>
        /// Light: the record index alone. Full: the record with its form data, messages,
        /// dictionaries and media, plus the files and the form versions (less the known ones) it needs.
        /// </summary>
        public RecordPacketReturnType GetRecordPacket(int recordID, string name, bool light, int[] knownFormVersionIDs)
        {
            return Run(name, error => new RecordPacketReturnType { Error = error, FileNameList = new string[0], FormVersionIDList = new int[0] },
                (device, user) =>
                {
                    XRecordIndex recordIndex = state.Records.FirstOrDefault(r => r.RecordID == recordID);
                    if (recordIndex == null || !state.VisibleRecordIds(user).Contains(recordID))
                    {
                        return new RecordPacketReturnType
                        {
                            Error = Error(ErrorReturnType.ErrorCode.IDNotFound, "No record " + recordID),
                            FileNameList = new string[0], FormVersionIDList = new int[0],
                        };
                    }

                    if (light)
                    {
                        return new RecordPacketReturnType
                        {
                            Error = Ok(), FileNameList = new string[0], FormVersionIDList = new int[0],
                            Data = Packets.Download(user.DataKey,
                                new[] { Packets.Entry(XPacketType.PtRecordIndex, XAction.Insert, recordID, recordIndex) }),
                        };
                    }

                    var record = new XRecord { RecordIndex = recordIndex };
                    record.FormDatas.AddRange(state.FormData.Where(f => f.RecordID == recordID));
                    record.Messages.AddRange(state.Messages.Where(m => m.RecordID == recordID));
                    record.Dictionaries.AddRange(state.Dictionaries.Where(d => d.RecordID == recordID));
                    record.MediaFiles.AddRange(state.MediaFiles.Where(m => m.OwnerRecordID == recordID));
                    record.MediaAlbums.AddRange(state.MediaAlbums.Where(a => a.AlbumRecordID == recordID));

                    var fileNames = record.FormDatas.SelectMany(ServerState.FileIds)
                        .Concat(record.MediaFiles.Select(m => m.FileID))
                        .Append(recordIndex.ProfileImageID)
                        .Where(f => !string.IsNullOrEmpty(f) && state.Files.ContainsKey(f)).Distinct().ToArray();
                    var formVersionIds = record.FormDatas
                        .Select(f => state.FormVersions.FirstOrDefault(v => v.FormID == f.FormID && v.Version == f.Version)?.FormVersionID ?? 0)
                        .Where(id => id != 0 && (knownFormVersionIDs == null || !knownFormVersionIDs.Contains(id))).Distinct().ToArray();
                    record.FileList.AddRange(fileNames);
                    record.FormVersionList.AddRange(formVersionIds);

                    return new RecordPacketReturnType
                    {
                        Error = Ok(), FileNameList = fileNames, FormVersionIDList = formVersionIds,
                        Data = Packets.Download(user.DataKey,
                            new[] { Packets.Entry(XPacketType.PtRecord, XAction.Insert, recordID, record) }),
                    };
                });
        }

        FormVersionReturnType FormVersionReply(User user, XFormVersion formVersion, int formVersionID)
        {
            if (formVersion == null)
            {
                return new FormVersionReturnType
                {
                    Error = Error(ErrorReturnType.ErrorCode.IDNotFound, "No form version " + formVersionID),
                    FileNameList = new string[0], FormVersionID = formVersionID,
                };
            }

            return new FormVersionReturnType
            {
                Error = Ok(),
                FormVersionID = formVersion.FormVersionID,
                FileNameList = state.FileIds(formVersion).ToArray(),
                Data = Packets.Download(user.DataKey,
                    new[] { Packets.Entry(XPacketType.PtFormVersion, XAction.Insert, formVersion.FormVersionID, formVersion) }),
            };
        }

        public FormVersionReturnType GetFormVersion(int formVersionID, string name)
        {
            return Run(name, error => new FormVersionReturnType { Error = error, FileNameList = new string[0] },
                (device, user) => FormVersionReply(user, state.FormVersions.FirstOrDefault(v => v.FormVersionID == formVersionID), formVersionID));
        }

        public FormVersionReturnType GetFormVersion2(string formID, int version, string name)
        {
            return Run(name, error => new FormVersionReturnType { Error = error, FileNameList = new string[0] },
                (device, user) => FormVersionReply(user,
                    state.FormVersions.FirstOrDefault(v => string.Equals(v.FormID, formID, StringComparison.OrdinalIgnoreCase) && v.Version == version), 0));
        }

        /// <summary>
        /// Form: the form itself. Data: the links of the form to the user's groups. The lists name
        /// the form's data visible to the user and the form's version numbers.
        /// </summary>
        public FormCatalogReturnType GetFormCatalog(string formID, string name)
        {
            return Run(name, error => new FormCatalogReturnType { Error = error, Form = new byte[0], FormDataIDList = new int[0], FormVersionIDList = new int[0] },
                (device, user) =>
                {
                    XForm form = state.Forms.FirstOrDefault(f => string.Equals(f.FormID, formID, StringComparison.OrdinalIgnoreCase));
                    if (form == null)
                    {
                        return new FormCatalogReturnType
                        {
                            Error = Error(ErrorReturnType.ErrorCode.IDNotFound, "No form " + formID),
                            Form = new byte[0], FormDataIDList = new int[0], FormVersionIDList = new int[0],
                        };
                    }

                    var groups = state.GroupsOf(user).ToList();
                    var recordIds = state.VisibleRecordIds(user);

                    return new FormCatalogReturnType
                    {
                        Error = Ok(),
                        Form = Packets.Download(user.DataKey,
                            new[] { Packets.Entry(XPacketType.PtForm, XAction.Insert, form.FormID, form) }),
                        Data = Packets.Download(user.DataKey,
                            state.FormGroups.Where(g => g.FormID == form.FormID && groups.Contains(g.GroupID))
                                .Select(g => Packets.Entry(XPacketType.PtFormGroup, XAction.Insert, g.FormGroupID, g))),
                        FormDataIDList = state.FormData.Where(f => f.FormID == form.FormID && recordIds.Contains(f.RecordID)).Select(f => f.FormDataID).ToArray(),
                        FormVersionIDList = state.FormVersions.Where(v => v.FormID == form.FormID).Select(v => v.Version).ToArray(),
                    };
                });
        }

        public FormDataReturnType GetFormData(int formDataID, string name, int[] knownFormVersionIDs)
        {
            return Run(name, error => new FormDataReturnType { Error = error, FileNameList = new string[0], FormDataID = formDataID },
                (device, user) =>
                {
                    XFormData formData = state.FormData.FirstOrDefault(f => f.FormDataID == formDataID);
                    if (formData == null || !state.VisibleRecordIds(user).Contains(formData.RecordID))
                    {
                        return new FormDataReturnType
                        {
                            Error = Error(ErrorReturnType.ErrorCode.IDNotFound, "No form data " + formDataID),
                            FileNameList = new string[0], FormDataID = formDataID,
                        };
                    }

                    return new FormDataReturnType
                    {
                        Error = Ok(),
                        FormDataID = formDataID,
                        FileNameList = ServerState.FileIds(formData).Where(state.Files.ContainsKey).Distinct().ToArray(),
                        Data = Packets.Download(user.DataKey,
                            new[] { Packets.Entry(XPacketType.PtFormData, XAction.Insert, formDataID, formData) }),
                    };
                });
        }

        public DataReturnType GetFile(string fileName, string name)
        {
            return Run(name, error => new DataReturnType { Error = error, FileName = fileName },
                (device, user) =>
                {
                    if (!state.Files.TryGetValue(fileName, out byte[] content))
                    {
                        return new DataReturnType { Error = Error(ErrorReturnType.ErrorCode.IDNotFound, "No file " + fileName), FileName = fileName };
                    }

                    return new DataReturnType
                    {
                        Error = Ok(),
                        FileName = fileName,
                        DataType = DataReturnType.dataType.File,
                        Data = Packets.Download(user.DataKey,
                            new[] { new SecureArchiveEntry(Packets.EntryName(XPacketType.PtFile, XAction.Insert, fileName), new System.IO.MemoryStream(content)) }),
                    };
                });
        }

        /// <summary>
        /// The customer's transactions after transactionID; those that changed security also go
        /// in SecurityList, which makes the app fetch the security list again.
        /// </summary>
        public DetailsReturnType GetDetails(int transactionID, int otherTransactionID, string name)
        {
            return Run(name, error => new DetailsReturnType { Error = error, ActionList = new int[0], FileNameList = new string[0], SecurityList = new int[0] },
                (device, user) =>
                {
                    var pending = state.Transactions.Where(t => t.CustomerId == user.CustomerId && t.Id > transactionID).ToList();

                    return new DetailsReturnType
                    {
                        Error = Ok(),
                        HighestTransactionID = state.HighestTransactionId,
                        ActionList = pending.Where(t => t.Entries.Count > 0).Select(t => t.Id).ToArray(),
                        SecurityList = pending.Where(t => t.Security).Select(t => t.Id).ToArray(),
                        FileNameList = new string[0],
                    };
                });
        }

        public DataReturnType GetData(int transactionID, string name)
        {
            return Run(name, error => new DataReturnType { Error = error },
                (device, user) =>
                {
                    Transaction transaction = state.Transactions.FirstOrDefault(t => t.Id == transactionID && t.CustomerId == user.CustomerId);
                    if (transaction == null)
                    {
                        return new DataReturnType { Error = Error(ErrorReturnType.ErrorCode.IDNotFound, "No transaction " + transactionID) };
                    }

                    return new DataReturnType
                    {
                        Error = Ok(),
                        TransactionID = transactionID,
                        DataType = DataReturnType.dataType.Packet,
                        Data = Packets.Download(user.DataKey,
                            transaction.Entries.Select(e => new SecureArchiveEntry(e.Key, e.Value))),
                    };
                });
        }

        // Operations the app never calls.

        static ErrorReturnType NotUsed() => Error(ErrorReturnType.ErrorCode.ErrorFail, "Not served: the app does not call this operation");

        public CompletedReturnType GetCompletedFiles(string[] files, string name) => new CompletedReturnType { Error = NotUsed(), CompletedFileList = new string[0] };

        public SecurityReturnType SetPin(string newPin, string oldPin, string name) => new SecurityReturnType { Error = NotUsed() };

        public SendReturnType SendData(SendDataType value) => new SendReturnType { Error = NotUsed(), ServerList = new string[0] };

        public SendReturnType ServerSendData(SendDataType value, bool portal) => new SendReturnType { Error = NotUsed(), ServerList = new string[0] };

        public SendPushNotificationReturnType SendPushNotification(string name, int recordId, string actionUiValue) => new SendPushNotificationReturnType { Error = NotUsed() };

        public Task<HelloReturnType> HelloAsync(HelloType value) => Task.FromResult(Hello(value));

        public Task<InitialiseDeviceReturnType> InitialiseDeviceAsync(InitialiseDeviceType value) => Task.FromResult(InitialiseDevice(value));

        public Task<DetailsReturnType> GetDetailsAsync(int transactionID, int otherTransactionID, string name) => Task.FromResult(GetDetails(transactionID, otherTransactionID, name));

        public Task<CompletedReturnType> GetCompletedFilesAsync(string[] files, string name) => Task.FromResult(GetCompletedFiles(files, name));

        public Task<DataReturnType> GetDataAsync(int transactionID, string name) => Task.FromResult(GetData(transactionID, name));

        public Task<DataReturnType> GetFileAsync(string fileName, string name) => Task.FromResult(GetFile(fileName, name));

        public Task<FormVersionReturnType> GetFormVersionAsync(int formVersionID, string name) => Task.FromResult(GetFormVersion(formVersionID, name));

        public Task<FormVersionReturnType> GetFormVersion2Async(string formID, int version, string name) => Task.FromResult(GetFormVersion2(formID, version, name));

        public Task<FormCatalogReturnType> GetFormCatalogAsync(string formID, string name) => Task.FromResult(GetFormCatalog(formID, name));

        public Task<FormDataReturnType> GetFormDataAsync(int formDataID, string name, int[] knownFormVersionIDs) => Task.FromResult(GetFormData(formDataID, name, knownFormVersionIDs));

        public Task<RecordIDsReturnType> GetRecordIDsAsync(string name) => Task.FromResult(GetRecordIDs(name));

        public Task<RecordPacketReturnType> GetRecordPacketAsync(int recordID, string name, bool light, int[] knownFormVersionIDs) => Task.FromResult(GetRecordPacket(recordID, name, light, knownFormVersionIDs));

        public Task<InfrastructureReturnType> GetInfrastructureAsync(string name) => Task.FromResult(GetInfrastructure(name));

        public Task<SecurityReturnType> GetSecurityAsync(string name) => Task.FromResult(GetSecurity(name));

        public Task<SecurityReturnType> SetPinAsync(string newPin, string oldPin, string name) => Task.FromResult(SetPin(newPin, oldPin, name));

        public Task<SendReturnType> SendDataAsync(SendDataType value) => Task.FromResult(SendData(value));

        public Task<SendReturnType> ServerSendDataAsync(SendDataType value, bool portal) => Task.FromResult(ServerSendData(value, portal));

        public Task<SendPushNotificationReturnType> SendPushNotificationAsync(string name, int recordId, string actionUiValue) => Task.FromResult(SendPushNotification(name, recordId, actionUiValue));
    }
}
