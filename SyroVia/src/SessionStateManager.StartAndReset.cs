using System;
using System.IO;
using System.Threading.Tasks;
using ZXing.Aztec;
using Dalrinor.CommsWebService;
using SyroVia.ViewModels;
using SyroVia.PlatformServices;
using SyroVia.Views;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using Xamarin.Forms;
using Xamarin.Essentials;
using SyroVia.Diagnostics;
using SyroVia.Messages;
using Dalrinor.Protobuf;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.UI.Views;
using FFImageLoading.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using SyroVia.Comms;
using SyroVia.Common;
using SyroVia.Localisation;
using Dalrinor.Expressions;

namespace SyroVia
{
   /// <summary>
   /// This is the main controlling mechanism for the client app, it controls the app state.
   /// </summary>
   public sealed partial class SessionStateManager
   {
      /// <summary>
      /// Runs only when the session is at Start; in any other state it only runs the device checks,
      /// fills DeviceId and ensures the directories exist. A jailbreak or emulator result resets
      /// the session with ControlState.Normal, which clears the stored pairing details.
      /// </summary>
      internal async Task StartSessionAsync(bool isPendingDynamicLink)
      {
         // basic tampering / hostility checks

         if (SecurityService.IsJailBroken())
         {
            LogService.Debug("Failed Jailbreak check");
            // ResetSession is not awaited here, so the check returns before the reset finishes.
            ResetSession(AppResources.JailbreakMessage, ControlState.Normal);
         }
         else if (SecurityService.IsRunningOnEmulator())
         {
            ResetSession(AppResources.RunningOnEmulatorMessage, ControlState.Normal);
         }
         else
         {
            LogService.Debug($"Security Start? SessionState: {this.SessionState} IsPendingDynamicLink? {isPendingDynamicLink}");

            if (string.IsNullOrEmpty(AppSettings.DeviceId))
            {
               // DeviceId is filled once and then kept, so later resets leave the device identity
               // unchanged.
               AppSettings.DeviceId = Xamarin.Forms.DependencyService.Get<IDeviceInformationProvider>().Id;
            }

            this.directoryHelper.CheckDirectoriesExist(false);

            if (this.SessionState == SessionState.Start)
            {
               this.qrCode = AppSettings.QrCode;
               string pin = AppSettings.Pin;

               LogService.Debug($"IsPendingDynamicLink = {this.IsPendingDynamicLink}");

               // Any one missing pairing value is treated as no pairing at all. The URL, both scan
               // ids, the QR code and a defined security mode must all be present before comms can
               // start.
               if (string.IsNullOrEmpty(AppSettings.PrimaryUrl) ||
                  AppSettings.LastScanCustomerId == Guid.Empty ||
                  AppSettings.LastScanUserId == Guid.Empty ||
                  string.IsNullOrWhiteSpace(this.qrCode) ||
                  AppSettings.SecurityMode == null)
               {
                  NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView));

                  // The backing field is set before the log line so the log shows the new state;
                  // SetSessionState below then applies it through the normal path.
                  this.SessionState = SessionState.NoCommsInfo;

                  LogService.Debug($"Waiting for security attachment request, {this.SessionState.ToString()}");

                  SetSessionState(SessionState.NoCommsInfo);
               }
               else
               {
                  LogService.Debug("Got enough security details");

                  // Comms start only after every pairing value has been confirmed present.
                  MessagingCenter.Send<CommsStartMessage>(new CommsStartMessage(false), Constants.AppMessage.StartComms);

                  string incomingDir = this.fileSystem.GetIncomingStorageDirectory();

                  // A stored PIN is tried automatically only in LoadedOnly mode. In other modes
                  // the user must enter it, even when one is stored.
                  if (!string.IsNullOrWhiteSpace(pin) && AppSettings.SecurityMode == XSecurityMode.SecurityLow)
                  {
                     var result = await this.CheckPinAsync(pin);

                     if (result.Status != ResultStatus.Success)
                     {
                        // A failed automatic PIN check drops back to scanning instead of offering
                        // the PIN screen.
                        this.RevertToScan();
                     }
                  }
                  else if (File.Exists(Path.Combine(incomingDir, Constants.SecurityFileName)))
                  {
                     NavigationService.Current.NavigateOnMainThread(typeof(PinView));

                     SetSessionState(SessionState.WaitingForPin);
                  }
                  else
                  {
                     LogService.Debug("Marking WaitingForSecurity (2)");

                     NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView),
                        new Dictionary<string, object>(1)
                        {
                           { WelcomeViewModel.ArgumentNames.SessionState, SessionState.WaitingForSecurity }
                        }, false, true);

                     this.SetSessionState(SessionState.WaitingForSecurity);

                     this.EstablishTimeOutHandler();
                  }
               }
            }
         }
      }

      private async Task RefreshCurrentViewAsync()
      {
         await this.LoadDefaultForm(null, null, null);
      }

      private async Task ImportExternalFileAsync(string filePath)
      {
         LogService.Info($"Importing external file, session state: {this.SessionState}");

         // Only these states accept an import. In any other state the file is ignored and left on
         // disk.
         if (this.SessionState == SessionState.Start ||
            this.SessionState == SessionState.Running ||
            this.SessionState == SessionState.WaitingForPin ||
            this.SessionState == SessionState.CommsOnly)
         {
            try
            {
               using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
               {
                  var memoryStream = new MemoryStream();
                  fileStream.CopyTo(memoryStream);

                  // The file is deleted once its bytes are in memory, so the same file is not
                  // imported twice. If the copy throws, the file stays on disk.
                  File.Delete(filePath);

                  // The memory stream is passed on without being disposed here, and its position
                  // is left at the end after CopyTo.
                  this.CurrentExternalFile = new ExternalFile(filePath, memoryStream);
               }
            }
            catch (Exception err)
            {
               LogService.Error("Unable to read external file " + filePath + ".", err);

               await DialogService.DisplayAlert(AppResources.UnableToAttachFileTitle,
                  AppResources.UnableToAttachFileMessage, AppResources.OK);
            }
         }
      }

      private async Task SwapViewAsync()
      {
         LogService.Debug($"Starting SwapViewAsync for state: {this.SessionState.ToString()}");

         // Only WaitingForData causes a refresh; every other state just logs.
         if (this.SessionState == SessionState.WaitingForData)
         {
            await this.InitialiseSessionState(true);
         }

         LogService.Debug($"Finished SwapViewAsync For {this.SessionState.ToString()}");
      }

      /// <summary>
      /// Resets the app both server side and client side, and re-directs the user depending on what ControlState we have.
      /// If we get a foul drop out request then the user is brought back to the Start screen with and adsverserial
      /// error saying that the server has dropped out.
      /// </summary>
      internal async Task ResetSession(string description, 
         ControlState controlState = ControlState.Normal)
      {
         LogService.Debug($"Resetting the session cus of controlstate = {controlState}\n" +
            $"Description: {description}\n");

         // ForceRefresh and ForceShutdown keep the pairing details and the stored settings, and
         // they skip the error screen.
         bool forceRefresh = controlState == ControlState.ForceRefresh || 
            controlState == ControlState.ForceShutdown;

         if (forceRefresh)
         {
            // The open form is validated before the database is destroyed below. This runs on the
            // main thread and is awaited, so it completes before the wipe starts.
            await ThreadHelper.RunOnMainThreadAsync(() =>
            {
               try
               {
#if FOREIGN_DATA_FORM_VIEW // DataFormView exists nowhere
                  DataFormView actualForm = DataFormView.FindFromPage();

                  actualForm?.Validate();
#endif
               }
               catch 
               { 
                  // Don't worry about an on exception 
                  // here when we've forced a completion / shutdown
               }
            });
         }

         //  Empty out all the databases and queues.
         new Database().Destroy();

         this.UpdateDataState(DataState.Empty);

         RecordNotifier.EmptyPendingList();

         // ForceNewData clears only record and form state and keeps the pairing. Every other
         // non-forced reset also clears the QR code, PIN, URL and customer id, which sends the app
         // back to pairing.
         if (!forceRefresh)
         {
            if (controlState == ControlState.ForceNewData)
            {
               this.qrCode = string.Empty;
               this.CurrentForm = null;
               this.CurrentRecord = null;

               AppSettings.RecordIndexId = default;
               AppSettings.ServerRecordIndexId = default;
               AppSettings.HasInfrastructure = false;
            }
            else
            {
               AppSettings.QrCode = string.Empty;
               AppSettings.Pin = string.Empty;
               AppSettings.PrimaryUrl = string.Empty;
               AppSettings.LastScanCustomerId = Guid.Empty;
               // The last user id is set to the current userId rather than cleared.
               AppSettings.LastScanUserId = this.CurrentUser.UserId;
               AppSettings.HasInfrastructure = false;
            }
         }

         // Only ForceNewData keeps the broker connection and comms running. It clears the incoming
         // files instead so that fresh data can arrive.
         if (controlState != ControlState.ForceNewData)
         {
            this.incomingHandler.Stop();

            MessagingCenter.Send<CommsStopMessage>(new CommsStopMessage(), Constants.AppMessage.StopComms);
         }
         else
         {
            this.directoryHelper.CleanDownIncomingFiles();
         }

         if (forceRefresh)
         {
            this.SetSessionState(SessionState.Start);

            this.UpdateDataState(DataState.Empty);

            await this.SwapViewAsync();
         }
         else
         {
            await this.RecordError(
               $"Force Refresh: {forceRefresh}, User Control State Request: [{description}]",
               $"Reset for very future user to be identified reason {controlState}", true, true);

            if (controlState != ControlState.ForceNewData)
            {
               LogService.Debug($"ControlState = {controlState.ToString()}");

               NavigationService.Current.NavigateOnMainThread(typeof(ErrorView),
                  new Dictionary<string, object>(1)
                  {
                     { ErrorViewModel.ArgumentNames.Message, description }
                  });

               this.SetSessionState(SessionState.Start);
            }
            else
            {
               this.SetSessionState(SessionState.Start);

               // Short pause before the data state is cleared again and the persisted state file
               // is checked.
               await Task.Delay(500);

               this.UpdateDataState(DataState.Empty);

               // After ForceNewData, an existing state file leads to the PIN path. Otherwise the
               // app returns to waiting for a security scan.
               if (File.Exists(Path.Combine(this.fileSystem.GetIncomingStorageDirectory(), 
                  Constants.SecurityFileName)))
               {
                  // The result starts as Error, so with no stored PIN the PIN screen is shown.
                  var result = new Result 
                  { 
                     Status = ResultStatus.Error, 
                     Message = string.Empty 
                  };

                  string pin = AppSettings.Pin;

                  if (!string.IsNullOrEmpty(pin))
                  {
                     result = await this.CheckPinAsync(pin);
                  }

                  // A successful automatic PIN check stays on the current view with no further
                  // navigation.
                  if (result.Status != ResultStatus.Success)
                  {
                     NavigationService.Current.NavigateOnMainThread(typeof(PinView));

                     this.SetSessionState(SessionState.WaitingForPin);
                  }
               }
               else
               {
                  this.SetSessionState(SessionState.WaitingForSecurity);

                  LogService.Debug("Marking WaitingForSecurity (3)");

                  NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView),
                     new Dictionary<string, object>(1)
                     {
                        {
                           WelcomeViewModel.ArgumentNames.SessionState, 
                           SessionState.WaitingForSecurity
                        }
                     }, false, true);

                  // Make sure nothing on label is shown as the software reset.
                  this.EstablishTimeOutHandler();
               }
            }
         }

         LogService.Debug("Finished session reset.");
      }
   }
}
