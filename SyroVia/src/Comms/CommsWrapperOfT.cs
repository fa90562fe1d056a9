/*
 * Drives the device's periodic exchange with its comms server: each timer tick sends a Hello,
 * walks a fixed chain of request handlers, then fetches numbered transactions, writing each reply
 * packet to local storage through FileWriter. InitialiseAsync must run before TimerCallAsync,
 * since it creates and loads the CommsState queue, builds the handler chain and subscribes the
 * message handlers that add records, files, forms and form versions to that queue. One CommsResult
 * is threaded through every step of a cycle, and any step that sets HasError or exhausts the
 * request allowance ends the cycle early. The shared commsError and CommsState are rewritten by
 * each method that calls the server, and NotifyDisplayMessage turns each outcome into AppSettings
 * values and a DCMessage broadcast. TimerCallAsync saves the CommsState after every cycle it
 * starts, so queued work survives restarts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Messages;
using SyroVia.PlatformServices;
using SyroVia.ViewModels;
using Dalrinor.CommsWebService;
using Dalrinor.Protobuf;
using System.Net.Http.Headers;

using SyroVia.Comms.Rest;
using SyroVia.Data.Models;
using SyroVia.Localisation;
using SyroVia.Data.Repositories;
using Device = Xamarin.Forms.Device;

namespace SyroVia.Comms
{
	/// <summary>
	/// Every SOAP client is built from the type argument by reflection in
	/// CreateXCommsServiceClient, so that type needs a public constructor taking a binding and an
	/// endpoint address, or the call throws at run time.
	/// </summary>
	public class CommsWrapper<T> where T : IXCommsService
	{
		/// <summary>
		/// Capacity given to each cycle's new CommsResult. Handlers add one to RequestCount per
		/// server call and stop looping once the result reports HasReachedRequestLimit.
		/// DoCommsAsync also stops the chain at that point.
		/// </summary>
		private const int maxCommsCalls = 100;

		/// <summary>
		/// Persisted queue of outstanding work and transaction counters, shared by the handler
		/// chain and the message handlers. It is replaced by CommsStateHelper's stored copy in
		/// InitialiseAsync and saved back after each cycle. Handlers copy its lists under a lock
		/// before looping, so their removals during the loop do not disturb the enumeration.
		/// </summary>
		private CommsState commsState;
		/// <summary>
		/// Highest transaction id the server last reported in a Hello or Details reply.
		/// DoCommsAsync fetches transactions only while CommsState.CurrentTransaction differs from
		/// it. It starts at 0 for each new instance and is not persisted.
		/// </summary>
		private int currentServerOutstandingTransactionId;
		/// <summary>
		/// Number of outgoing files found at the start of the last upload pass.
		/// NotifyDisplayMessage reports it as UploadItemsCount, and it is not lowered as files are
		/// delivered.
		/// </summary>
		private int outstandingTransactionCount;
		/// <summary>
		/// Cycles left before the record, form and file handlers may run again. Each cycle whose
		/// Hello succeeds lowers it by one, and while it is above zero those handlers return
		/// without calling the server. The security, infrastructure and upload steps ignore it.
		/// </summary>
		private int backoffMinute;
		/// <summary>
		/// Set by LogCommsException after it logs, and cleared after a Hello call that completes
		/// without an exception. As a result, a run of consecutive failed Hellos logs only its
		/// first exception.
		/// </summary>
		private bool isPrevFailure;
		/// <summary>
		/// Folder checked for Security.xnp in InitialiseAsync and TimerCallAsync, and scanned for
		/// leftover *.xnp packets by NotifyDisplayMessage.
		/// </summary>
		private readonly string incomingDirectory;
		private readonly IOutgoingDirectoryHelper outgoingDirectoryHelper;
		private readonly string storageDirectory;
		/// <summary>
		/// Charge as a whole percentage, read by UpdateBatteryLevel at the end of each cycle. Each
		/// Hello therefore reports the value from the previous cycle, and the first Hello sends 0.
		/// </summary>
		private int batteryLevel;
		private readonly IDisplayService displayService;
		/// <summary>
		/// One instance serves both as the process-wide ServicePointManager callback and as the WCF
		/// custom validator. The cast in CreateXCommsServiceClient requires it to be a
		/// ServerCertificateValidator.
		/// </summary>
		private readonly IServerCertificateValidator serverCertificateValidator;
		/// <summary>
		/// Ordered handler chain, null until InitialiseAsync builds it.
		/// </summary>
		private Func<CommsResult, CancellationToken, Task<CommsResult>>[] commsCallFunctions;

		/// <summary>
		/// Error from the most recent server reply or local failure. Most server calls replace it
		/// with the reply's Error. DoTxnHello and the no-identity branch of DoCommsAsync also
		/// change its Code and message in place, and DoCommsAsync switches on its Code after the
		/// Hello.
		/// </summary>
		private ErrorReturnType commsError = new ErrorReturnType();

		/// <summary>
		/// Starts as DCLight until InitialiseAsync loads the stored type, and DoInitialiseAsync
		/// replaces it with the type in the server's reply. DoCheckErrorAsync requests the record
		/// id list only while it is DCLight.
		/// </summary>
		private ClientType clientType = ClientType.DCLight;

		/// <summary>
		/// One upload endpoint per full upload URL. Switching between primary and backup servers
		/// builds each endpoint once and reuses it afterwards.
		/// </summary>
		private readonly IDictionary<string, IFileUpload> fileUploads = new Dictionary<string, IFileUpload>();

		/// <summary>
		/// Only reads the storage paths and resolves helper services. CommsState and the handler
		/// chain are created in InitialiseAsync, which must complete before TimerCallAsync is used.
		/// </summary>
		public CommsWrapper(IDisplayService displayService)
		{
			this.displayService = displayService;

			var fileSystemService = DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance);
			this.incomingDirectory = fileSystemService.GetIncomingStorageDirectory();
			this.storageDirectory = fileSystemService.GetStorageDirectory();

			this.outgoingDirectoryHelper = DependencyService.Get<IOutgoingDirectoryHelper>();

			this.serverCertificateValidator = new ServerCertificateValidator();
		}

		/// <summary>
		/// Prepares the wrapper for use: it subscribes to the request messages, announces the
		/// starting state, loads the persisted CommsState, builds the handler chain and sets
		/// process-wide TLS settings. A newDevice of true marks the state, so that the first
		/// successful Hello routes into DoCheckErrorAsync and registers the device. False leaves
		/// any stored NewDevice flag as it is.
		/// </summary>
		public async Task InitialiseAsync(bool newDevice = false)
		{
			LogService.Debug(@"DataCommunicator: Initialise: newDevice = " + newDevice);

			// Placeholder so the message handlers subscribed below have a state to write into
			// until the persisted copy replaces it further down.
			this.commsState = new CommsState();

			// Each subscription uses this instance as subscriber. Shutdown unsubscribes by type
			// and message name, so the names used here and there must match exactly.
			MessagingCenter.Subscribe<RequestCommsRefreshMessage>(this, "RequestCommsRefreshMessage",
				RequestCommsRefreshMessageHandler, null);

			MessagingCenter.Subscribe<CommsRequestRecordsMessage>(this, "CommsRequestRecordsMessage",
				CommsRequestRecordsMessageHandler);

			MessagingCenter.Subscribe<CommsRequestFilesMessage>(this, "CommsRequestFilesMessage",
				CommsRequestFilesMessageHandler);

			MessagingCenter.Subscribe<CommsRequestFormVersionMessage>(this, "CommsRequestFormVersionMessage",
				CommsRequestFormVersionMessageHandler);

			MessagingCenter.Subscribe<CommsRequestFormMessage>(this, "CommsRequestFormMessage",
				CommsRequestFormMessageHandler);

			MessagingCenter.Subscribe<CommsRequestPinChangeMessage>(this, "CommsRequestPinChangeMessage",
				CommsRequestPinChangeMessageHandler);

			// Announces the Connecting state before any server call, with the same text as both
			// the message and the error message.
			MessagingCenter.Send(new DataCollectorStateMessage(AppResources.ServerStarting, ConnectionState.Connecting)
				{ Error = { ErrorMessage = AppResources.ServerStarting } },
				"DCMessage");

			// The helper is initialised with the storage directory before any GetCommsState or
			// SaveCommsState call is made.
			CommsStateHelper.Initialise(this.storageDirectory);

			clientType = await AppSettings.GetClientTypeAsync();

			// Order matters. Each cycle runs these in sequence and stops at the first one that
			// sets HasError or reaches the request limit, so a failing security or upload step
			// holds back everything after it. Work a step queues is handled in the same cycle only
			// if its handler comes later. For example, file names queued by record, form version
			// and form data replies are fetched by FileHandler at the end.
			commsCallFunctions = new Func<CommsResult, CancellationToken, Task<CommsResult>>[]
			{
				DoSecurityAsync,
				InfrastructureHandler,
				UploadHandlerAsync,
				RecordIdHandler,
				LightRecordPacketHandler,
				DoRecordPacketAsync,
				DoFormVersionAsync,
				FormVersionIdHandler,
				FormHandler,
				DoFormDataAsync,
				FileHandler
			};

			this.commsState = CommsStateHelper.GetCommsState();

			// Both settings are global to the process and affect every ServicePointManager-based
			// connection, not only the calls made here.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			ServicePointManager.ServerCertificateValidationCallback =
				serverCertificateValidator.ValidateServerCertificate;

			// Only ever sets the flag: a false argument leaves a stored true value in place.
			// DoCommsAsync clears the flag once registration has been attempted.
			if (newDevice)
			{
				this.commsState.NewDevice = true;
			}

			// check if the security packet has arrived
			if (File.Exists(Path.Combine(this.incomingDirectory, "Security.xnp")))
			{
				await SessionStateManager.Current.SecurityPacketArrivedAsync().ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Removes the message subscriptions. It does not save CommsState; TimerCallAsync already
		/// does that after each cycle.
		/// </summary>
		public void Shutdown()
		{
			MessagingCenter.Unsubscribe<RequestCommsRefreshMessage>(this, "RequestCommsRefreshMessage");
			MessagingCenter.Unsubscribe<CommsRequestRecordsMessage>(this, "CommsRequestRecordsMessage");
			MessagingCenter.Unsubscribe<CommsRequestFilesMessage>(this, "CommsRequestFilesMessage");
			MessagingCenter.Unsubscribe<CommsRequestFormVersionMessage>(this, "CommsRequestFormVersionMessage");
			MessagingCenter.Unsubscribe<CommsRequestFormMessage>(this, "CommsRequestFormMessage");
		}

		/// <summary>
		/// Timer entry point for one full cycle. While the connection is marked Insecure it returns
		/// null without contacting the server. Otherwise it returns the cycle's CommsResult with
		/// HasDataToRequest set, rethrows cancellation after logging it, and saves CommsState once
		/// the cycle has started.
		/// </summary>
		public async Task<CommsResult> TimerCallAsync(CancellationToken cancelToken)
		{
			// A missing security packet makes DoSecurityAsync, the first handler, fetch it again
			// when the chain next runs.
			if (!File.Exists(Path.Combine(this.incomingDirectory, "Security.xnp")))
			{
				this.commsState.GetSecurity = true;
			}

			// DoTxnHello sets Insecure after a certificate trust failure. Because this check
			// returns before the try, no call is made and no state is saved until something else
			// changes AppSettings.ConnectionState.
			if (AppSettings.ConnectionState == ConnectionState.Insecure)
			{
				LogService.Error(@"TimerCallAsync: Insecure connection, comms call skipped");
				return null;
			}

			try
			{
				var returnCommsResult = await DoCommsAsync(cancelToken).ConfigureAwait(false);

				// If items are still queued after the cycle, the broadcast switches from
				// up-to-date to downloading.
				returnCommsResult.HasDataToRequest = commsState.GetOutstandingCount() > 0;

				var message = new DataCollectorStateMessage(AppResources.ConnectedUpToDateMessage,
					ConnectionState.ConnectedUpToDate);

				if (returnCommsResult.HasDataToRequest)
				{
					message = new DataCollectorStateMessage(AppResources.DownloadingDataMessage,
						ConnectionState.DownloadingData);
				}

				MessagingCenter.Send(message, "DCMessage");

				return returnCommsResult;
			}
			catch (OperationCanceledException)
			{
				LogService.Info(@"TimerCallAsync: Comms cancelled");
				throw;
			}
			finally
			{
				// Runs on success, error and cancellation alike, so progress made by the handlers
				// is kept even when the cycle is cut short.
				CommsStateHelper.SaveCommsState(commsState);
			}
		}

		/// <summary>
		/// Runs one cycle and returns its CommsResult. With a stored identity or an activation
		/// token it sends a Hello. A successful Hello for a known device runs the handler chain and
		/// then catches up on transactions, while a failed Hello or a new device is routed by the
		/// Hello's error code. Without any identity it only reports what is missing.
		/// </summary>
		private async Task<CommsResult> DoCommsAsync(CancellationToken cancelToken)
		{
			// A fresh result per cycle, so errors and request counts never carry over between
			// timer ticks.
			var result = new CommsResult(maxCommsCalls);

			// see if the user is registered or new dc - check for empty username and customer id
			if ((AppSettings.LastScanCustomerId != Guid.Empty
				 && !String.IsNullOrEmpty(AppSettings.DeviceId)
				 && AppSettings.LastScanUserId != Guid.Empty)
				|| !String.IsNullOrEmpty(AppSettings.ActivationToken))
			{
				// Hello runs synchronously and leaves the server's error in commsError. Only its
				// HasError flag, together with NewDevice, decides the branch below.
				var helloFailed = DoTxnHello(result).HasError;

				if (!helloFailed && !this.commsState.NewDevice)
				{
					NotifyDisplayMessage(AppResources.ServerConnectionSuccess + @" - " + this.commsState.GetServerAddress(),
						this.commsError, ConnectionState.Connected);

					// Each cycle with a usable Hello uses up one backoff minute. A value of 2
					// becomes 1 in the first such cycle, so the gated handlers skip, and 0 in the
					// second, when they run again.
					if (this.backoffMinute > 0)
					{
						this.backoffMinute--;
						LogService.Debug($"DoCommsAsync: Backoff minutes remaining = {this.backoffMinute}");
					}

					// Each handler receives the result returned by the previous one. Cancellation
					// is checked here between handlers, in addition to the checks inside each
					// handler's own loop.
					foreach (var commsCallFunction in this.commsCallFunctions)
					{
						result = await commsCallFunction(result, cancelToken).ConfigureAwait(false);

						if (result.HasError || result.HasReachedRequestLimit)
						{
							return result;
						}

						cancelToken.ThrowIfCancellationRequested();
					}

					// Transactions are fetched only while the local position differs from the
					// server's highest id.
					if (this.commsState.CurrentTransaction != this.currentServerOutstandingTransactionId)
					{
						// Details is requested only when no ids are left from an earlier cycle.
						// Leftover ids are fetched first, without a new Details request.
						if (this.commsState.transactionList.Count == 0)
						{
							result = DoDetails(result, cancelToken);

							if (result.HasError || result.HasReachedRequestLimit)
							{
								return result;
							}

							cancelToken.ThrowIfCancellationRequested();
						}

						if (this.commsState.transactionList.Count > 0)
						{
							// Copied because DoData removes each id from transactionList, and
							// sorted so CurrentTransaction only moves forward. For example,
							// leftovers {44, 42, 43} are fetched as 42, 43, 44, leaving
							// CurrentTransaction at 44.
							var transactionIds = this.commsState.transactionList.ToList();
							transactionIds.Sort();

							foreach (var transactionId in transactionIds)
							{
								if (cancelToken.IsCancellationRequested || result.HasReachedRequestLimit)
								{
									break;
								}

								result = DoData(transactionId, result, cancelToken);

								if (result.HasError || result.HasReachedRequestLimit)
								{
									return result;
								}

								cancelToken.ThrowIfCancellationRequested();
								// DoData makes one server call but does not count it itself, so
								// the count is raised here.
								result.RequestCount++;
							}
						}

						// Restores the connected status after the per-transaction messages, using
						// commsError as the last call left it.
						NotifyDisplayMessage(AppResources.ServerConnectionSuccess + @" - " + this.commsState.GetServerAddress(),
							this.commsError, ConnectionState.Connected);
					}
				}
				else if (this.commsError != null)
				{
					switch (this.commsError.Code)
					{
						case ErrorReturnType.ErrorCode.ErrorFail:
						case ErrorReturnType.ErrorCode.ConnectionFailed:
						case ErrorReturnType.ErrorCode.ParameterError:
						case ErrorReturnType.ErrorCode.ExceptionError:
						case ErrorReturnType.ErrorCode.InvalidVersion:
						case ErrorReturnType.ErrorCode.WrongCustomerID:
						case ErrorReturnType.ErrorCode.IDNotFound:
							NotifyDisplayMessage(AppResources.ServerConnectionFail + @" - " + this.commsState.GetServerAddress(),
								this.commsError, ConnectionState.Disconnected);
							break;
						case ErrorReturnType.ErrorCode.NotAuthorised:
							NotifyDisplayMessage(AppResources.DeviceNotAuthorised, this.commsError, ConnectionState.Disconnected);
							break;
						case ErrorReturnType.ErrorCode.NotAssigned:
							// In low security mode an unassigned device is only reported, not
							// re-initialised.
							if (AppSettings.SecurityMode == XSecurityMode.SecurityLow)
							{
								NotifyDisplayMessage(AppResources.DeviceNotAssigned, this.commsError, ConnectionState.Disconnected);
								break;
							}

							// Skipped once cancellation is requested. The check after the call
							// rethrows a cancellation raised while it ran.
							if (!cancelToken.IsCancellationRequested)
							{
								result = await DoCheckErrorAsync(result, cancelToken, this.commsError.Code).ConfigureAwait(false);
								cancelToken.ThrowIfCancellationRequested();
							}
							break;
						case ErrorReturnType.ErrorCode.NotRegistered:
							if (!cancelToken.IsCancellationRequested)
							{
								result = await DoCheckErrorAsync(result, cancelToken, this.commsError.Code).ConfigureAwait(false);
								cancelToken.ThrowIfCancellationRequested();
							}
							break;
						case ErrorReturnType.ErrorCode.SuccessOk:
							LogService.Debug("DoCommsAsync: NewDevice = " + this.commsState.NewDevice);

							// NewDevice is cleared before registration is attempted, so a failed
							// DoCheckErrorAsync does not send the device down this path again; the
							// next successful Hello runs the normal chain. A Hello that set
							// HasError while leaving SuccessOk, such as one carrying a Force
							// control state, skips registration and keeps the flag.
							if (!helloFailed && this.commsState.NewDevice)
							{
								this.commsState.NewDevice = false;
								result = await DoCheckErrorAsync(result, cancelToken, this.commsError.Code).ConfigureAwait(false);
								cancelToken.ThrowIfCancellationRequested();
							}
							break;
					}
				}
			}
			else
			{
				// send this to XC in case DC not collecting correctly
				this.commsError.Code = ErrorReturnType.ErrorCode.ErrorFail;
				// The message names only the first missing piece, in the order customer, device
				// name, user. For example, a stored customer id with an empty device id yields
				// ServerDisconnected followed by ServerNoDeviceName.
				this.commsError.ErrorMessage = AppResources.ServerDisconnected;
				if (AppSettings.LastScanCustomerId == Guid.Empty)
				{
					this.commsError.ErrorMessage += AppResources.ServerNoCustomerId;
				}
				else if (String.IsNullOrEmpty(AppSettings.DeviceId))
				{
					this.commsError.ErrorMessage += AppResources.ServerNoDeviceName;
				}
				else if (AppSettings.LastScanUserId == Guid.Empty)
				{
					this.commsError.ErrorMessage += AppResources.ServerNoUserId;
				}

				NotifyDisplayMessage(AppResources.ServerNoInformation, this.commsError, ConnectionState.Disconnected);
			}

			// Sent after every cycle, whichever branch ran. Status is null when commsError is
			// null.
			var progressMessage = new CommsProgressMessage
			{
				Status = this.commsError?.ErrorMessage, CurrentTransaction = this.commsState.CurrentTransaction
			};

			MessagingCenter.Send(progressMessage, "message");

			// Read after the cycle so the next Hello can report it. Skipped after cancellation.
			if (!cancelToken.IsCancellationRequested)
			{
				UpdateBatteryLevel();
			}

			return result;
		}

		/// <summary>
		/// Sends the Hello with location, device, version and queue details, then interprets the
		/// reply: it checks client version limits, reconciles transaction numbers, applies server
		/// control commands and stores the push token. Certificate trust failures mark the
		/// connection Insecure. Other exceptions switch to the alternate server address and record
		/// ConnectionFailed in commsError. DoCommsAsync reads only result.HasError and commsError
		/// from it.
		/// </summary>
		private CommsResult DoTxnHello(CommsResult result)
		{
			try
			{
				var xcs = CreateXCommsServiceClient();

				string token = NotificationManager.PushNotificationsToken;

				// The push token is sent only when it differs from the one stored after the last
				// successful Hello. For example, stored A with current A sends null, while current
				// B sends B, and B is stored once the server answers SuccessOk.
				var args = new HelloType
				{
					Latitude = LocationWatcher.Current.Location.Latitude,
					Longitude = LocationWatcher.Current.Location.Longitude,
					Name = AppSettings.DeviceId,
					ClientOS = Xamarin.Essentials.DeviceInfo.Platform.ToString(),
					ClientOSVersion = Xamarin.Essentials.DeviceInfo.VersionString,
					ClientVersion = VersionInformation.ProductVersion,
					OutstandingCount = this.commsState.GetOutstandingCount(),
					HighestTransactionID = this.commsState.CurrentTransaction,
					OtherTransactionID = this.commsState.OtherTransaction,
					GPSError = LocationWatcher.Current.LastError,
					GPSAccuracy = (int)LocationWatcher.Current.Location.Accuracy,
					GPSTime = LocationWatcher.Current.Location.Timestamp.DateTime.ToUniversalTime(),
					StatusString = $@"Fail count = {AppSettings.ConnectFailCount}",
					BatteryState = this.batteryLevel,
					PushNotificationsToken = token == this.commsState.PushNotificationsToken ? null : token,
				};

				LogService.Debug($@"Lat/Lon = {args.Latitude}/{args.Longitude} GPS Accuracy = {LocationWatcher.Current.Location.Accuracy}");

				// Synchronous SOAP call on the calling thread. The reply's Error becomes
				// commsError, so later steps and DoCommsAsync see the server's code.
				var reply = xcs.Hello(args);

				this.commsError = reply.Error;
				// A missing MinimumVersion or TargetVersion is compared as "0.0". Falling below
				// the minimum replaces commsError with a new error and stops the cycle. Falling
				// below only the target raises the update notice with false instead of true, and
				// the cycle continues.
				if (!VersionInformation.IsVersionAcceptable(reply.MinimumVersion ?? "0.0"))
				{
					commsError = new ErrorReturnType
					{
						ErrorMessage = @"Client version is no longer supported",
					};
					result.HasError = true;

					// add a notification to the rotator
					SessionStateManager.Current.NotifyVersionUpdateAvailable(true);
				}
				else if (!VersionInformation.IsVersionAcceptable(reply.TargetVersion ?? "0.0"))
				{
					SessionStateManager.Current.NotifyVersionUpdateAvailable(false);
				}

				LogService.Debug(@"HelloReply Error: Code = " + reply.Error.Code);

				// On SuccessOk the transaction numbers are reconciled. A changed security mode is
				// saved and the server's highest id accepted. A server id below the local one is
				// handled as a rollback. Otherwise the highest id is accepted, and
				// OtherTransaction only ever moves up.
				if (reply.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
				{
					this.commsState.PushNotificationsToken = token;
					var securityMode = ParseXSecurityMode(reply.SecurityMode);

					if (AppSettings.SecurityMode != securityMode)
					{
						SaveSecurityMode(securityMode);

						this.currentServerOutstandingTransactionId = reply.HighestTransactionID;
					}
					else if (reply.HighestTransactionID < this.commsState.CurrentTransaction)
					{
						// A non-zero lower id rewinds CurrentTransaction and forces a security
						// refetch; for example, local 50 and server 30 set CurrentTransaction to
						// 30. A zero id leaves the local number alone. Both cases rewrite the code
						// to ErrorFail, which DoCommsAsync then reports as a connection failure.
						if (reply.HighestTransactionID != 0)
						{
							this.commsState.GetSecurity = true;
							this.commsState.CurrentTransaction = reply.HighestTransactionID;

							this.commsError.Code = ErrorReturnType.ErrorCode.ErrorFail;
							this.commsError.ErrorMessage = @"Transaction number rollback detected";
							result.HasError = true;
						}
						else
						{
							LogService.Debug(@"Server upgrade detected");

							this.commsError.Code = ErrorReturnType.ErrorCode.ErrorFail;
							this.commsError.ErrorMessage = @"Server restarted";
							result.HasError = true;
						}
					}
					else
					{
						this.currentServerOutstandingTransactionId = reply.HighestTransactionID;
						if (reply.OtherTransactionID.HasValue && reply.OtherTransactionID > this.commsState.OtherTransaction)
						{
							this.commsState.OtherTransaction = reply.OtherTransactionID.Value;
						}
					}
				}

				// Control commands are applied whatever the error code. Both force variants
				// broadcast the command, wipe the outstanding queues, save at once, then stop the
				// cycle.
				switch (reply.ControlState)
				{
					case ControlState.ForceRefresh:
					case ControlState.ForceNewData:
						LogService.Debug("ForceRefresh recieved from server, meed to tell the customer there are updates to collect. ControlState = " + reply.ControlState);

						MessagingCenter.Send(new CommsControlMessage(reply.ControlState), "Force");

						this.commsState.WipeOutstanding();
						CommsStateHelper.SaveCommsState(this.commsState);

						result.HasError = true;
						break;
					case ControlState.ForceShutdown:
						LogService.Debug(@"Shutdown command recieved from server");

						// Clearing the URLs, identity and activation token means the next
						// DoCommsAsync fails its identity check and only reports missing
						// information until the device is set up again.
						AppSettings.PrimaryUrl = string.Empty;
						AppSettings.BackupUrl = string.Empty;
						AppSettings.LastScanUserId = Guid.Empty;
						AppSettings.ActivationToken = string.Empty;
						AppSettings.LastScanCustomerId = Guid.Empty;
						AppSettings.HasInfrastructure = false;
						AppSettings.TransactionId = 0;

						MessagingCenter.Send(new CommsControlMessage(reply.ControlState), "Force");
						this.commsState.WipeOutstanding();
						CommsStateHelper.SaveCommsState(this.commsState);

						LogService.Debug(@"About to ResetSession");
						SessionStateManager.Current.ResetSession(
							@"Attempt to connect to invalid server address", ControlState.Normal);

						result.HasError = true;
						break;
					case ControlState.Normal:
					default:
						break;
				}

				// Marks the connection as healthy again, so LogCommsException will log the next failure.
				this.isPrevFailure = false;
			}
			catch (Exception ex) when ((ex as WebException)?.Status == WebExceptionStatus.TrustFailure || ex is SecurityNegotiationException)
			{
				// Reached for a WebException with TrustFailure status or a WCF
				// SecurityNegotiationException. Setting ConnectionState to Insecure makes
				// TimerCallAsync skip later cycles. Unlike the general catch below, the server
				// address is not switched.
				LogService.Debug("HelloHandler: Hello result = Connected_Insecure");

				result.HasError = true;

				AppSettings.ConnectionState = ConnectionState.Insecure;
				AppSettings.CommsMessage = AppResources.InsecureCommunicationsMessage;

				var msg = new DataCollectorStateMessage(AppResources.InsecureCommunicationsMessage,
					ConnectionState.Insecure);

				MessagingCenter.Send(msg, "DCMessage");

				SessionStateManager.Current.NotifyCertificateTrustFailure();
			}
			catch (Exception ex)
			{
				// Any other failure flips to the alternate server for the next call and records
				// ConnectionFailed. An unreachable endpoint gets a localised message chosen by
				// whether the device is still new; other exceptions keep their own message.
				LogService.Debug($"HelloHandler: Hello result = {ex}");
				SetNextServerAddress();

				this.commsError.Code = ErrorReturnType.ErrorCode.ConnectionFailed;
				if (ex is EndpointNotFoundException)
				{
					this.commsError.ErrorMessage = this.commsState.NewDevice
						? AppResources.ActivationFailed
						: AppResources.ConnectionFailed;
				}
				else
				{
					this.commsError.ErrorMessage = ex.Message;
				}

				LogCommsException(ex);
			}

			return result;
		}

		/// <summary>
		/// Asks the server which transactions follow the local position and merges the answer into
		/// CommsState. On SuccessOk it adds new transaction ids without duplicates, queues a
		/// security refetch when security updates are listed, and queues any named files. When
		/// nothing is pending it moves CurrentTransaction straight to the server's highest id. A
		/// failure reply or exception sets HasError with ServerDetailsFailed.
		/// </summary>
		private CommsResult DoDetails(CommsResult result, CancellationToken cancelToken)
		{
			LogService.Debug("DoDetails: Details request");

			try
			{
				var details = CreateXCommsServiceClient().GetDetails(this.commsState.CurrentTransaction,
					this.commsState.OtherTransaction, AppSettings.DeviceId);
				this.commsError = details.Error;

				if (details.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
				{
					this.currentServerOutstandingTransactionId = details.HighestTransactionID;

					foreach (var transactionId in details.ActionList)
					{
						lock (this.commsState)
						{
							if (!this.commsState.transactionList.Contains(transactionId))
							{
								this.commsState.transactionList.Add(transactionId);
							}
						}
					}

					// Clearing resetTransactionID makes the next security fetch keep
					// CurrentTransaction instead of overwriting it with the security reply's id.
					// DoSecurityAsync sets the flag back to true afterwards.
					if (details.SecurityList?.Any() == true)
					{
						this.commsState.GetSecurity = true;
						this.commsState.resetTransactionID = false;
					}

					foreach (var fileName in details.FileNameList)
					{
						if (!string.IsNullOrEmpty(fileName))
						{
							this.commsState.AddFileToFetchList(fileName);
						}
					}

					// This line dereferences FileNameList directly, so it relies on it being
					// non-null in a SuccessOk reply.
					LogService.Debug($"DoDetails: {details.ActionList.Length} actions, {details.FileNameList.Length} files, {details.SecurityList?.Length ?? 0} security updates");

					// With no transactions to fetch, the local position jumps to the server's, so
					// the next Hello compares equal and skips this work. An id of 0 leaves the
					// position unchanged.
					if (!this.commsState.transactionList.Any())
					{
						if (details.HighestTransactionID != 0)
						{
							this.commsState.CurrentTransaction = details.HighestTransactionID;
						}
						else
						{
							LogService.Debug(@"Server upgrade detected");
						}
					}
				}
				else
				{
					NotifyDisplayMessage(AppResources.ServerDetailsFailed + @" - " + commsState.GetServerAddress(),
						commsError, ConnectionState.Connected);

					result.ErrorMessage = AppResources.ServerDetailsFailed;
					result.HasError = true;
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerDetailsFailed + @" - " + commsState.GetServerAddress(),
					commsError, ConnectionState.Disconnected);

				LogService.Error("DoDetails: Details request failure", ex);

				result.ErrorMessage = AppResources.ServerDetailsFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches one numbered transaction and writes its zip through FileWriter. DoCommsAsync
		/// calls it for each pending id in ascending order and counts the request itself.
		/// </summary>
		private CommsResult DoData(int transactionId, CommsResult result, CancellationToken cancellationToken)
		{
			LogService.Debug($"DoDataAsync: Data request for Transaction ID {transactionId}");

			try
			{
				var data = CreateXCommsServiceClient().GetData(transactionId, AppSettings.DeviceId);
				this.commsError = data.Error;

				if (data.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
				{
					// write data to incoming directory
					FileWriter.WriteIncomingDataZip(data.Data);
				}
				else
				{
					NotifyDisplayMessage(AppResources.ServerTransactionFailed + @" - " + commsState.GetServerAddress(),
						commsError, ConnectionState.Disconnected);

					LogService.Debug($"DoDataAsync: GetData failed with code {data.Error.Code}; message = {data.Error.ErrorMessage}");
					result.ErrorMessage = AppResources.ServerTransactionFailed;
					result.HasError = true;
				}

				//determine new outstanding transaction id
				commsState.transactionList.Remove(transactionId);
				// This runs for error replies as well as successes. An id whose reply carried an
				// error code still leaves the queue and becomes CurrentTransaction; only an
				// exception keeps it queued.
				commsState.CurrentTransaction = transactionId;

				if (data.OtherTransactionID is { } otherId)
				{
					if (otherId > commsState.OtherTransaction)
					{
						commsState.OtherTransaction = otherId;
					}
				}

				// Sets the Connected state with an empty message after every reply, replacing the
				// Disconnected state set by a failure notice just above.
				NotifyDisplayMessage(string.Empty, commsError, ConnectionState.Connected);
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerTransactionFailed + @" - " + commsState.GetServerAddress(),
					commsError, ConnectionState.Disconnected);

				LogService.Error("DoDataAsync: Data request failure", ex);

				result.ErrorMessage = AppResources.ServerTransactionFailed;
				result.HasError = true;
			}
			return result;

		}

		#region WebService

		/// <summary>
		/// Raises buffer and message size limits to int.MaxValue so large packet replies are
		/// accepted, and allows five minutes each to open, send and receive. The HTTPS binding
		/// needs an https endpoint, which CreateServerUri enforces.
		/// </summary>
		private static System.ServiceModel.Channels.Binding BasicHttpBinding()
		{
			var binding = new BasicHttpsBinding();
			binding.Name = "XCommsServiceBinding";
			binding.MaxBufferSize = int.MaxValue;
			binding.MaxReceivedMessageSize = int.MaxValue;
			var timeout = TimeSpan.FromMinutes(5.0);
			binding.SendTimeout = timeout;
			binding.OpenTimeout = timeout;
			binding.ReceiveTimeout = timeout;
			return binding;
		}

		/// <summary>
		/// Builds a new client for each use against the current server address, so a switch made by
		/// SetNextServerAddress applies to the next call. The cast throws if the created instance
		/// is not an XCommsServiceClient.
		/// </summary>
		private XCommsServiceClient CreateXCommsServiceClient()
		{
			var addressPath = CreateServerUri("Services/CommsService.asmx");

			var client = (XCommsServiceClient)Activator.CreateInstance(typeof(T),
				BasicHttpBinding(), new EndpointAddress(addressPath));

			// WCF checks the server certificate itself, with the validator of the other calls.
			client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
			{
				CertificateValidationMode = X509CertificateValidationMode.Custom,
				CustomCertificateValidator = (ServerCertificateValidator)this.serverCertificateValidator
			};

			return client;
		}

		/// <summary>
		/// Turns the current server address into a service URL. A scheme is split off at the first
		/// colon plus three characters, so for an https address the first 8 characters become the
		/// scheme; without a scheme, http is assumed. The result is the scheme, the host (in
		/// brackets for an IPv6 literal) and the service path, joined by a slash.
		/// </summary>
		private string CreateServerUri(string servicePath)
		{
			string queryString = commsState.GetServerAddress();

			string scheme;
			string path;

			if (queryString.Contains("://"))
			{
				scheme = queryString.Substring(0, queryString.IndexOf(":", StringComparison.Ordinal) + 3);

				// from now on we're interested in the rest of the string
				queryString = queryString.Substring(scheme.Length);
			}
			else
			{
				scheme = @"http://";
			}

			// A host name with a port fails TryParse, and an IPv4 literal without a port has no
			// colon, so both are used unchanged.
			if (IPAddress.TryParse(queryString, out _) && queryString.Contains(":"))
			{
				// we must have a port number with an IPV6, and must surround it with [ ]
				path = scheme + @"[" + queryString + @"]" + @"/" + servicePath;
			}
			else
			{
				path = scheme + queryString + @"/" + servicePath;
			}

			// Only an https scheme passes, compared case-insensitively. An address with no scheme
			// is defaulted to http and always throws here, and the exception reaches the calling
			// handler's catch.
			if (!scheme.StartsWith(Uri.UriSchemeHttps, StringComparison.InvariantCultureIgnoreCase))
			{
				throw new InvalidOperationException("Only https expected");
			}

			return path;
		}

		#endregion WebService

		/// <summary>
		/// With a backup URL, each failure alternates between master and backup. Without one, every
		/// failure pins the state to master.
		/// </summary>
		private void SetNextServerAddress()
		{
			// switch the dc server
			if (!String.IsNullOrEmpty(AppSettings.BackupUrl))
			{
				// we have a backup, so switch itATM
				commsState.masterServer = !commsState.masterServer;
			}
			else
			{
				commsState.masterServer = true;
			}
		}

		private XSecurityMode ParseXSecurityMode(string securityModeName)
		{
			// Enum.TryParse is case-sensitive and also accepts numeric strings. The lowercase
			// names are matched separately. Any other value, including null, falls back to
			// SecurityLow.
			if (Enum.TryParse<XSecurityMode>(securityModeName, out var result))
			{
				return result;
			}

			// The two lowercase alternative names map onto the medium and high modes.
			if (String.Equals(securityModeName, "encrypted", StringComparison.Ordinal))
			{
				return XSecurityMode.SecurityMedium;
			}

			if (String.Equals(securityModeName, "authenticated", StringComparison.Ordinal))
			{
				return XSecurityMode.SecurityHigh;
			}

			return XSecurityMode.SecurityLow;
		}

		/// <summary>
		/// Single point where a security mode from a Hello or initialise reply is stored.
		/// DoTxnHello calls it only when the mode has changed.
		/// </summary>
		private void SaveSecurityMode(XSecurityMode securityMode)
		{
			AppSettings.SecurityMode = securityMode;
		}

		private void LogCommsException(Exception ex)
		{
			// Returns at once while a failure is already logged, so repeated connection errors do
			// not flood the log.
			if (this.isPrevFailure)
			{
				return;
			}

			this.isPrevFailure = true;

			LogService.Error(@"Comms Exception Caught:", ex);
		}

		private void UpdateBatteryLevel()
		{
			// ChargeLevel runs from 0 to 1 and the cast truncates, so 0.537 becomes 53.
			this.batteryLevel = (int)(Battery.ChargeLevel * 100);
		}

		/// <summary>
		/// Stores a local error report stamped with the current UTC time. DoUploadAsync uses it for
		/// uploads treated as delivered after an ArgumentNullException, and for uploads that fail
		/// with an unexpected result code.
		/// </summary>
		private static Task CreateErrorReport(string context, string errorMessage)
		{
			var errorReportRepo = new ErrorReportRepository();
			return errorReportRepo.Save(new ErrorReport
			{
				AdditionalContext = context,
				ErrorMessage = errorMessage,
				Timestamp = DateTime.UtcNow,
			}, true, true);
		}

		/// <summary>
		/// Recovery path for an unregistered, unassigned or new device. It registers the device
		/// through DoInitialiseAsync and, if that succeeds, raises the security, infrastructure and
		/// record list flags, then fetches security straight away. Infrastructure and record lists
		/// follow in later cycles through the handler chain.
		/// </summary>
		private async Task<CommsResult> DoCheckErrorAsync(CommsResult result, CancellationToken cancelToken,
			ErrorReturnType.ErrorCode errorCode)
		{
			result = await DoInitialiseAsync(result, cancelToken);

			if (result.HasError)
			{
				return result;
			}

			this.commsState.GetSecurity = true;
			this.commsState.GetInfrastructure = true;
			// clientType has just been refreshed from the initialise reply, so this uses the
			// server's type.
			this.commsState.GetRecordIDList = this.clientType == ClientType.DCLight;

			return await DoSecurityAsync(result, cancelToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Fetches and stores the security packet when GetSecurity is set; otherwise returns the
		/// result untouched. On success it writes Security.xnp, clears the flag, may adopt the
		/// reply's transaction id and notifies the session manager. A failure reply or exception
		/// sets HasError, which stops the chain before every later handler.
		/// </summary>
		private async Task<CommsResult> DoSecurityAsync(CommsResult result, CancellationToken cancelToken)
		{
			try
			{
				if (this.commsState.GetSecurity)
				{
					LogService.Debug("EnterHandler: DoSecurityAsync");

					var securityApiReply = this.CreateXCommsServiceClient().GetSecurity(AppSettings.DeviceId);
					this.commsError = securityApiReply.Error;

					if (securityApiReply.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
					{
						FileWriter.WriteIncomingData(securityApiReply.Data, @"Security.xnp");

						this.commsState.GetSecurity = false;

						LogService.Debug(
							@"SecurityPacket request was received successfully - can now process records");

						// we don't want to change any transaction numbers if the security returns an ID of 0 on the reply
						if (securityApiReply.HighestTransactionID != 0)
						{
							// resetTransactionID is false only after DoDetails saw security
							// updates, and then the current transaction position is kept. Either
							// way it is true again after this reply.
							if (this.commsState.resetTransactionID)
							{
								LogService.Debug("New transaction number set in security");
								this.commsState.CurrentTransaction = securityApiReply.HighestTransactionID;
							}
							else
							{
								LogService.Debug("No transaction Update needed for security");
							}
						}
						else
						{
							LogService.Debug(@"Server upgrade detected");
						}

						this.commsState.resetTransactionID = true;

						NotifyDisplayMessage(AppResources.ServerSecuritySucceeded, this.commsError, ConnectionState.Connected);

						await SessionStateManager.Current.SecurityPacketArrivedAsync().ConfigureAwait(false);
					}
					else
					{
						NotifyDisplayMessage(AppResources.ServerSecurityFailed, this.commsError, ConnectionState.Disconnected);
						result.ErrorMessage = AppResources.ServerSecurityFailed;
						result.HasError = true;
					}

					// Counted for failure replies as well as successes. An exception skips the
					// count.
					result.RequestCount++;
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerSecurityFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("DoSecurityAsync: Security request failure", ex);
				result.ErrorMessage = AppResources.ServerSecurityFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Deleting the file is what removes it from GetPending's list, so it is neither counted
		/// nor sent again.
		/// </summary>
		private void UploadHelper(System.IO.FileInfo fileInfo)
		{
			fileInfo.Delete();
		}

		/// <summary>
		/// Sends each pending outgoing file to the REST upload endpoint, one at a time, re-reading
		/// the pending list after each. Delivered and rejected files are deleted. Any other result
		/// code saves an error report, resets the session and stops the loop with the file kept.
		/// Progress totals go to AppSettings, with a DataTransferDetailsUpdatedMessage after each
		/// change.
		/// </summary>
		private async Task<CommsResult> DoUploadAsync(CommsResult result, CancellationToken cancelToken)
		{
			long runningSizePendingUpload = 0;
			var runningSizeConfirmedDelivered = 0L;

			try
			{
				IList<System.IO.FileInfo> pending = this.outgoingDirectoryHelper.GetPending();
				this.outstandingTransactionCount = pending.Count;

				while (pending.Any())
				{
					// Totals are recomputed on each pass. For pending files of 10, 20 and 30
					// bytes, the first pass shows 60 pending and 60 in total. After the 10-byte
					// file is delivered, pending falls to 50 while confirmed reaches 10, so the
					// total stays 60.
					runningSizePendingUpload = pending.Sum(f => f.Length);
					AppSettings.SystemOutgoingSize = runningSizePendingUpload;
					AppSettings.SystemOutgoingTotalCount = this.outstandingTransactionCount;
					AppSettings.SystemOutgoingTotalSize = runningSizePendingUpload + runningSizeConfirmedDelivered;
					MessagingCenter.Send(new DataTransferDetailsUpdatedMessage(), nameof(DataTransferDetailsUpdatedMessage));
					System.IO.FileInfo uploadFileInfo = pending.First();
					LogService.Debug("DoUploadAsync: Uploading  " + uploadFileInfo.Name);

					// Checked after the progress update and before the upload, so stopping leaves
					// the current file pending.
					if (cancelToken.IsCancellationRequested || result.HasReachedRequestLimit)
					{
						break;
					}

					FileUploadResponse fileUploadResponse = null;

					try
					{
						string url = this.CreateServerUri("Services/FileUpload.svc/FilesUpload");

						// The URL depends on the current server, so a server switch adds a second
						// cached endpoint instead of rebuilding one.
						if (!this.fileUploads.TryGetValue(url, out var fileUpload))
						{
							fileUpload = RestEndpointCreator.CreateEndpoint<IFileUpload>(url);
							this.fileUploads[url] = fileUpload;
						}

						// The using block closes the stream before the file can be deleted further
						// down.
						using (var fileStream = File.Open(uploadFileInfo.FullName, FileMode.Open, FileAccess.Read))
						{
							var fileContent = new StreamContent(fileStream);
							var formData = new MultipartFormDataContent
							{
								{ fileContent, "product picture", uploadFileInfo.FullName },
							};

							fileUploadResponse = await fileUpload.Upload(formData, AppSettings.DeviceId);

							runningSizePendingUpload -= uploadFileInfo.Length;
							runningSizeConfirmedDelivered += uploadFileInfo.Length;
							AppSettings.SystemOutgoingSize = runningSizePendingUpload;
							MessagingCenter.Send(new DataTransferDetailsUpdatedMessage(), nameof(DataTransferDetailsUpdatedMessage));
						}
					}
					catch (ArgumentNullException ex)
					{
						// An ArgumentNullException during the upload is counted as a delivery: the
						// file is deleted below, and an error report records the exception.
						fileUploadResponse = new FileUploadResponse { ResultCode = ResultCode.SuccessOk };
						await CreateErrorReport($"(as SuccessOk) DoUploadAsync: {uploadFileInfo.Name}", ex.ToString()).ConfigureAwait(false);
					}

					// The upload result code is converted to the SOAP error enum by numeric value.
					this.commsError = new ErrorReturnType
					{
						Code = (ErrorReturnType.ErrorCode)fileUploadResponse.ResultCode,
						ErrorMessage = fileUploadResponse.Message,
					};

					// There are three outcomes. SuccessOk deletes the file and continues.
					// DataRejected also deletes it but marks the result failed, while the loop
					// goes on with the remaining files. Any other code keeps the file, resets the
					// session with ForceNewData and leaves the loop.
					if (fileUploadResponse?.ResultCode == ResultCode.SuccessOk)
					{
						UploadHelper(uploadFileInfo);
						NotifyDisplayMessage(AppResources.ServerSendFileSucceeded, this.commsError, ConnectionState.Connected);
					}
					else if (fileUploadResponse?.ResultCode == ResultCode.DataRejected)
					{
						result.ErrorMessage = AppResources.ServerSendFileFailed;
						result.HasError = true;

						UploadHelper(uploadFileInfo);
						NotifyDisplayMessage(AppResources.ServerSendFileFailed, this.commsError, ConnectionState.Connected);

						LogService.Debug(
							$@"DoUploadAsync: Stream upload failed. {fileUploadResponse.ResultCode} {fileUploadResponse.Message} Filename = {uploadFileInfo.Name}");
					}
					else
					{
						NotifyDisplayMessage(AppResources.ServerSendFileFailed, this.commsError, ConnectionState.Connected);
						LogService.Debug($@"DoUploadAsync: Stream upload failed. {fileUploadResponse?.ResultCode} {fileUploadResponse?.Message} Filename = {uploadFileInfo.Name}");
						result.ErrorMessage = AppResources.ServerSendFileFailed;
						result.HasError = true;

						await CreateErrorReport(AppResources.CommsCatastrophicFail, fileUploadResponse?.Message);

						await SessionStateManager.Current.ResetSession(fileUploadResponse?.Message,
							ControlState.ForceNewData);

						// Counted here because the break skips the shared count below.
						result.RequestCount++;
						break;
					}

					result.RequestCount++;

					// Re-reading instead of trimming the old list picks up files written during
					// the upload and drops those just deleted.
					pending = this.outgoingDirectoryHelper.GetPending();

					uploadFileInfo = null;
					fileUploadResponse = null;
				}
				// The totals are cleared whenever the loop ends, including after a break.
				AppSettings.SystemOutgoingTotalCount = 0;
				AppSettings.SystemOutgoingTotalSize = 0;

				NotifyDisplayMessage(AppResources.ServerSendFileSucceeded, this.commsError, ConnectionState.Connected);
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerSendFileFailed, this.commsError, ConnectionState.Disconnected);
				LogService.Error(@"DoUploadAsync: Upload sendfiles request failure", ex);
				result.ErrorMessage = AppResources.ServerSendFileFailed;
				result.HasError = true;
			}

			return result;
		}

		/// <summary>
		/// Registers the device with the server, sending customer, user, activation token,
		/// supported display sizes, location and push token. SuccessOk stores the client type and
		/// security mode; when a QR code comes back, it also replaces the stored identity, server
		/// URLs and, if non-zero, the record index id. Suspended or expired accounts save the
		/// security mode but fail. Every other code fails as disconnected.
		/// </summary>
		private async Task<CommsResult> DoInitialiseAsync(CommsResult result, CancellationToken cancelToken)
		{
			LogService.Debug("DoInitialiseAsync: Initialise request");

			try
			{
				// Cleared first so an error the Hello left in the same result does not make a
				// successful registration look failed.
				result.HasError = false;

				var reply = CreateXCommsServiceClient().InitialiseDevice(new InitialiseDeviceType
				{
					CustomerID = AppSettings.LastScanCustomerId,
					SupportedSizes =
						this.displayService.GetDeviceDisplaySizes().Select(size => new Dalrinor.CommsWebService.Size
						{
							Width = (int)size.Width, Height = (int)size.Height,
						}).ToArray(),
					Latitude = LocationWatcher.Current.Location.Latitude,
					Longitude = LocationWatcher.Current.Location.Longitude,
					Name = AppSettings.DeviceId,
					Status = StatusCode.Healthy,
					UserID = AppSettings.LastScanUserId,
					ClientType = this.clientType,
					Shortcode = AppSettings.ActivationToken,
					PushNotificationsToken = NotificationManager.PushNotificationsToken,
				});

				this.commsError = reply.Error;

				switch (reply.Error.Code)
				{
					case ErrorReturnType.ErrorCode.SuccessOk:
					{
						this.clientType = reply.ClientType;
						await AppSettings.SetClientTypeAsync(reply.ClientType);

						SaveSecurityMode(ParseXSecurityMode(reply.SecurityMode));

						NotifyDisplayMessage(AppResources.ServerInitialiseSucceeded, this.commsError, ConnectionState.Connected);

						if (!string.IsNullOrEmpty(reply.QRCode))
						{
							AppSettings.QrCode = reply.QRCode;

							// A malformed QR payload or id throws here and is reported through the
							// catch as an initialise failure, after QrCode has already been
							// stored.
							var qrProblem =
								Dalrinor.Protobuf.QRCode.Parser.ParseFrom(CryptoString.Decrypt(Convert.FromBase64String(reply.QRCode), null, null));

							AppSettings.LastScanUserId = new Guid(qrProblem.UserID);
							AppSettings.LastScanCustomerId = new Guid(qrProblem.CustomerID);

							AppSettings.PrimaryUrl = qrProblem.PrimaryURL;
							AppSettings.BackupUrl = qrProblem.BackupURL;

							if (qrProblem.RecordID != 0)
							{
								// store it to be used, so that we can request it once the DC has initialised
								// than can then request the full index once conencted via network port
								AppSettings.ServerRecordIndexId = qrProblem.RecordID;
							}
						}
					}
						break;
					case ErrorReturnType.ErrorCode.AccountSuspended:
					case ErrorReturnType.ErrorCode.ClientActivationExpired:
					{
						SaveSecurityMode(ParseXSecurityMode(reply.SecurityMode));

						// Reported with the Connected state even though the result fails, unlike
						// the default case.
						NotifyDisplayMessage(AppResources.ServerInitialiseFailed, this.commsError, ConnectionState.Connected);
						result.ErrorMessage = AppResources.ServerInitialiseFailed;
					}
					result.HasError = true;
					break;

				default:
					{
						NotifyDisplayMessage(AppResources.ServerInitialiseFailed, this.commsError, ConnectionState.Disconnected);
						result.ErrorMessage = AppResources.ServerInitialiseFailed;
					}
					result.HasError = true;
					break;
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				LogService.Error("DoInitialiseAsync: Initialise request failed", ex);

				NotifyDisplayMessage(AppResources.ServerInitialiseFailed, this.commsError, ConnectionState.Disconnected);

				result.ErrorMessage = AppResources.ServerInitialiseFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Requests the device's record id list when GetRecordIDList is set and no backoff is
		/// active. Each id is queued with AddRecordIDToFetchList, the same call used for ordinary
		/// record requests. The flag is cleared on any SuccessOk reply, even one with no list, so
		/// the list is requested once per trigger.
		/// </summary>
		private CommsResult DoRecordId(CommsResult result, CancellationToken cancelToken)
		{
			try
			{
				if (this.commsState.GetRecordIDList && this.backoffMinute == 0)
				{
					LogService.Debug("DoRecordIdListAsync: Record index list request");

					var recordIdReturnType = CreateXCommsServiceClient().GetRecordIDs(AppSettings.DeviceId);
					this.commsError = recordIdReturnType.Error;

					if (recordIdReturnType.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
					{
						this.commsState.GetRecordIDList = false;

						if (recordIdReturnType.RecordIDList != null)
						{
							// add to the pending list in the commstate ready to process
							foreach (var recordId in recordIdReturnType.RecordIDList)
							{
								LogService.Debug($@"DoRecordIdListAsync: RecordId = {recordId}");
								this.commsState.AddRecordIDToFetchList(recordId);
							}
						}

						if (!result.HasError)
						{
							NotifyDisplayMessage(AppResources.ServerRecordIdSucceeded, this.commsError, ConnectionState.Connected);
						}
					}
					else
					{
						NotifyDisplayMessage(AppResources.ServerRecordIdFailed, this.commsError, ConnectionState.Disconnected);
						result.ErrorMessage = AppResources.ServerRecordIdFailed;
						result.HasError = true;
					}
					result.RequestCount++;
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerRecordIdFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("GetRecordIDListAsync: Record index list request failure", ex);

				result.ErrorMessage = AppResources.ServerRecordIdFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches light record packets for the queued light ids, sending no known form versions.
		/// Each id leaves the queue after any reply, success or failure code. A failure code does
		/// not stop the loop, so every id is tried once and the result carries the error at the
		/// end. An exception leaves the remaining ids queued.
		/// </summary>
		private CommsResult DoLightRecordPacket(CommsResult result, CancellationToken cancellationToken)
		{
			try
			{
				// The count is read outside the lock; the list itself is copied under it.
				if (this.commsState.GetLightRecordIDCount() > 0 && this.backoffMinute == 0)
				{
					LogService.Debug($"DoRecordPacketAsync: RemainingAllowance {result.RemainingAllowance}");

					var xcs = CreateXCommsServiceClient();

					List<int> recordIdList;
					lock (this.commsState)
					{
						recordIdList = this.commsState.lightRecordIDList.ToList();
					}

					foreach (var recordId in recordIdList)
					{
						if (cancellationToken.IsCancellationRequested || result.HasReachedRequestLimit)
						{
							break;
						}

						var record = xcs.GetRecordPacket(recordId, AppSettings.DeviceId, true, null);
						this.commsError = record.Error;

						if (record.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
						{
							lock (this.commsState)
							{
								this.commsState.lightRecordIDList.Remove(recordId);
							}

							FileWriter.WriteIncomingDataZip(record.Data);
							NotifyDisplayMessage(AppResources.ServerRecordPacketSucceeded, this.commsError, ConnectionState.Connected);
						}
						else
						{
							NotifyDisplayMessage(AppResources.ServerRecordPacketFailed, this.commsError, ConnectionState.Disconnected);
							//display the cryptic error from the DC in the log file...
							LogService.Error(
								$@"DoRecordPacketAsync: DC-Server Error. RecordId = {recordId}, ErrorCode = {commsError.Code}, Message = {commsError.ErrorMessage}");

							lock (this.commsState)
							{
								this.commsState.lightRecordIDList.Remove(recordId);
							}

							result.ErrorMessage = AppResources.ServerRecordPacketFailed;
							result.HasError = true;
						}
						result.RequestCount++;
					}
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerRecordPacketFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("DoRecordPacketAsync: Record packet request failure", ex);

				result.ErrorMessage = AppResources.ServerRecordPacketFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches full record packets. While any urgent ids are queued it takes only those, so
		/// ordinary ids wait until the urgent list is empty. When the current user has a DataKey,
		/// records already stored in full are dropped without a request, and the known form version
		/// ids are sent with each request. A successful reply queues its files and form versions; a
		/// failure reply drops the id and fails the result, but the loop continues.
		/// </summary>
		private async Task<CommsResult> DoRecordPacketAsync(CommsResult result, CancellationToken cancelToken)
		{
			RecordIndexRepository recordIndexRepository = null;

			try
			{
				if (this.commsState.GetRecordIDCount() > 0 && this.backoffMinute == 0)
				{
					LogService.Debug($"DoRecordPacketAsync: Remaining allowance of {result.RemainingAllowance}");

					var xcs = CreateXCommsServiceClient();

					List<int> recordIdList;
					lock (this.commsState)
					{
						recordIdList = this.commsState.urgentRecordIDList.ToList();
						if (recordIdList.Count == 0)
						{
							recordIdList = this.commsState.recordIDList.ToList();
						}
					}

					// Without a DataKey no repository is opened, so every queued record is
					// requested from the server.
					if (SessionStateManager.Current.CurrentUser?.DataKey != null)
					{
						recordIndexRepository = new RecordIndexRepository();
					}

					foreach (var recordId in recordIdList)
					{
						if (cancelToken.IsCancellationRequested || result.HasReachedRequestLimit)
						{
							break;
						}

						RecordIndex recordIndex = null;

						if (recordIndexRepository != null)
						{
							recordIndex = await recordIndexRepository.ReadByServerIdAsync(recordId)
								.ConfigureAwait(false);
						}

						// A record whose Status is -1 is requested again even when it is fully
						// loaded.
						if (recordIndex != null && recordIndex.LoadedState == RecordLoadedState.Full
							&& recordIndex.Status != -1)
						{
							lock (this.commsState)
							{
								this.commsState.urgentRecordIDList.Remove(recordId);
								this.commsState.recordIDList.Remove(recordId);
							}

							continue;
						}

						int[] knownFormVersionIds = null;
						if (SessionStateManager.Current.CurrentUser?.DataKey != null)
						{
							// The known form version ids are re-read from the repository for each
							// record requested.
							knownFormVersionIds = await new FormVersionRepository().ListKnownFormVersionIdsAsync()
								.ConfigureAwait(false);
						}

						var record = xcs.GetRecordPacket(recordId, AppSettings.DeviceId, false, knownFormVersionIds);
						this.commsError = record.Error;

						if (record.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
						{
							lock (this.commsState)
							{
								this.commsState.urgentRecordIDList.Remove(recordId);
								this.commsState.recordIDList.Remove(recordId);
							}

							foreach (var fileName in record.FileNameList)
							{
								this.commsState.AddFileToFetchList(fileName);
							}

							foreach (var formVersionId in record.FormVersionIDList)
							{
								this.commsState.AddFormVersionIDToFetchList(formVersionId);
							}

							FileWriter.WriteIncomingDataZip(record.Data);
							NotifyDisplayMessage(AppResources.ServerRecordPacketSucceeded, this.commsError, ConnectionState.Connected);
						}
						else
						{
							NotifyDisplayMessage(AppResources.ServerRecordPacketFailed, this.commsError, ConnectionState.Disconnected);
							LogService.Error(
								$@"DoRecordPacketAsync: DC-Server Error. RecordId = {recordId}, ErrorCode = {commsError.Code}, Message = {commsError.ErrorMessage}");

							lock (this.commsState)
							{
								this.commsState.urgentRecordIDList.Remove(recordId);
								this.commsState.recordIDList.Remove(recordId);
							}

							result.ErrorMessage = AppResources.ServerRecordPacketFailed;
							result.HasError = true;
						}
						result.RequestCount++;
					}
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerRecordPacketFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("DoRecordPacketAsync: Full record packet request failure", ex);

				result.ErrorMessage = AppResources.ServerRecordPacketFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches queued form versions by id. When the current user has a DataKey, versions
		/// already in the local repository are skipped. Each success writes the packet and queues
		/// its files. A failure reply keeps the id queued for a later cycle while the loop moves
		/// on.
		/// </summary>
		private async Task<CommsResult> DoFormVersionAsync(CommsResult result, CancellationToken cancelToken)
		{
			try
			{
				LogService.Debug($"DoFormVersionAsync: Backoff minute = {this.backoffMinute}");

				if (this.commsState.GetFormVersionCount() > 0 && this.backoffMinute == 0)
				{
					LogService.Debug($"DoFormVersionAsync: Remaining allowance of {result.RemainingAllowance}");

					var xcs = CreateXCommsServiceClient();

					List<int> formVersionIdList;
					lock (this.commsState)
					{
						formVersionIdList = this.commsState.formVersionList.ToList();
					}

					var formVersionRepository = SessionStateManager.Current.CurrentUser?.DataKey == null
						? null
						: new FormVersionRepository();

					foreach (var formVersionId in formVersionIdList)
					{
						if (cancelToken.IsCancellationRequested)
						{
							break;
						}

						if (result.HasReachedRequestLimit)
						{
							break;
						}

						FormVersion formVersion = null;

						if (formVersionRepository != null)
						{
							LogService.Debug("DoFormVersionAsync: reading the database for the existing form version");

							formVersion = await formVersionRepository.LoadAsync(formVersionId)
								.ConfigureAwait(false);
						}

						if (formVersion != null)
						{
							lock (this.commsState)
							{
								this.commsState.formVersionList.Remove(formVersionId);
							}

							continue;
						}

						var fmReply = xcs.GetFormVersion(formVersionId, AppSettings.DeviceId);
						this.commsError = fmReply.Error;

						if (fmReply.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
						{
							lock (this.commsState)
							{
								this.commsState.formVersionList.Remove(formVersionId);
							}

							FileWriter.WriteIncomingDataZip(fmReply.Data);

							foreach (var fileName in fmReply.FileNameList)
							{
								this.commsState.AddFileToFetchList(fileName);
							}

							NotifyDisplayMessage(AppResources.ServierFormVersionSucceeded, this.commsError, ConnectionState.Connected);
						}
						else
						{
							NotifyDisplayMessage(AppResources.ServerFormVersionFailed, this.commsError, ConnectionState.Disconnected);

							LogService.Debug(
								$@"FormVersionHandler: FormRequest failed with CommsError {fmReply.Error.Code} and Message {fmReply.Error.ErrorMessage} for FormVersionID {fmReply.FormVersionID}");
							result.ErrorMessage = AppResources.ServerFormVersionFailed;
							result.HasError = true;
						}
						result.RequestCount++;
					}

					LogService.Debug("FormVersionHandler: FormRequest finished");
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerFormVersionFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("FormVersionHandler: FormRequest failure", ex);
				result.ErrorMessage = AppResources.ServerFormVersionFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches form versions named by form id and version id pairs, without checking local
		/// storage. Successful pairs leave the queue and queue their files; failed pairs stay for a
		/// later cycle.
		/// </summary>
		private CommsResult DoFormVersionId(CommsResult result, CancellationToken cancelToken)
		{
			try
			{
				if (this.commsState.GetFormVersionIDCount() > 0 && this.backoffMinute == 0)
				{
					LogService.Debug($"DoFormVersionId: Remaining allowance of {result.RemainingAllowance}");

					var xcs = CreateXCommsServiceClient();

					List<FormVersionID> formVersionIdList;
					lock (this.commsState)
					{
						formVersionIdList = this.commsState.formVersionIDList.ToList();
					}

					foreach (var formVersionId in formVersionIdList)
					{
						if (cancelToken.IsCancellationRequested || result.HasReachedRequestLimit)
						{
							break;
						}

						var fmReply = xcs.GetFormVersion2(formVersionId.formID, formVersionId.versionID, AppSettings.DeviceId);
						this.commsError = fmReply.Error;

						if (fmReply.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
						{
							lock (this.commsState)
							{
								this.commsState.formVersionIDList.Remove(formVersionId);
							}

							FileWriter.WriteIncomingDataZip(fmReply.Data);

							foreach (var fileName in fmReply.FileNameList)
							{
								this.commsState.AddFileToFetchList(fileName);
							}

							NotifyDisplayMessage(AppResources.ServierFormVersionSucceeded, this.commsError, ConnectionState.Connected);
						}
						else
						{
							NotifyDisplayMessage(AppResources.ServerFormVersionFailed, this.commsError, ConnectionState.Disconnected);

							LogService.Debug(@"FormVersionHandler: FormRequest failed with Error " + fmReply.Error.Code +
											 @" and Message " + fmReply.Error.ErrorMessage +
											 @" for FormVersionID " + fmReply.FormVersionID);
							result.ErrorMessage = AppResources.ServerFormVersionFailed;
							result.HasError = true;
						}
						result.RequestCount++;
					}
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerFormVersionFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("DoFormVersionId: FormVersion request failure", ex);
				result.ErrorMessage = AppResources.ServerFormVersionFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches the form catalog for each queued form id. A success writes the form packet and
		/// the data packet, queues the form data ids, and queues the form's versions as id pairs
		/// with AddFormVersionIDToFetchList2. FormVersionIdHandler runs earlier in the chain, so
		/// those pairs are fetched in a later cycle. Failed form ids stay queued.
		/// </summary>
		private CommsResult DoFormRequest(CommsResult result, CancellationToken cancelToken)
		{
			try
			{
				if (this.commsState.GetFormIDCount() > 0 && this.backoffMinute == 0)
				{
					LogService.Debug($"DoFormRequestAsync: RemainingAllowance {result.RemainingAllowance}");

					var xcs = CreateXCommsServiceClient();

					List<Guid> formIdList;
					lock (this.commsState)
					{
						formIdList = this.commsState.formIDList.ToList();
					}

					foreach (var formId in formIdList)
					{
						if (cancelToken.IsCancellationRequested)
						{
							break;
						}

						if (result.HasReachedRequestLimit)
						{
							break;
						}

						FormCatalogReturnType fcr = xcs.GetFormCatalog(formId.ToString(), AppSettings.DeviceId);
						this.commsError = fcr.Error;

						if (fcr.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
						{
							lock (this.commsState)
							{
								this.commsState.formIDList.Remove(formId);
							}

							// A form blob of one byte or less is not written.
							if (fcr.Form.Length > 1)
							{
								FileWriter.WriteIncomingDataZip(fcr.Form);
							}

							FileWriter.WriteIncomingDataZip(fcr.Data);

							foreach (var formDataId in fcr.FormDataIDList)
							{
								this.commsState.AddFormDataIDToFetchList(formDataId);
							}

							foreach (var formVersionId in fcr.FormVersionIDList)
							{
								this.commsState.AddFormVersionIDToFetchList2(new FormVersionID
								{
									formID = formId.ToString(), versionID = formVersionId,
								});
							}

							NotifyDisplayMessage(AppResources.ServerFormSucceeded, this.commsError, ConnectionState.Connected);
						}
						else
						{
							NotifyDisplayMessage(AppResources.ServerFormFailed, this.commsError, ConnectionState.Disconnected);

							LogService.Debug(
								@"FormRequestHandler: FormRequest failed with Error " + fcr.Error.Code +
								@" and Message " + fcr.Error.ErrorMessage);
							result.ErrorMessage = AppResources.ServerFormFailed;
							result.HasError = true;
						}
						result.RequestCount++;
					}
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerFormVersionFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("DoFormRequestAsync: Form request failure", ex);
				result.ErrorMessage = AppResources.ServerFormFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches queued form data items. When the current user has a DataKey, items already
		/// stored locally are skipped and the known form version ids, read once before the loop,
		/// are sent. Successes write the packet and queue its files; failed ids stay queued.
		/// </summary>
		private async Task<CommsResult> DoFormDataAsync(CommsResult result, CancellationToken cancelToken)
		{
			try
			{
				if (this.commsState.GetFormDataCount() > 0 && this.backoffMinute == 0)
				{
					LogService.Debug($"DoFormDataAsync: Remaining allowance of {result.RemainingAllowance}");

					var xcs = CreateXCommsServiceClient();

					List<int> formDataIdList;
					lock (this.commsState)
					{
						formDataIdList = this.commsState.formDataIDList.ToList();
					}

					var formDataRepository = SessionStateManager.Current.CurrentUser?.DataKey == null
						? null
						: new FormDataRepository();

					int[] knownFormVersionIds = null;
					if (SessionStateManager.Current.CurrentUser?.DataKey != null)
					{
						knownFormVersionIds = await new FormVersionRepository().ListKnownFormVersionIdsAsync()
							.ConfigureAwait(false);
					}

					foreach (var formDataId in formDataIdList)
					{
						if (cancelToken.IsCancellationRequested)
						{
							break;
						}

						if (result.HasReachedRequestLimit)
						{
							break;
						}

						FormData formData = null;

						if (formDataRepository != null)
						{
							formData = await formDataRepository.LoadAsync(formDataId)
								.ConfigureAwait(false);
						}

						if (formData != null)
						{
							lock (this.commsState)
							{
								this.commsState.formDataIDList.Remove(formDataId);
							}

							continue;
						}

						var fdReply = xcs.GetFormData(formDataId, AppSettings.DeviceId, knownFormVersionIds);

						this.commsError = fdReply.Error;

						if (fdReply.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
						{
							lock (this.commsState)
							{
								this.commsState.formDataIDList.Remove(formDataId);
							}

							FileWriter.WriteIncomingDataZip(fdReply.Data);

							foreach (var fileName in fdReply.FileNameList)
							{
								this.commsState.AddFileToFetchList(fileName);
							}

							NotifyDisplayMessage(AppResources.ServerFormDataSucceeded, this.commsError, ConnectionState.Connected);
						}
						else
						{
							NotifyDisplayMessage(AppResources.ServerFormDataFailed, this.commsError, ConnectionState.Disconnected);

							LogService.Debug(@"FormDataHandler: FormDataRequest failed with Error " +
											 fdReply.Error.Code + @" and Message " + fdReply.Error.ErrorMessage +
											 @" for FormDataID " + fdReply.FormDataID);
							result.ErrorMessage = AppResources.ServerFormDataFailed;
							result.HasError = true;
						}
						result.RequestCount++;
					}
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerFormDataFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("FormDataHandler: FormDataRequest failure", ex);

				result.ErrorMessage = AppResources.ServerFormDataFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Fetches each queued file not already in the FileRepository. Files found locally leave
		/// the queue without a server call or request count. Fetched files are written and removed,
		/// while failed names stay queued.
		/// </summary>
		private CommsResult DoFile(CommsResult result, CancellationToken cancelToken)
		{
			LogService.Debug($"DoFile: {this.commsState.GetFileCount()} files outstanding");

			try
			{
				if (this.commsState.GetFileCount() > 0 && this.backoffMinute == 0)
				{
					LogService.Debug($"DoFile: Remaining allowance of {result.RemainingAllowance}");

					var xcs = CreateXCommsServiceClient();

					List<string> fileNameList;
					lock (this.commsState)
					{
						fileNameList = this.commsState.fileNameList.ToList();
					}

					foreach (var fileName in fileNameList)
					{
						if (cancelToken.IsCancellationRequested || result.HasReachedRequestLimit)
						{
							break;
						}

						LogService.Debug("DoFile: Checking file " + fileName);

						var fileRepository = new FileRepository();
						if (fileRepository.Exists(fileName, false))
						{
							lock (this.commsState)
							{
								this.commsState.fileNameList.Remove(fileName);
							}

							LogService.Debug("DoFile: File already stored " + fileName);
						}
						else
						{
							var fileReply = xcs.GetFile(fileName, AppSettings.DeviceId);
							this.commsError = fileReply.Error;

							if (fileReply.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
							{
								lock (this.commsState)
								{
									this.commsState.fileNameList.Remove(fileName);
								}

								FileWriter.WriteIncomingDataZip(fileReply.Data);
								NotifyDisplayMessage(AppResources.ServerFileSucceeded, this.commsError, ConnectionState.Connected);
								LogService.Debug("DoFile: File received " + fileName);
							}
							else
							{
								NotifyDisplayMessage(AppResources.ServerFileFailed, this.commsError, ConnectionState.Disconnected);
								LogService.Debug($"DoFile: File request failed with Error {fileReply.Error.Code} and Message {fileReply.Error.ErrorMessage} for file {fileReply.FileName}");
								result.ErrorMessage = AppResources.ServerFormDataFailed;
								result.HasError = true;
							}
							result.RequestCount++;
						}
					}
				}
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerFileFailed, this.commsError, ConnectionState.Disconnected);

				LogService.Error("DoFile: File request failure", ex);

				result.ErrorMessage = AppResources.ServerFormDataFailed;
				result.HasError = true;
			}
			return result;
		}

		/// <summary>
		/// Requests a full refresh, but does nothing while data is not Ready unless ResetState is
		/// set. ResetState also wipes the outstanding queues. The security, infrastructure and
		/// record list flags are raised for every client type and saved at once, so they survive a
		/// restart before the next cycle.
		/// </summary>
		private void RequestCommsRefreshMessageHandler(RequestCommsRefreshMessage requestCommsRefreshMessage)
		{
			LogService.Debug(@"RequestCommsRefreshHandler");

			if (SessionStateManager.Current.DataState != DataState.Ready && !requestCommsRefreshMessage.ResetState)
			{
				return;
			}

			if (requestCommsRefreshMessage.ResetState)
			{
				this.commsState.WipeOutstanding();
			}

			this.commsState.GetSecurity = true;
			this.commsState.GetInfrastructure = true;
			this.commsState.GetRecordIDList = true;
			CommsStateHelper.SaveCommsState(this.commsState);
		}

		/// <summary>
		/// Queues record ids from a request message. Urgent ids go through
		/// AddUrgentRecordIDToFetchList and, when NotifyOnceDownloaded is set, are registered with
		/// RecordNotifier together with the form id. Other ids are queued as ordinary records.
		/// Light ids are queued in either case.
		/// </summary>
		private void CommsRequestRecordsMessageHandler(CommsRequestRecordsMessage commsRequestRecordsMessage)
		{
			LogService.Debug(@"CommsRequestRecordsHandler");

			if (commsRequestRecordsMessage.IsUrgent)
			{
				foreach (var serverRecordId in commsRequestRecordsMessage.ServerRecordIds)
				{
					this.commsState.AddUrgentRecordIDToFetchList(serverRecordId);

					if (commsRequestRecordsMessage.NotifyOnceDownloaded)
					{
						RecordNotifier.AddPendingServerRecordIndexId(serverRecordId, commsRequestRecordsMessage.FormId);
					}
				}
			}
			else
			{
				foreach (var serverRecordId in commsRequestRecordsMessage.ServerRecordIds)
				{
					this.commsState.AddRecordIDToFetchList(serverRecordId);
				}
			}

			foreach (var lightServerRecordId in commsRequestRecordsMessage.LightServerRecordIds)
			{
				this.commsState.AddLightRecordIDToFetchList(lightServerRecordId);
			}
		}

		private void CommsRequestFilesMessageHandler(CommsRequestFilesMessage commsRequestFilesMessage)
		{
			LogService.Debug(@"CommsRequestFilesHandler");

			foreach (var fileName in commsRequestFilesMessage.FileNameList)
			{
				this.commsState.AddFileToFetchList(fileName);
			}
		}

		/// <summary>
		/// Queues a form and version pair with AddFormVersionIDToFetchList2, the same call
		/// DoFormRequest uses for catalog versions.
		/// </summary>
		private void CommsRequestFormVersionMessageHandler(CommsRequestFormVersionMessage commsRequestFormVersionMessage)
		{
			LogService.Debug(@"CommsRequestFormVersionHandler");

			this.commsState.AddFormVersionIDToFetchList2(new FormVersionID
			{
				formID = commsRequestFormVersionMessage.FormId, versionID = commsRequestFormVersionMessage.VersionId,
			});
		}

		private void CommsRequestPinChangeMessageHandler(CommsRequestPinChangeMessage commsRequestPinChangeMessage)
		{
			LogService.Debug(@"CommsRequestPinHandler");
			this.commsState.SetPin = commsRequestPinChangeMessage.Pin;
		}

		private void CommsRequestFormMessageHandler(CommsRequestFormMessage commsRequestFormMessage)
		{
			LogService.Debug(@"CommsRequestFormHandler");

			this.commsState.AddFormIDToFetchList(commsRequestFormMessage.FormId);
		}

		/// <summary>
		/// Central status reporter, called after each outcome. It writes the error, state, message
		/// and transaction id to AppSettings and broadcasts a DCMessage with queue counts. Any
		/// state other than Disconnected refreshes LastContact and resets ConnectFailCount. Each
		/// Disconnected report adds one, so three failing steps in one cycle give 3, which the next
		/// Hello sends in its StatusString.
		/// </summary>
		private void NotifyDisplayMessage(string message, ErrorReturnType error, ConnectionState state)
		{
			AppSettings.CommsError = error;
			AppSettings.ConnectionState = state;
			AppSettings.TransactionId = this.commsState.CurrentTransaction;
			AppSettings.CommsMessage = message;

			if (state != ConnectionState.Disconnected)
			{
				AppSettings.LastContact = DateTime.UtcNow;
				AppSettings.ConnectFailCount = 0;
			}
			else
			{
				AppSettings.ConnectFailCount++;
			}

			var msg = new DataCollectorStateMessage(message, state)
			{
				Error = error, DCPrefix = commsState.GetServerAddress(),
			};
			//getting outstanding count from comms state will not be accurate and only relates to the
			//transaction queue - not the packet or form queues which we await seperately from the server
			//however the numbers for each will be very small eventually (as we process the files thru when available)
			AppSettings.DownloadItemsCount = msg.DownloadItemsCount = commsState.GetOutstandingCount();
			AppSettings.UploadItemsCount = msg.UploadItemsCount = outstandingTransactionCount;
			msg.TransactionID = this.commsState.CurrentTransaction;

			try
			{
				// Any *.xnp file still in the incoming folder sets ArePacketsYetToDecrypt. An I/O
				// error while listing is reported as no packets.
				msg.ArePacketsYetToDecrypt = Directory.EnumerateFiles(this.incomingDirectory, @"*.xnp").Any();
			}
			catch (Exception)
			{
				msg.ArePacketsYetToDecrypt = false;
			}

			MessagingCenter.Send(msg, "DCMessage");
		}

		/// <summary>
		/// These adapters give the synchronous handlers the chain's delegate signature. Each
		/// wrapped method runs to completion before Task.FromResult is reached, so its SOAP calls
		/// block the calling thread.
		/// </summary>
		private Task<CommsResult> InfrastructureHandler(CommsResult result, CancellationToken cancellationToken)
			=> Task.FromResult(DoInfrastructure(result, cancellationToken));

		private Task<CommsResult> UploadHandlerAsync(CommsResult result, CancellationToken cancellationToken)
			=> DoUploadAsync(result, cancellationToken);

		private Task<CommsResult> RecordIdHandler(CommsResult result, CancellationToken cancellationToken)
			=> Task.FromResult(DoRecordId(result, cancellationToken));

		private Task<CommsResult> LightRecordPacketHandler(CommsResult result, CancellationToken cancellationToken)
			=> Task.FromResult(DoLightRecordPacket(result, cancellationToken));

		private Task<CommsResult> FormVersionIdHandler(CommsResult result, CancellationToken cancelToken)
			=> Task.FromResult(DoFormVersionId(result, cancelToken));

		private Task<CommsResult> FormHandler(CommsResult result, CancellationToken cancelToken)
			=> Task.FromResult(DoFormRequest(result, cancelToken));

		private Task<CommsResult> FileHandler(CommsResult result, CancellationToken cancelToken)
			=> Task.FromResult(DoFile(result, cancelToken));

		/// <summary>
		/// Downloads the infrastructure packet when GetInfrastructure is set, switching the
		/// session's data state to DownloadingData before the call. Success writes the packet and
		/// clears the flag. A failure reply or exception keeps the flag set for the next cycle and
		/// fails the result.
		/// </summary>
		private CommsResult DoInfrastructure(CommsResult result, CancellationToken cancelToken)
		{
			if (!this.commsState.GetInfrastructure)
			{
				return result;
			}

			LogService.Debug(@"InfrastructureHandler: Get DC Infrastructure");

			try
			{
				var xcs = CreateXCommsServiceClient();

				SessionStateManager.Current.UpdateDataState(DataState.DownloadingData);
				var infrastructure = xcs.GetInfrastructure(AppSettings.DeviceId);

				this.commsError = infrastructure.Error;

				if (infrastructure.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
				{
					LogService.Debug($@"Recieved XD of {this.backoffMinute}bytes");
					FileWriter.WriteIncomingDataZip(infrastructure.Data);
					LogService.Debug(@"Data infrastructure written");

					this.commsState.GetInfrastructure = false;

					NotifyDisplayMessage(AppResources.ServerInfrastructureSucceeded, commsError,
						ConnectionState.Connected);
				}
				else
				{
					NotifyDisplayMessage(AppResources.ServerInfrastructureFailed, commsError,
						ConnectionState.Disconnected);

					LogService.Debug(
						$@"InfrastructureHandler: Device Infrastructure failed with error {infrastructure.Error.Code} and message {infrastructure.Error.ErrorMessage}");
					result.ErrorMessage = AppResources.ServerInfrastructureFailed;
					result.HasError = true;
				}
				// Counted for failure replies as well as successes. An exception skips the count.
				result.RequestCount++;
			}
			catch (Exception ex) when (!(ex is OperationCanceledException))
			{
				NotifyDisplayMessage(AppResources.ServerInfrastructureFailed, commsError,
					ConnectionState.Disconnected);

				LogService.Error("InfrastructureHandler: Error getting Device Infrastructure", ex);
				result.ErrorMessage = AppResources.ServerInfrastructureFailed;
				result.HasError = true;
			}

			return result;
		}
	}
}
