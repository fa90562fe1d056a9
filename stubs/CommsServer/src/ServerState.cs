// Comms server replacement: its state (seed file, devices, uploads, transaction log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Dalrinor.CommsWebService;
using Dalrinor.Protobuf;
using Google.Protobuf;

namespace CommsServer
{
    class Customer
    {
        public Guid CustomerId { get; set; }
        public string Name { get; set; }
        public string SecurityMode { get; set; }
        public ClientType ClientType { get; set; }
        public string MinimumVersion { get; set; }
        public string TargetVersion { get; set; }
    }

    class User
    {
        public Guid UserId { get; set; }
        public Guid CustomerId { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Email { get; set; }
        public string Pin { get; set; }
        public string UserKey { get; set; }
        public string DataKey { get; set; }
        public DateTime ExpiryDate { get; set; }
        public bool IsApproved { get; set; }
        public int RecordId { get; set; }
    }

    class ActivationCode
    {
        public string Code { get; set; }
        public string Token { get; set; }
        public Guid UserId { get; set; }
        public DateTime Expires { get; set; }
    }

    class Device
    {
        public string Name { get; set; }
        public Guid UserId { get; set; }
        public ClientType ClientType { get; set; }
        public string PushNotificationsToken { get; set; }
        public DateTime LastContact { get; set; }
        public string LastStatus { get; set; }

        /// <summary>The command for the device's next Hello, sent once (ForceNewData, ForceShutdown...).</summary>
        public ControlState ControlState { get; set; }
    }

    class Transaction
    {
        public int Id;
        public Guid CustomerId;
        public bool Security;
        public List<KeyValuePair<string, IMessage>> Entries = new List<KeyValuePair<string, IMessage>>();
    }

    class PushNotification
    {
        public string DeviceName;
        public int RecordId;
        public string Note;
        public DateTime Received;
    }

    /// <summary>
    /// All that the server knows. The seed file gives the start; uploads (kept decrypted under
    /// the data folder and replayed at start), devices and PINs (saved in state.json) change it.
    /// Callers lock this object around each operation.
    /// </summary>
    class ServerState
    {
        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters = { new JsonStringEnumConverter() },
        };

        readonly string dataFolder;

        public string BaseUrl;
        public int HighestTransactionId;
        public List<Customer> Customers;
        public List<User> Users;
        public List<ActivationCode> ActivationCodes;
        public List<Device> Devices = new List<Device>();
        public List<XGroup> Groups;
        public List<XUserGroup> UserGroups;
        public List<XRecordType> RecordTypes;
        public List<XConfiguration> Configurations;
        public List<XForm> Forms;
        public List<XFormGroup> FormGroups;
        public List<XFormVersion> FormVersions;
        public List<XRecordIndex> Records;
        public List<XRecordGroup> RecordGroups;
        public List<XFormData> FormData;
        public List<XMessage> Messages = new List<XMessage>();
        public List<XDictionary> Dictionaries = new List<XDictionary>();
        public List<XMediaFile> MediaFiles = new List<XMediaFile>();
        public List<XAlbum> MediaAlbums = new List<XAlbum>();
        public List<XErrorReport> ErrorReports = new List<XErrorReport>();
        public List<PushNotification> PushNotifications = new List<PushNotification>();
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public List<Transaction> Transactions = new List<Transaction>();

