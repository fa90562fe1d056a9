/*
 * Decides where a session lands when it starts or resumes, and reacts when a security packet
 * arrives. On start or resume it either returns to the default view, loads a fully stored record
 * index, queues a transfer of the company's last record, or parks on the wait-for-data view. When
 * a security packet arrives it either moves on to pin entry or re-checks the stored pin. Both
 * paths read and change the shared SessionState, DataState, CurrentRecord and AppSettings values.
 * SetSessionState is called after navigating or queuing, so the next call to either method takes a
 * different branch.
 */
using Octane.Xamarin.Forms.VideoPlayer;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Dalrinor.CommsWebService;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Imaging;
using SyroVia.Views;
using SyroVia.ViewModels;


namespace SyroVia
{
    public sealed partial class SessionStateManager
	{
        /// <summary>
        /// Branches first on SessionState and CurrentRecord, then on DataState, the current
        /// record's load state and the client type. Within a branch, the record found by
        /// GetLastForCompanyServerId and the local record count pick the outcome.
        /// </summary>
        public async Task InitialiseSessionState(bool appActive)
        {
            LogService.Debug($"InitialiseSessionState | AppActive: {appActive}, SessionState: {SessionState}, DataState: {DataState}, CurrentRecord: {CurrentRecord?.RecordIndexId}");

            // A running session with a record never re-initialises. When the app is not active,
            // the method returns without navigating or changing state.
            if (SessionState == SessionState.Running && CurrentRecord != null)
            {
                if (appActive && CurrentRecord != null)
                {
                    LogService.Debug("Running to Main Page");

                    await ThreadHelper.RunOnMainThreadAsync(ShowDefaultViewAsync);
                }
                return;
            }

       
            var recordIndexRepository = new RecordIndexRepository();

            LogService.Debug("Initializing Record Index");
            var clientType = await AppSettings.GetClientTypeAsync();
            // A null CurrentRecord also satisfies the LoadedState test, because null is not Full.
            // A SuperLight client enters this branch even when a full record is loaded, provided
            // DataState is Ready or ProcessingData.
            if ((DataState == DataState.Ready || DataState == DataState.ProcessingData) && ((CurrentRecord?.LoadedState != RecordLoadedState.Full) || clientType == ClientType.SuperLight))
            {
                //no currentindex, but data/index exists
                LogService.Debug("No Current Index");

                var recordCount = await recordIndexRepository.CountAsync();

                var serverRecordIndexId = await GetLastForCompanyServerId(recordIndexRepository, recordCount);

                if (serverRecordIndexId == null)
                {
                    LogService.Debug("No record index found for company");
                }
                
                if (serverRecordIndexId == null && AppSettings.HasInfrastructure == true && recordCount != 1)
                {
                    //automatically queue last record if none loaded and company with content (offline record set)
                    //don't want to download the initial empty record for example
                    LogService.Debug("Auto Queue Last For Company");
                    await QueueForTransferAsync(recordCount);
                    SetSessionState(SessionState.Running);
                    return;
                }
                else
                {
                    LogService.Debug($"LoadedState: {serverRecordIndexId?.LoadedState}");

                    // A null result also lands in the else branch, because its LoadedState
                    // compares as null.
                    if (serverRecordIndexId?.LoadedState == RecordLoadedState.Full)
                    {
                        //we have a full record index stored, could run offline!
                        LogService.Debug("loaded index is full");

                        // The record is stamped with a UTC access time and saved before the
                        // data-state handlers run, so those handlers and the default view see the
                        // persisted record.
                        CurrentRecord = serverRecordIndexId;
                        CurrentRecord.LastAccessDate = DateTime.UtcNow;
                        await recordIndexRepository.UpdateAsync(CurrentRecord);
                        await OnDataStateChangedAsync(DataState);
                        LogService.Debug("Initializing Main Page");

                        await ThreadHelper.RunOnMainThreadAsync(ShowDefaultViewAsync);
                    }
                    else
                    {
                        // On the first pass the user is sent to the wait view. A later call while
                        // still WaitingForData re-runs the data-state handling and may then queue
                        // a transfer.
                        if (SessionState != SessionState.WaitingForData)
                        {
                            LogService.Debug("no or partial index found on load, go wait for data");
                            NavigationService.Current.NavigateOnMainThread(typeof(WaitForDataView), null, false, false);
                            SetSessionState(SessionState.WaitingForData);
                        }
                        else
                        {
                            LogService.Debug("queueing for transfer");

                            await OnDataStateChangedAsync(DataState);
                            if (AppSettings.HasInfrastructure == true && AppSettings.ServerRecordIndexId==null)
                            {
                                LogService.Debug("automatically queue last for company as no record present");
                                // A count of exactly 1 leaves the session in WaitingForData, with
                                // nothing queued.
                                if(recordCount != 1 )
                                {
                                    await QueueForTransferAsync(recordCount);
                                    SetSessionState(SessionState.Running);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else if (DataState != DataState.Ready && SessionState != SessionState.WaitingForData)
            {
                LogService.Debug("No Current Index, but data/index exists");

                var recordCount = await recordIndexRepository.CountAsync();

                LogService.Debug($"Selecting Last For Company on Server. Last index we saw: {recordCount}");

                var serverRecordIndexId = await GetLastForCompanyServerId(recordIndexRepository, recordCount);

                if (AppSettings.HasInfrastructure == true 
                    && recordCount != 1 
                    && serverRecordIndexId == null)
                {
                    LogService.Debug("automatically queue last for company");
                    await QueueForTransferAsync(recordCount);
                    SetSessionState(SessionState.Running);
                }
                else if (serverRecordIndexId != null)
                {
                    LogService.Debug($"Resolved Server Record Index Id: {serverRecordIndexId}");

                    // This branch adopts the record as it is, with no access-time update or
                    // repository save.
                    CurrentRecord = serverRecordIndexId;
                    await ThreadHelper.RunOnMainThreadAsync(ShowDefaultViewAsync);
                }
                else
                {
                    LogService.Debug($"Waiting For Data - serverRecordIndexId==null");

                    NavigationService.Current.NavigateOnMainThread(typeof(WaitForDataView), null, false, false);
                    SetSessionState(SessionState.WaitingForData);
                }
            }
            LogService.Debug("clean up recordindex repo");
            recordIndexRepository = null;
        }

        /// <summary>
        /// Handles two cases. A session waiting for security moves to pin entry. Sessions in
        /// CommsOnly, Running, WaitingForData or WaitingForPin re-check the stored pin, and every
        /// other state is ignored.
        /// </summary>
        public async Task SecurityPacketArrivedAsync()
        {
            LogService.Debug("ProceedToPin | SessionState: " + SessionState.ToString());

            if (SessionState == SessionState.WaitingForSecurity)
            {
                SetSessionState(SessionState.WaitingForPin);
                // Cancels the work tied to the shared token source and clears the field, so a
                // second packet finds null and cancels nothing.
                tokenSource?.Cancel();
                tokenSource = null;

                // With an activation token the pin screen opens directly. Without one, the welcome
                // view is shown with WaitingForPin passed as its session-state argument.
                if (AppSettings.ActivationToken != string.Empty)
                {
                    ShowPinEntry();
                }
                else
                {
                    NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView), new Dictionary<string, object>
                    {
                        [WelcomeViewModel.ArgumentNames.SessionState] = SessionState.WaitingForPin
                    }, false, true);
                }
                return;
            }

            if (SessionState != SessionState.CommsOnly
                && SessionState != SessionState.Running
                && SessionState != SessionState.WaitingForData
                && SessionState != SessionState.WaitingForPin)
            {
                return;
            }

            var pin = AppSettings.Pin;
            if (string.IsNullOrEmpty(pin))
            {
                return;
            }

            // Only a result other than success opens pin entry. A success leaves navigation
            // unchanged.
            var result = await CheckPinAsync(pin);
            if (result.Status != ResultStatus.Success)
            {
                LogService.Debug("Stored pin was not accepted, requesting pin entry");
                ShowPinEntry();
            }
        }
    }
}
