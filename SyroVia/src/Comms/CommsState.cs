/*
 * A persisted queue of outstanding comms work. It holds fetch lists for files, records, forms and
 * form versions; flags for security, infrastructure, the record ID list and a PIN to set; and two
 * transaction counters. The Add methods skip duplicates and the count methods read list sizes.
 * Each of these locks on the instance, so callers on different threads see a consistent set.
 * CommsStateHelper serializes the whole object with DataContractSerializer, so every DataMember
 * field, private ones included, survives a save and reload.
 */
using SyroVia.Diagnostics;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyroVia.Comms
{
    [DataContract(Name="CommsState", Namespace="http://datacollect.example")]
    internal class CommsState
    {
        /// <summary>
        /// DataContractSerializer runs no constructors or field initializers when it reads. These
        /// initial values therefore apply only to states created in code; a loaded state holds only
        /// what the file contained.
        /// </summary>
        [DataMember]
        public Boolean NewDevice = true;

        [DataMember]
        public Boolean GetSecurity = false;
        [DataMember]
        public Boolean GetInfrastructure = false;
        [DataMember]
        public Boolean GetRecordIDList = false;
        /// <summary>
        /// Two backing counters. CurrentTransaction and OtherTransaction choose between them by
        /// masterServer, so each server keeps its own counter.
        /// </summary>
        [DataMember]
        private Int32 currentTransaction = 0;
        [DataMember]
        private Int32 otherTransaction = 0;

        [DataMember]
        public Tuple<string, string> SetPin = null;
        [DataMember]
        public string PushNotificationsToken = null;
        [DataMember]
        public List<Int32> urgentRecordIDList = new List<Int32>();
        [DataMember]
        public List<Int32> recordIDList = new List<Int32>();
        [DataMember]
        public List<Int32> lightRecordIDList = new List<Int32>();
        [DataMember]
        public List<string> fileNameList = new List<string>();
        [DataMember]
        public List<Int32> formVersionList = new List<Int32>();
        [DataMember]
        public List<Int32> transactionList = new List<Int32>();
        [DataMember]
        public List<FormVersionID> formVersionIDList = new List<FormVersionID>();
        [DataMember]
        public List<Guid> formIDList = new List<Guid>();
        [DataMember]
        public List<Int32> formDataIDList = new List<Int32>();

        /// <summary>
        /// Selects the URL that GetServerAddress returns and which backing counter counts as
        /// current.
        /// </summary>
        [DataMember]
        public Boolean masterServer = true;
        [DataMember]
        public Boolean resetTransactionID = true;

        public CommsState() { }

        /// <summary>
        /// Example: with masterServer true, setting 7 writes currentTransaction. After masterServer
        /// becomes false, this property reads otherTransaction and OtherTransaction returns 7.
        /// </summary>
        public Int32 CurrentTransaction {
            get {
                return masterServer ? currentTransaction : otherTransaction;
            }
            set {
                if(masterServer) {
                    currentTransaction = value;
                }
                else {
                    otherTransaction = value;
                }
            }
        }
        public Int32 OtherTransaction {
            get {
                return masterServer ? otherTransaction : currentTransaction;
            }
            set {
                if(masterServer) {
                    otherTransaction = value;
                }
                else {
                    currentTransaction = value;
                }
            }
        }

        /// <summary>
        /// Sums every fetch list, then adds one for each pending flag and one for a PIN to set.
        /// Example: 2 files, 3 record IDs and GetSecurity true give 6.
        /// </summary>
        public Int32 GetOutstandingCount()
        {
            var count = 0;
            lock(this)
            {
                count = fileNameList.Count + formVersionList.Count + urgentRecordIDList.Count + recordIDList.Count + lightRecordIDList.Count + transactionList.Count + formVersionIDList.Count + formIDList.Count + formDataIDList.Count;
                if(GetSecurity)
                    count++;
                if(GetInfrastructure)
                    count++;
                if(GetRecordIDList)
                    count++;
                if(SetPin != null)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Clears every list and the PIN. It zeroes both counters, because CurrentTransaction and
        /// OtherTransaction together cover both fields. GetSecurity, GetInfrastructure,
        /// GetRecordIDList and masterServer are left unchanged.
        /// </summary>
        public void WipeOutstanding()
        {
            lock(this)
            {
                NewDevice = true;
                CurrentTransaction = 0;
                OtherTransaction = 0;
                resetTransactionID = true;
                SetPin = null;
                fileNameList.Clear();
                formVersionList.Clear();
                urgentRecordIDList.Clear();
                recordIDList.Clear();
                lightRecordIDList.Clear();
                transactionList.Clear();
                formVersionIDList.Clear();
                formIDList.Clear();
                formDataIDList.Clear();
            }
        }

        public Int32 GetFileCount()
        {
            lock(this)
            {
                return fileNameList.Count;
            }
        }

        /// <summary>
        /// Urgent and normal record IDs are counted together.
        /// </summary>
        public Int32 GetRecordIDCount()
        {
            lock(this)
            {
                return recordIDList.Count + urgentRecordIDList.Count;
            }
        }

        public Int32 GetLightRecordIDCount()
        {
            lock(this)
            {
                return lightRecordIDList.Count;
            }
        }

        public Int32 GetFormVersionCount()
        {
            lock(this)
            {
                return formVersionList.Count;
            }
        }

        public Int32 GetFormVersionIDCount()
        {
            lock(this)
            {
                return formVersionIDList.Count;
            }
        }

        public Int32 GetFormIDCount()
        {
            lock(this)
            {
                return formIDList.Count;
            }
        }

        public Int32 GetFormDataCount()
        {
            lock(this)
            {
                return formDataIDList.Count;
            }
        }

        /// <summary>
        /// Null or empty names are ignored. This check reads only the argument, so it runs before
        /// the lock is taken.
        /// </summary>
        public void AddFileToFetchList(string fileName)
        {
            if(!string.IsNullOrEmpty(fileName))
            {
                lock(this)
                {
                    if(!fileNameList.Contains(fileName))
                    {
						LogService.Debug(" Comms queue: file name is being added to fetch list: " + fileName);
                        fileNameList.Add(fileName);
                    }
                }
            }
        }

        public void AddUrgentRecordIDToFetchList(Int32 recordID)
        {
			LogService.Debug(" Comms queue: urgent record ID is being added to fetch list: " + recordID.ToString());
            lock(this)
            {
                // Promotes the ID: it joins the urgent list and leaves the normal list. Together
                // with AddRecordIDToFetchList, this keeps an ID out of both lists at once.
                if(!urgentRecordIDList.Contains(recordID))
                {
                    urgentRecordIDList.Add(recordID);
                }
                if(recordIDList.Contains(recordID))
                {
                    recordIDList.Remove(recordID);
                }
            }
        }

        public void AddRecordIDToFetchList(Int32 recordID)
        {
			LogService.Debug(" Comms queue: record ID is being added to fetch list: " + recordID.ToString());
            lock(this)
            {
                // An ID that is already urgent is not queued again at normal priority.
                if(!recordIDList.Contains(recordID) && !urgentRecordIDList.Contains(recordID))
                {
                    recordIDList.Add(recordID);
                }
            }
        }

        public void AddLightRecordIDToFetchList(Int32 recordID)
        {
			LogService.Debug(" Comms queue: light record ID is being added to fetch list: " + recordID.ToString());
            lock(this)
            {
                if(!lightRecordIDList.Contains(recordID))
                {
                    lightRecordIDList.Add(recordID);
                }
            }
        }

        /// <summary>
        /// Fills formVersionList, which holds plain IDs. The formVersionIDList of form and version
        /// pairs is filled by AddFormVersionIDToFetchList2.
        /// </summary>
        public void AddFormVersionIDToFetchList(Int32 formVersionID)
        {
            lock(this)
            {
                if(!formVersionList.Contains(formVersionID))
                {
                    formVersionList.Add(formVersionID);
                }
            }
        }

        public void AddFormVersionIDToFetchList2(FormVersionID formVersionID)
        {
            lock(this)
            {
                var alreadyExists = false;
                // Duplicates are found by matching both formID and versionID, so separate objects
                // with the same pair count as one entry.
                foreach(var thisFormVersionID in formVersionIDList)
                {
                    if((thisFormVersionID.formID == formVersionID.formID) && (thisFormVersionID.versionID == formVersionID.versionID))
                    {
                        alreadyExists = true;
                        break;
                    }
                }
                if(!alreadyExists)
                {
                    formVersionIDList.Add(formVersionID);
                }
            }
        }

        public void AddFormIDToFetchList(Guid formID)
        {
            lock(this)
            {
                if(!formIDList.Contains(formID))
                {
                    formIDList.Add(formID);
                }
            }
        }

        public void AddFormDataIDToFetchList(Int32 formDataID)
        {
            lock(this)
            {
                if(!formDataIDList.Contains(formDataID))
                {
                    formDataIDList.Add(formDataID);
                }
            }
        }

        public string GetServerAddress()
        {
            // Uses PrimaryUrl unless masterServer is false, then removes one trailing slash.
            // Example: "host/api/" becomes "host/api", and "host/api//" becomes "host/api/".
            var urlAddress = AppSettings.PrimaryUrl;
            if(!masterServer)
                urlAddress = AppSettings.BackupUrl;
            if(urlAddress.EndsWith("/"))
                urlAddress = urlAddress.Remove(urlAddress.Length - 1);
            return urlAddress;
        }

        public void WriteOut()
        {
			// Only logs the outstanding count; CommsStateHelper.SaveCommsState writes the state to
			// disk.
			LogService.Debug(" Comms queue: comms written out, contains items: " + GetOutstandingCount().ToString());
        }
    }
}