        public ServerState(string seedPath, string dataFolder, string baseUrl)
        {
            this.dataFolder = dataFolder;
            BaseUrl = baseUrl;

            using (JsonDocument seed = JsonDocument.Parse(File.ReadAllText(seedPath)))
            {
                JsonElement root = seed.RootElement;

                HighestTransactionId = root.GetProperty("HighestTransactionID").GetInt32();
                Customers = root.GetProperty("Customers").Deserialize<List<Customer>>(JsonOptions);
                Users = root.GetProperty("Users").Deserialize<List<User>>(JsonOptions);
                ActivationCodes = root.GetProperty("ActivationCodes").Deserialize<List<ActivationCode>>(JsonOptions);
                Groups = Parse<XGroup>(root, "Groups");
                UserGroups = Parse<XUserGroup>(root, "UserGroups");
                RecordTypes = Parse<XRecordType>(root, "RecordTypes");
                Configurations = Parse<XConfiguration>(root, "Configurations");
                Forms = Parse<XForm>(root, "Forms");
                FormGroups = Parse<XFormGroup>(root, "FormGroups");
                FormVersions = Parse<XFormVersion>(root, "FormVersions");
                Records = Parse<XRecordIndex>(root, "Records");
                RecordGroups = Parse<XRecordGroup>(root, "RecordGroups");
                FormData = Parse<XFormData>(root, "FormData");
                Dictionaries = Parse<XDictionary>(root, "Dictionaries");

                foreach (JsonElement file in root.GetProperty("Files").EnumerateArray())
                {
                    Files[file.GetProperty("FileID").GetString()] = Convert.FromBase64String(file.GetProperty("Base64").GetString());
                }
            }

            string statePath = Path.Combine(dataFolder, "state.json");
            int savedTransactionId = 0;
            if (File.Exists(statePath))
            {
                var saved = JsonSerializer.Deserialize<SavedState>(File.ReadAllText(statePath), JsonOptions);
                Devices = saved.Devices;
                savedTransactionId = saved.HighestTransactionId;
                foreach (User user in Users)
                {
                    if (saved.Pins.TryGetValue(user.UserId, out string pin))
                    {
                        user.Pin = pin;
                    }
                }
            }

            string uploadsFolder = Path.Combine(dataFolder, "uploads");
            Directory.CreateDirectory(uploadsFolder);
            foreach (string upload in Directory.GetDirectories(uploadsFolder).OrderBy(x => x, StringComparer.Ordinal))
            {
                Device device = FindDevice(File.ReadAllText(Path.Combine(upload, "device.txt")));
                var entries = new DirectoryInfo(upload).GetFiles("*.entry").OrderBy(f => f.Name, StringComparer.Ordinal)
                    .Select(f => new KeyValuePair<string, byte[]>(Path.GetFileNameWithoutExtension(f.Name).Substring(4), File.ReadAllBytes(f.FullName)));
                if (device != null)
                {
                    Apply(device, entries.ToList());
                }
            }

            // Transaction ids never go back, or the apps would take it for a rollback.
            HighestTransactionId = Math.Max(HighestTransactionId, savedTransactionId);
        }

        static List<T> Parse<T>(JsonElement root, string name) where T : IMessage, new()
        {
            return root.GetProperty(name).EnumerateArray()
                .Select(x => (T)JsonParser.Default.Parse(x.GetRawText(), new T().Descriptor))
                .ToList();
        }

        class SavedState
        {
            public List<Device> Devices { get; set; }
            public Dictionary<Guid, string> Pins { get; set; }
            public int HighestTransactionId { get; set; }
        }

        /// <summary>
        /// Devices, PINs and the highest transaction id outlive a restart, so an activated app
        /// stays activated.
        /// </summary>
        public void Save()
        {
            var saved = new SavedState { Devices = Devices, Pins = Users.ToDictionary(u => u.UserId, u => u.Pin), HighestTransactionId = HighestTransactionId };
            File.WriteAllText(Path.Combine(dataFolder, "state.json"), JsonSerializer.Serialize(saved, JsonOptions));
        }

        public Device FindDevice(string name) => Devices.FirstOrDefault(d => d.Name == name);

        public User UserOf(Device device) => Users.FirstOrDefault(u => u.UserId == device.UserId);

        public Customer CustomerOf(User user) => Customers.FirstOrDefault(c => c.CustomerId == user.CustomerId);

        public IEnumerable<int> GroupsOf(User user) => UserGroups.Where(g => g.UserID == user.UserId.ToString()).Select(g => g.GroupID);

        /// <summary>
        /// A user sees the records of his groups, and his own record.
        /// </summary>
        public List<int> VisibleRecordIds(User user)
        {
            var groups = GroupsOf(user).ToList();
            var ids = RecordGroups.Where(rg => groups.Contains(rg.GroupID)).Select(rg => rg.RecordID).ToList();
            if (user.RecordId != 0)
            {
                ids.Add(user.RecordId);
            }

            return ids.Distinct().Where(id => Records.Any(r => r.RecordID == id)).OrderBy(id => id).ToList();
        }

        /// <summary>
        /// The security list of a customer: each user's token under the key made from his PIN.
        /// </summary>
        public XSecurityList SecurityList(Customer customer)
        {
            var list = new XSecurityList();

            foreach (User user in Users.Where(u => u.CustomerId == customer.CustomerId))
            {
                var token = new XUserToken
                {
                    UserID = user.UserId.ToString(),
                    UserName = user.UserName ?? "",
                    FirstName = user.FirstName ?? "",
                    Surname = user.Surname ?? "",
                    EncryptionKey = user.DataKey,
                    IsApproved = user.IsApproved,
                    Pin = user.Pin,
                    ExpiryDate = DateTime.SpecifyKind(user.ExpiryDate, DateTimeKind.Utc).Ticks,
                };

                list.Users.Add(new XSecurity { UserID = user.UserId.ToString(), UserToken = Packets.UserToken(token, user.Pin, user.UserKey) });
            }

            return list;
        }

