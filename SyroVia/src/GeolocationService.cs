namespace SyroVia
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Dalrinor.CommsWebService;
    using SyroVia.Common;
    using SyroVia.Diagnostics;
    using SyroVia.PlatformServices;

    /// <summary>
    /// Immutable value type; equality compares all four fields exactly, so two fixes at the same
    /// spot with different timestamps or accuracy count as different.
    /// </summary>
    internal struct Location
    {
        private readonly double _accuracy;
        private readonly double _latitude;
        private readonly double _longitude;
        private readonly DateTimeOffset _timestamp;

        public Location(double accuracy, double latitude, double longitude, DateTimeOffset timestamp)
        {
            this._accuracy = accuracy;
            this._latitude = latitude;
            this._longitude = longitude;
            this._timestamp = timestamp;
        }

        internal double Accuracy => this._accuracy;

        internal double Latitude => this._latitude;

        internal double Longitude => this._longitude;

        internal DateTimeOffset Timestamp => this._timestamp;

        public override string ToString()
        {
            return string.Format("Latitude={0:0#.0######}, Longitude={1:0#.0######}, Timestamp={2:G}, Accuracy={3}", Latitude, Longitude, Timestamp, Accuracy);
        }

        public override bool Equals(object obj)
        {
            return obj is Location && this == (Location)obj;
        }

        public override int GetHashCode()
        {
            // XOR of the field hashes keeps GetHashCode consistent with ==, since equal values
            // give equal hashes.
            return Accuracy.GetHashCode() ^ Latitude.GetHashCode() ^ Longitude.GetHashCode() ^ Timestamp.GetHashCode();
        }

        public static bool operator ==(Location locationA, Location locationB)
        {
            return (locationA.Accuracy == locationB.Accuracy) && (locationA.Latitude == locationB.Latitude) && (locationA.Longitude == locationB.Longitude) && (locationA.Timestamp == locationB.Timestamp);
        }

        public static bool operator !=(Location locationA, Location locationB)
        {
            return !(locationA == locationB);
        }
    }

    /// <summary>
    /// Process-wide singleton that polls the device position on a background loop and caches the
    /// last fix and last error.
    /// </summary>
    internal class LocationWatcher
    {
        private static LocationWatcher _Current;
        private bool _isRunning;
        private Location _location;
        private GPSError _lastError;

        private readonly IPermissionService _permissionService;

        private CancellationTokenSource _cancellationSource;

        private LocationWatcher()
        {
            // instantiate service
            this._permissionService = DependencyService.Get<IPermissionService>(DependencyFetchTarget.NewInstance);
        }

        private static readonly object _locker = new object();
        internal static LocationWatcher Current
        {
            get
            {
                //double checked lock
                if(_Current == null) {
                    lock(_locker) {
                        if(_Current == null) {
                            _Current = new LocationWatcher();
                        }
                    }
                }
                return _Current;
            }
        }

        /// <summary>
        /// Determines if phone location service is currently available by checking the location permission is granted
        /// </summary>
        internal async Task<bool> GetIsLocationAvailable()
        {
            var result = false;

            // The permission check runs on the main thread; result is only read after the await
            // completes.
            await ThreadHelper.RunOnMainThreadAsync(async () =>
            {
                var permissionState = await this._permissionService.CheckAccessAsync(Permission.Location);
                result = permissionState.Any(state => state.State);
            });

            return result;
        }

        internal Location Location => this._location;

        /// <summary>
        /// Listeners are notified only when the value actually differs, so repeated identical fixes
        /// raise nothing.
        /// </summary>
        private void SetCurrentLocation(Location location)
        {
            if (this._location != location)
            {
                this._location = location;

                // raise the event that the coords are changed
                this.LocationChanged?.Invoke(this, new Common.EventArgs<Location>(location));
            }
        }

        internal GPSError LastError => this._lastError;

        /// <summary>
        /// LocationChanged is reused for errors and carries the last good location; an unchanged
        /// error does not raise again, and clearing to NoError raises nothing.
        /// </summary>
        private void SetLastError(GPSError gpsError)
        {
            if (this._lastError != gpsError)
            {
                this._lastError = gpsError;

                // raise the event when an error is set
                if (this.LastError != GPSError.NoError)
                {
                    this.LocationChanged?.Invoke(this, new Common.EventArgs<Location>(this._location));
                }
            }
        }

        /// <summary> 
        /// Raised when the location changes or an error is reported. The location is contained in the event arguments.
        /// </summary>
        internal event EventHandler<Common.EventArgs<Location>> LocationChanged;

        /// <summary>
        /// Returns only when the loop ends through Stop or an unhandled failure, so callers should
        /// not await it on a path that must continue.
        /// </summary>
        internal async Task StartAsync(TimeSpan? interval = null)
        {
            // do not start another polling loop while one is running
            if (this._isRunning)
            {
                return;
            }

            // set a default pulling interval to 1 minute if the interval is not specified
            if (!interval.HasValue)
            {
                interval = TimeSpan.FromSeconds(60);
            }

            try
            {
                // start this process in a background thread
                this._cancellationSource = new CancellationTokenSource();

                await Task.Run(async () =>
                {
                    // The flag is set inside the task, so two calls made before the task starts
                    // can both pass the running check.
                    this._isRunning = true;

                    while (this._isRunning)
                    {
                        var adjustedInterval = interval.Value;
                        var measure = new Stopwatch();

                        try
                        {
                            // maintain measuring task from next wake up 
                            measure.Start();

                            // select medium accuracy for national use
                            var request = new GeolocationRequest(GeolocationAccuracy.Medium, interval.Value);

                            Xamarin.Essentials.Location geoLocationResult = null;
                            await ThreadHelper.RunOnMainThreadAsync(
                            async () => { geoLocationResult = await Geolocation.GetLocationAsync(request, _cancellationSource.Token); });

                            // if the result is successfully returned
                            if (geoLocationResult is not null)
                            {
                                // to rounder to 7 decimal points as required by web service
                                var geoLocation = new Location(geoLocationResult.Accuracy ?? 0, Math.Round(geoLocationResult.Latitude, 7), Math.Round(geoLocationResult.Longitude, 7), geoLocationResult.Timestamp);

                                // Comparison runs after rounding, so a fix that differs only
                                // beyond seven decimals with the same timestamp and accuracy is
                                // treated as unchanged.
                                if (geoLocation == this.Location)
                                {
                                    LogService.Info($"Geolocation Services : not new data skiping");
                                }
                                else
                                {
                                    // set the changes to the cached stored if detected
                                    this.SetCurrentLocation(geoLocation);
                                    // Error is cleared only for a new fix, so an error stays set
                                    // while the platform keeps returning the cached position.
                                    this.SetLastError(GPSError.NoError);

                                    LogService.Info($"Geolocation Service : Location {geoLocationResult.Latitude} {geoLocationResult.Longitude} retrieved from {geoLocationResult.Timestamp}");
                                }
                            }
                        }
                        // this exception is raised when platform busy with processing or GPS not available
                        catch (Xamarin.Essentials.FeatureNotSupportedException ex)
                        {
                            LogService.Error($"Geolocation Services : FeatureNotSupportedException", ex);
                            this.SetLastError(GPSError.PositionUnavailable);
                        }
                        // this exception is raised when the location is turned off
                        catch (Xamarin.Essentials.FeatureNotEnabledException exa)
                        {
                            LogService.Error($"Geolocation Services : FeatureNotEnabledException", exa);
                            this.SetLastError(GPSError.PositionUnavailable);
                        }
                        // this exception is raised when permission have not been specified
                        catch (Xamarin.Essentials.PermissionException pex)
                        {
                            LogService.Error($"Geolocation Services : PermissionException", pex);
                            this.SetLastError(GPSError.Unauthorized);
                        }
                        // handle all generic exceptions or errors
                        catch (Exception ex)
                        {
                            LogService.Error($"Geolocation Services : General Exception", ex);
                            this.SetLastError(GPSError.PositionUnavailable);
                        }

                        measure.Stop();

                        // adjust the default polling interval based on the default pulling time
                        var elapsedTime = measure.Elapsed;

                        // if the elapsed time is less that the interval time, than take away the elapsed time of processing from the polling 
                        if (elapsedTime < interval.Value)
                        {
                            // Keeps a steady period, e.g. a 60 s interval with an 8 s lookup
                            // sleeps 52 s; a lookup taking the full interval or longer waits the
                            // full interval again.
                            adjustedInterval = interval.Value - elapsedTime;
                        }

                        // sustain pulling the GPS location
                        await Task.Delay(adjustedInterval, this._cancellationSource.Token);
                    }
                }, this._cancellationSource.Token).ConfigureAwait(false);
            }
            catch (TaskCanceledException tke)
            {
                // Resetting the flag allows StartAsync to be called again after Stop.
                this._isRunning = false;
                LogService.Info($"Geolocation Services : Cancellation Requested", tke);

            }
            // handle all generic exceptions or errors
            catch (Exception ex)
            {
                this._isRunning = false;
                LogService.Error($"Geolocation Services : Generic Error on main service loop", ex);
            }
        }

        internal void Stop()
        {
            // The same source stays in place after cancelling, and StartAsync creates a fresh one
            // on restart.
            this._cancellationSource?.Cancel();
        }
    }
}