        public XUser UserMessage(User user)
        {
            return new XUser
            {
                UserID = user.UserId.ToString(),
                UserName = user.UserName ?? "",
                FirstName = user.FirstName ?? "",
                Surname = user.Surname ?? "",
                Email = user.Email ?? "",
                IsApproved = user.IsApproved,
                ExpiryDate = DateTime.SpecifyKind(user.ExpiryDate, DateTimeKind.Utc).Ticks,
                RecordID = user.RecordId,
            };
        }

        /// <summary>
        /// File ids named by a form data's controls.
        /// </summary>
        public static IEnumerable<string> FileIds(XFormData formData)
        {
            return formData.Controls.SelectMany(c => c.Files.Select(f => f.FileID).Concat(c.Medias.Select(m => m.FileID)));
        }

        /// <summary>
        /// File ids named by a form design (images, icons, view backgrounds, file buttons' links), if the server holds them.
        /// </summary>
        public IEnumerable<string> FileIds(XFormVersion formVersion)
        {
            return formVersion.Views.SelectMany(v => v.Controls.SelectMany(c => new[] { c.ImageID, c.IconID, c.ButtonMode == XButtonMode.File ? c.LinkID : null }).Append(v.BackImageID))
                .Where(id => !string.IsNullOrEmpty(id) && Files.ContainsKey(id)).Distinct();
        }

        public Transaction NewTransaction(Guid customerId, bool security)
        {
            var transaction = new Transaction { Id = ++HighestTransactionId, CustomerId = customerId, Security = security };
            Transactions.Add(transaction);
            return transaction;
        }

        /// <summary>
        /// A record changed on the server (by an operator or a test): it replaces the record of
        /// the same id and goes to the devices of the customer in a new transaction.
        /// </summary>
        public Transaction ChangeRecord(Guid customerId, XRecordIndex record)
        {
            Records.RemoveAll(r => r.RecordID == record.RecordID);
            Records.Add(record);
            Transaction transaction = NewTransaction(customerId, false);
            transaction.Entries.Add(new KeyValuePair<string, IMessage>(Packets.EntryName(XPacketType.PtRecordIndex, XAction.Update, record.RecordID), record));
            return transaction;
        }

        /// <summary>
        /// Stores one decrypted upload under the data folder and applies it.
        /// </summary>
        public Transaction Upload(Device device, List<KeyValuePair<string, byte[]>> entries)
        {
            string folder = Path.Combine(dataFolder, "uploads", DateTime.UtcNow.Ticks.ToString("D20"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "device.txt"), device.Name);
            for (int i = 0; i < entries.Count; i++)
            {
                File.WriteAllBytes(Path.Combine(folder, $"{i:D3}_{entries[i].Key}.entry"), entries[i].Value);
            }

            return Apply(device, entries);
        }

        /// <summary>
        /// Applies the entries of an upload: packets get server ids and go into the state and into
        /// one new transaction, which every device of the customer then fetches (so the sender
        /// learns the server ids); entries that are not packets are files, kept by their name.
        /// </summary>
        Transaction Apply(Device device, List<KeyValuePair<string, byte[]>> entries)
        {
            User user = UserOf(device);
            var changes = new List<KeyValuePair<string, IMessage>>();
            long now = DateTime.UtcNow.Ticks;

            foreach (var entry in entries)
            {
                string[] parts = entry.Key.Split('_');
                if (parts.Length < 3 || !int.TryParse(parts[0], out int type) || !int.TryParse(parts[1], out int actionNumber))
                {
                    Files[entry.Key] = entry.Value;
                    continue;
                }

                var action = (XAction)actionNumber;
                IMessage changed = null;

                switch ((XPacketType)type)
                {
                    case XPacketType.PtRecordIndex:
                    {
                        var record = XRecordIndex.Parser.ParseFrom(entry.Value);
                        XRecordIndex known = Records.FirstOrDefault(r => (record.RecordID != 0 && r.RecordID == record.RecordID)
                            || (record.TempRecordID != "" && r.TempRecordID == record.TempRecordID));
                        Records.Remove(known);
                        if (action == XAction.Delete)
                        {
                            changed = known;
                            break;
                        }

                        record.RecordID = known?.RecordID ?? Records.Select(r => r.RecordID).DefaultIfEmpty(1000).Max() + 1;
                        if (known == null)
                        {
                            foreach (int groupId in GroupsOf(user).Take(1))
                            {
                                RecordGroups.Add(new XRecordGroup
                                {
                                    RecordGroupID = RecordGroups.Select(g => g.RecordGroupID).DefaultIfEmpty().Max() + 1,
                                    RecordID = record.RecordID, GroupID = groupId, LastEditBy = user.UserName, LastEditDate = now,
                                });
                            }
                        }

                        Records.Add(record);
                        changed = record;
                        break;
                    }
                    case XPacketType.PtFormData:
                    {
                        var formData = XFormData.Parser.ParseFrom(entry.Value);
                        XFormData known = FormData.FirstOrDefault(f => (formData.FormDataID != 0 && f.FormDataID == formData.FormDataID)
                            || (formData.TempFormDataID != "" && f.TempFormDataID == formData.TempFormDataID));
                        FormData.Remove(known);
                        if (action == XAction.Delete)
                        {
                            changed = known;
                            break;
                        }

                        formData.FormDataID = known?.FormDataID ?? FormData.Select(f => f.FormDataID).DefaultIfEmpty().Max() + 1;
                        if (formData.RecordID == 0 && formData.TempRecordID != "")
                        {
                            formData.RecordID = Records.FirstOrDefault(r => r.TempRecordID == formData.TempRecordID)?.RecordID ?? 0;
                        }

                        FormData.Add(formData);
                        changed = formData;
                        break;
                    }
                    case XPacketType.PtMessage:
                    {
                        var message = XMessage.Parser.ParseFrom(entry.Value);
                        message.MessageID = Messages.Select(m => m.MessageID).DefaultIfEmpty().Max() + 1;
                        Messages.Add(message);
                        changed = message;
                        break;
                    }
                    case XPacketType.PtDictionary:
                    {
                        var dictionary = XDictionary.Parser.ParseFrom(entry.Value);
                        XDictionary known = Dictionaries.FirstOrDefault(d => d.UniqueID != "" && d.UniqueID == dictionary.UniqueID);
                        Dictionaries.Remove(known);
                        dictionary.DictionaryID = known?.DictionaryID ?? Dictionaries.Select(d => d.DictionaryID).DefaultIfEmpty().Max() + 1;
                        Dictionaries.Add(dictionary);
                        changed = dictionary;
                        break;
                    }
                    case XPacketType.PtMediaLibrary:
                    {
                        var mediaFile = XMediaFile.Parser.ParseFrom(entry.Value);
                        XMediaFile known = MediaFiles.FirstOrDefault(m => (mediaFile.MediaLibraryID != 0 && m.MediaLibraryID == mediaFile.MediaLibraryID)
                            || (mediaFile.TempMediaLibraryID != "" && m.TempMediaLibraryID == mediaFile.TempMediaLibraryID));
                        MediaFiles.Remove(known);
                        if (action == XAction.Delete)
                        {
                            changed = known;
                            break;
                        }

                        mediaFile.MediaLibraryID = known?.MediaLibraryID ?? MediaFiles.Select(m => m.MediaLibraryID).DefaultIfEmpty().Max() + 1;
                        MediaFiles.Add(mediaFile);
                        changed = mediaFile;
                        break;
                    }
                    case XPacketType.PtMediaAlbum:
                    {
                        var album = XAlbum.Parser.ParseFrom(entry.Value);
                        XAlbum known = MediaAlbums.FirstOrDefault(a => (album.MediaAlbumID != 0 && a.MediaAlbumID == album.MediaAlbumID)
                            || (album.TempMediaAlbumID != "" && a.TempMediaAlbumID == album.TempMediaAlbumID));
                        MediaAlbums.Remove(known);
                        if (action == XAction.Delete)
                        {
                            changed = known;
                            break;
                        }

                        album.MediaAlbumID = known?.MediaAlbumID ?? MediaAlbums.Select(a => a.MediaAlbumID).DefaultIfEmpty().Max() + 1;
                        MediaAlbums.Add(album);
                        changed = album;
                        break;
                    }
                    case XPacketType.PtErrorReport:
                        ErrorReports.Add(XErrorReport.Parser.ParseFrom(entry.Value));
                        break;
                }

                if (changed != null)
                {
                    object id = changed is XRecordIndex r ? r.RecordID
                        : changed is XFormData f ? f.FormDataID
                        : changed is XMessage m ? m.MessageID
                        : changed is XDictionary d ? d.DictionaryID
                        : changed is XMediaFile mf ? mf.MediaLibraryID
                        : ((XAlbum)changed).MediaAlbumID;
                    changes.Add(new KeyValuePair<string, IMessage>(Packets.EntryName((XPacketType)type, action, id), changed));
                }
            }

            if (changes.Count == 0)
            {
                return null;
            }

            Transaction transaction = NewTransaction(user.CustomerId, false);
            transaction.Entries.AddRange(changes);
            return transaction;
        }
    }
}
