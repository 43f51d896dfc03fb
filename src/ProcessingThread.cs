/*
 * Runs one worker thread that takes WorkUnits from the controller's input queue, computes each
 * unit's distance, time and cost through a late-bound COM mapping application, and adds the
 * finished unit to the output queue. StartProcessing opens the application on the caller's thread
 * before the worker starts, so DoProcessing finds _mpApp, _mpMap and _mpRoute ready.
 * ProcessWorkUnit resolves both ends through FindLocation, which reads and fills the controller's
 * shared LocationCache, then configures the route through SetRouteParameters and reads its
 * results. A true return from ProcessWorkUnit makes DoProcessing restart the application and retry
 * the same unit. Starting and closing the application run under a static lock shared by every
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MPMileage
{
    internal class ProcessingThread
    {
        /// <summary>
        /// _bStopNow is set from outside through StopProcessing; _bFinished and _bError are read by
        /// the owner through Finished and Error, and _bFinished is polled by
        /// WaitUntilThreadHasStopped.
        /// </summary>
        bool _bStopNow, _bFinished, _bError;
        Thread myThread;
        /// <summary>
        /// Static, so it serialises application start-up and shutdown across all ProcessingThread
        /// instances, not just within this one.
        /// </summary>
        protected static Object _oCreatorLock = new Object();

        ParameterModel myPM;

        /// <summary>
        /// Number of routes after which the application is restarted; 0 disables scheduled
        /// restarts. The constructor staggers it per thread.
        /// </summary>
        int _nRestartInterval;
        Controller _controller;

        // MapPoint data
        object _mpApp, _mpMap, _mpRoute;
        /// <summary>
        /// Set from the application's Region on every start; its only use is to gate the ferry
        /// preference in SetRouteParameters.
        /// </summary>
        bool _bEurope;
        /// <summary>
        /// Routes computed since the last start; it only grows when RestartInterval is positive.
        /// </summary>
        int _iRouteCounter;

        /// <summary>
        /// Argument arrays built once and handed to late-bound property setters on every route:
        /// each Param2 array holds a code followed by a value, and each Param1 array holds a single
        /// value.
        /// </summary>
        object[] Param1_False = { false };
        object[] Param1_True = { true };
        object[] Param2_Interstate = new object[2];
        object[] Param2_Arterial = new object[2];
        object[] Param2_Limited = new object[2];
        object[] Param2_Other = new object[2];
        object[] Param2_Street = new object[2];
        object[] Param2_PInterstate = new object[2];
        object[] Param2_POther = new object[2];
        object[] Param2_PArterial = new object[2];
        object[] Param2_PToll = new object[2];
        object[] Param2_PFerry = new object[2];
        object[] Param1_DrivingCostUnits = new object[1];
        object[] Param1_FuelConsumptionUnits = new object[1];
        object[] Param1_DrivingCost = new object[1];
        object[] Param1_FuelConsumptionCity = new object[1];
        object[] Param1_FuelConsumptionHighway = new object[1];
        object[] Param1_IncludeRestStops = new object[1];
        object[] Param1_TimeBetweenRests = new object[1];
        object[] Param1_RestStopDuration = new object[1];

        internal ProcessingThread(ParameterModel pm, Controller control, int ithread)
        {
            this.myPM = pm;
            this._controller = control;
            this._bStopNow = false;
            this._bFinished = false;
            this._bError = false;

            this._bEurope = false;
            this._iRouteCounter = 0;
            this._nRestartInterval = 0;
            if (myPM.RestartInterval != 0)
            {
                // Gives threads different first restart points: RestartInterval 100 with 4 threads
                // gives thread 1 a first interval of 25 and thread 2 one of 50. A result under 10
                // falls back to the full interval, e.g. 20 * 1 / 4 = 5 becomes 20.
                this._nRestartInterval = (myPM.RestartInterval * ithread) / myPM.NumberOfThreads;
                if (this._nRestartInterval < 10)
                    this._nRestartInterval = myPM.RestartInterval;
            }

            // Each Speed pair is a road-type code followed by the configured speed, passed
            // unchanged to DriverProfile.Speed.
            this.Param2_Interstate[0] = 1;
            this.Param2_Interstate[1] = myPM.SpeedInterstate;
            this.Param2_Arterial[0] = 4;
            this.Param2_Arterial[1] = myPM.SpeedArterial;
            this.Param2_Limited[0] = 2;
            this.Param2_Limited[1] = myPM.SpeedLimited;
            this.Param2_Other[0] = 3;
            this.Param2_Other[1] = myPM.SpeedOther;
            this.Param2_Street[0] = 5;
            this.Param2_Street[1] = myPM.SpeedStreet;
            // Preference pairs are filled only for preferred routing, and SetRouteParameters reads
            // them only under the same condition.
            if (myPM.RouteType == RouteTypeEnum.geoSegmentPreferred)
            {
                this.Param2_PInterstate[0] = 1;
                this.Param2_PInterstate[1] = myPM.PrefInterstate;
                this.Param2_POther[0] = 3;
                this.Param2_POther[1] = myPM.PrefOther;
                this.Param2_PArterial[0] = 4;
                this.Param2_PArterial[1] = myPM.PrefArterial;
                this.Param2_PToll[0] = 6;
                this.Param2_PToll[1] = myPM.PrefToll;
                this.Param2_PFerry[0] = 7;
                this.Param2_PFerry[1] = myPM.PrefFerry;
            }

            // Cost arrays are filled only when cost is requested; SetRouteParameters applies them
            // under the same check, so otherwise their null contents are never sent.
            if (myPM.CostRequested)
            {
                this.Param1_DrivingCostUnits[0] = (int)myPM.DrivingCostUnits;
                this.Param1_FuelConsumptionUnits[0] = (int)myPM.FuelConsumptionUnits;
                this.Param1_DrivingCost[0] = (decimal)myPM.DrivingCost;
                this.Param1_FuelConsumptionCity[0] = myPM.FuelConsumptionCity;
                this.Param1_FuelConsumptionHighway[0] = myPM.FuelConsumptionHighway;
            }

            // Rest stops count as enabled only when both RestStops and OvernightStays are on, the
            // same condition SetRouteParameters uses for the rest timings.
            this.Param1_IncludeRestStops[0] = myPM.RestStops && myPM.OvernightStays;
            this.Param1_TimeBetweenRests[0] = myPM.RestStopInterval_Day;
            this.Param1_RestStopDuration[0] = myPM.RestStopLength_Day;
        }

        /// <summary>
        /// Only sets a flag. The worker checks it as it takes each unit and after processing the
        /// current one; a unit finished after the stop is not added to the output queue.
        /// </summary>
        internal void StopProcessing()
        {
            this._bStopNow = true;
        }

        internal bool Finished => _bFinished;

        internal bool Error => _bError;

        /// <summary>
        /// Polls in steps of ProcessingParams.SleepPeriod until the worker sets _bFinished, with no
        /// timeout.
        /// </summary>
        internal void WaitUntilThreadHasStopped()
        {
            while (this._bFinished == false)
            {
                Thread.Sleep(ProcessingParams.SleepPeriod);
            }
        }

        /// <summary>
        /// Opens the application synchronously on the caller's thread. If that fails, including
        /// when the user declines to retry, the worker thread is never started and Finished and
        /// Error are both true on return.
        /// </summary>
        internal void StartProcessing()
        {
            ThreadStart myThreadDelegate = new ThreadStart(this.DoProcessing);
            this.myThread = new Thread(myThreadDelegate);
            // Flags are reset before StartMapPoint so that a failed start leaves exactly the
            // finished-with-error state.
            this._bFinished = false;
            this._bStopNow = false;
            this._bError = false;
            if (StartMapPoint(myPM.MapPointFile) == false)
            {
                this._bFinished = true;
                this._bError = true;
                return;
            }

            this.myThread.Start();
        }

        /// <summary>
        /// Consumes units until the input queue is marked complete and emptied, blocking while it
        /// is empty, then closes the application and sets _bFinished.
        /// </summary>
        private void DoProcessing()
        {
            this._bFinished = false;
            foreach (WorkUnit wu in _controller.InputQueue.GetConsumingEnumerable())
            {
                // The unit just taken from the queue is dropped here, not returned to either
                // queue.
                if (this._bStopNow || this._bError)
                {
                    // mapPoint is probably in some bad state so close mapPoint
                    this.CloseMapPoint();
                    this._bFinished = true;
                    return;
                }

                // ProcessWorkUnit returns true only when the calculated route's results could not
                // be read. The application is then fully restarted and the same unit retried until
                // it returns false or a stop is requested. The route counter is reset here but
                // _nRestartInterval is left as it is.
                while (ProcessWorkUnit(wu) && this._bStopNow == false)
                {
                    this.CloseMapPointForRestart();
                    this._iRouteCounter = 0;
                    if (StartMapPoint(myPM.MapPointFile) == false)
                    {
                        this._bFinished = true;
                        this._bError = true;
                        return;
                    }
                }

                if (this._bStopNow == false)
                {
                    // Units carrying an error code set by ProcessWorkUnit are passed on too; only
                    // a stop keeps a unit out of the output queue.
                    _controller.OutputQueue.Add(wu);
                    // Scheduled restart. After the first one the interval becomes the full
                    // RestartInterval, e.g. a thread staggered to 50 restarts after 50 routes,
                    // then after every 100.
                    if (this._nRestartInterval > 0 && this._iRouteCounter >= this._nRestartInterval)
                    {
                        this._iRouteCounter = 0; this._nRestartInterval = myPM.RestartInterval;
                        this.CloseMapPoint();
                        if (StartMapPoint(myPM.MapPointFile) == false)
                        {
                            this._bFinished = true; this._bError = true;
                            return;
                        }
                    }
                }
            }

            this.CloseMapPoint();
            this._bFinished = true;
        }

        /// <summary>
        /// Returns false once the unit is settled, meaning saved or marked with an error code, and
        /// true when route results could not be read and the caller should restart the application
        /// and retry.
        /// </summary>
        internal bool ProcessWorkUnit(WorkUnit wu)
        {
            object startLocation;
            object endLocation;
            object[] waypointArgs;
            object[] segmentArgs;
            double days;
            double time;
            startLocation = this.FindLocation(wu.StartLocation);
            // Nothing was obtained for the start point here, so there is nothing to release.
            if (startLocation == null) { wu.SetError(WorkUnit.ErrorCode.BadStart); return false; }
            endLocation = this.FindLocation(wu.EndLocation);
            if (endLocation == null)
            {
                ReleaseComObject(startLocation);
                wu.SetError(WorkUnit.ErrorCode.BadEnd);
                return false;
            }

            object[] args = new object[1];
            double straightDistance;
            double distance;
            decimal cost;
            // Straight-line mode skips routing: only DistanceTo is used, and time and cost are
            // saved as 0.
            if (myPM.RouteType == RouteTypeEnum.geoSegmentStraight)
            {
                args[0] = endLocation;
                straightDistance = (double)startLocation.GetType().InvokeMember("DistanceTo", System.Reflection.BindingFlags.InvokeMethod, null, startLocation, args);
                wu.Save(straightDistance, 0.0, 0.0);
                ReleaseComObject(startLocation);
                ReleaseComObject(endLocation);
                // Straight-line lookups also count toward the restart interval.
                if (myPM.RestartInterval > 0)
                    this._iRouteCounter++;
                return false;
            }

            // The single active route is reused for every unit: it is cleared, then its driver
            // profile is reapplied before the new waypoints are added.
            this._mpRoute.GetType().InvokeMember("Clear", System.Reflection.BindingFlags.InvokeMethod, null, this._mpRoute, null);
            this.SetRouteParameters();
            object waypoints = this._mpRoute.GetType().InvokeMember("Waypoints", System.Reflection.BindingFlags.GetProperty, null, this._mpRoute, null);
            // The same two-element array serves both Add calls, holding the location and then the
            // waypoint name.
            waypointArgs = new object[2];
            waypointArgs[0] = startLocation;
            waypointArgs[1] = "start";
            object waypoint = waypoints.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, waypoints, waypointArgs);
            segmentArgs = new object[1];
            segmentArgs[0] = myPM.RouteType;
            // RouteType becomes the segment preference of each waypoint; the straight-line type
            // never reaches this point.
            waypoint.GetType().InvokeMember("SegmentPreferences", System.Reflection.BindingFlags.SetProperty, null, waypoint, segmentArgs);
            waypointArgs[0] = endLocation;
            waypointArgs[1] = "end";
            waypoint = waypoints.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, waypoints, waypointArgs);
            segmentArgs[0] = myPM.RouteType;
            waypoint.GetType().InvokeMember("SegmentPreferences", System.Reflection.BindingFlags.SetProperty, null, waypoint, segmentArgs);
            // Drops this array's reference to the end location; the object itself is released
            // after the route is read.
            waypointArgs[0] = null;
            // Counted before Calculate, so routes that fail to calculate still count toward the
            // restart interval.
            if (myPM.RestartInterval > 0)
                this._iRouteCounter++;
            try
            {
                this._mpRoute.GetType().InvokeMember("Calculate", System.Reflection.BindingFlags.InvokeMethod, null, this._mpRoute, null);
            }
            catch (Exception)
            {
                // A calculation failure is recorded as BadRoute and returns false, so it does not
                // trigger a restart.
                wu.SetError(WorkUnit.ErrorCode.BadRoute);
                ReleaseComObject(startLocation);
                ReleaseComObject(endLocation);
                return false;
            }
            try
            {
                distance = (double)this._mpRoute.GetType().InvokeMember("Distance", System.Reflection.BindingFlags.GetProperty, null, this._mpRoute, null);
                cost = (decimal)this._mpRoute.GetType().InvokeMember("Cost", System.Reflection.BindingFlags.GetProperty, null, this._mpRoute, null);
                // OvernightStays selects TripTime instead of DrivingTime; either value goes
                // through myPM.ConvertTime before saving.
                if (myPM.OvernightStays)
                    days = (double)this._mpRoute.GetType().InvokeMember("TripTime", System.Reflection.BindingFlags.GetProperty, null, this._mpRoute, null);
                else
                    days = (double)this._mpRoute.GetType().InvokeMember("DrivingTime", System.Reflection.BindingFlags.GetProperty, null, this._mpRoute, null);
            }
            catch (Exception)
            {
                // A read failure leaves the unit without an error code and returns true, which
                // makes DoProcessing restart the application and retry this unit.
                ReleaseComObject(startLocation);
                ReleaseComObject(endLocation);
                return true;
            }
            time = this.myPM.ConvertTime(days);
            wu.Save(distance, time, (double)cost);
            ReleaseComObject(startLocation);
            ReleaseComObject(endLocation);
            return false;
        }

        /// <summary>
        /// Dispatches on LocationType; any other type yields null, which ProcessWorkUnit records as
        /// BadStart or BadEnd.
        /// </summary>
        private object FindLocation(WPLoc wp)
        {
            if (wp.LocationType == LocationTypeEnum.Pushpins)
            {
                return this.FindPinLocation(wp.PinName);
            }
            if (wp.LocationType == LocationTypeEnum.Coordinates)
            {
                return this.FindCoordLocation(wp.Longitude, wp.Latitude);
            }
            if (wp.LocationType == LocationTypeEnum.StreetAddress)
            {
                return this.FindAddressLocation(wp.Street, wp.City, wp.OtherCity, wp.Region, wp.Postcode, wp.Country);
            }
            return null;
        }

        /// <summary>
        /// Checks the cache first. A cached hit is rebuilt into a location from its coordinates,
        /// and a cached miss returns null without querying the map, so only uncached pin names
        /// reach the map.
        /// </summary>
        private object FindPinLocation(string sPinName)
        {
            CachedLoc loc = this._controller.LocationCache.FindPin(sPinName);
            if (loc != null)
            {
                if (loc.Found)
                {
                    return this.FindCoordLocation(loc.Longitude, loc.Latitude);
                }
                return null;
            }
            object[] args = new object[1];
            args[0] = sPinName;
            object pushpin = this._mpMap.GetType().InvokeMember("FindPushpin", System.Reflection.BindingFlags.InvokeMethod, null, this._mpMap, args);
            // A missing pushpin is not cached, so later lookups of the same name query the map
            // again.
            if (pushpin == null)
            {
                return null;
            }
            object location = pushpin.GetType().InvokeMember("Location", System.Reflection.BindingFlags.GetProperty, null, pushpin, null);
            if (location == null)
            {
                // A pushpin that exists but has no location is cached as not found.
                this._controller.LocationCache.AddPinNotFound(sPinName);
            }
            else
            {
                double lng = (double)location.GetType().InvokeMember("Longitude", System.Reflection.BindingFlags.GetProperty, null, location, null);
                double lat = (double)location.GetType().InvokeMember("Latitude", System.Reflection.BindingFlags.GetProperty, null, location, null);
                // The cache holds coordinates, not the COM object, so a later lookup on any
                // thread's map rebuilds the location through FindCoordLocation.
                this._controller.LocationCache.AddPin(sPinName, lng, lat);
            }
            return location;
        }

        private object FindCoordLocation(double lng, double lat)
        {
            // Out-of-range coordinates return null, which surfaces as BadStart or BadEnd; the
            // bounds ±180 and ±90 themselves are accepted.
            if ((((lng < -180.0) || (lng > 180.0)) || (lat < -90.0)) || (lat > 90.0))
            {
                return null;
            }
            object[] args = new object[3];
            // GetLocation receives latitude, then longitude, then altitude, the reverse of this
            // method's parameter order.
            double altitude = 100.0;
            args[0] = lat;
            args[1] = lng;
            args[2] = altitude;
            return this._mpMap.GetType().InvokeMember("GetLocation", System.Reflection.BindingFlags.InvokeMethod, null, this._mpMap, args);
        }

        private object FindAddressLocation(string street, string city, string othercity, string region, string postcode, int country)
        {
            // Same cache-first logic as FindPinLocation: a hit is rebuilt from coordinates and a
            // cached miss returns null without querying the map.
            CachedLoc loc = this._controller.LocationCache.FindAddress(street, city, othercity, region, postcode, country);
            if (loc != null)
            {
                if (loc.Found)
                {
                    return this.FindCoordLocation(loc.Longitude, loc.Latitude);
                }
                return null;
            }
            object[] args = new object[6];
            args[0] = street;
            args[1] = city;
            args[2] = othercity;
            args[3] = region;
            args[4] = postcode;
            args[5] = country;
            object results = this._mpMap.GetType().InvokeMember("FindAddressResults", System.Reflection.BindingFlags.InvokeMethod, null, this._mpMap, args);
            int quality = (int)results.GetType().InvokeMember("ResultsQuality", System.Reflection.BindingFlags.GetProperty, null, results, null);
            // Only quality values 0 and 1 are accepted, and item 1 of the results is taken.
            if ((quality == 0) || (quality == 1))
            {
                args = new object[1];
                args[0] = 1;
                object ret = results.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, results, args);
                // The results collection is released once the item is taken; the returned item is
                // released later by ProcessWorkUnit.
                ReleaseComObject(results);
                double lng = (double)ret.GetType().InvokeMember("Longitude", System.Reflection.BindingFlags.GetProperty, null, ret, null);
                double lat = (double)ret.GetType().InvokeMember("Latitude", System.Reflection.BindingFlags.GetProperty, null, ret, null);
                this._controller.LocationCache.AddAddress(street, city, othercity, region, postcode, country, lng, lat);
                return ret;
            }
            ReleaseComObject(results);
            // Every other quality is cached as not found, so this address is not searched on the
            // map again.
            this._controller.LocationCache.AddAddressNotFound(street, city, othercity, region, postcode, country);
            return null;
        }

        /// <summary>
        /// Pushes the arrays prepared in the constructor onto the route's driver profile;
        /// ProcessWorkUnit calls it for every routed unit because the route object is reused.
        /// </summary>
        private void SetRouteParameters()
        {
            object driverProfile = this._mpRoute.GetType().InvokeMember("DriverProfile", System.Reflection.BindingFlags.GetProperty, null, this._mpRoute, null);
            driverProfile.GetType().InvokeMember("Speed", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_Interstate);
            driverProfile.GetType().InvokeMember("Speed", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_Arterial);
            driverProfile.GetType().InvokeMember("Speed", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_Limited);
            driverProfile.GetType().InvokeMember("Speed", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_Other);
            driverProfile.GetType().InvokeMember("Speed", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_Street);
            if (myPM.RouteType == RouteTypeEnum.geoSegmentPreferred)
            {
                driverProfile.GetType().InvokeMember("PreferredRoads", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_PInterstate);
                driverProfile.GetType().InvokeMember("PreferredRoads", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_POther);
                driverProfile.GetType().InvokeMember("PreferredRoads", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_PArterial);
                driverProfile.GetType().InvokeMember("PreferredRoads", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_PToll);
                // The ferry preference is applied only when the running application reported
                // region code 2.
                if (this._bEurope)
                {
                    driverProfile.GetType().InvokeMember("PreferredRoads", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param2_PFerry);
                }
            }
            if (myPM.CostRequested)
            {
                driverProfile.GetType().InvokeMember("DrivingCostUnits", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_DrivingCostUnits);
                driverProfile.GetType().InvokeMember("FuelConsumptionUnits", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_FuelConsumptionUnits);
                driverProfile.GetType().InvokeMember("DrivingCost", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_DrivingCost);
                driverProfile.GetType().InvokeMember("FuelConsumptionCity", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_FuelConsumptionCity);
                driverProfile.GetType().InvokeMember("FuelConsumptionHighway", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_FuelConsumptionHighway);
            }
            driverProfile.GetType().InvokeMember("IncludeRestStops", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_IncludeRestStops);
            // Rest timings are set only under the same condition that was stored in
            // Param1_IncludeRestStops.
            if (myPM.RestStops && myPM.OvernightStays)
            {
                driverProfile.GetType().InvokeMember("TimeBetweenRests", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_TimeBetweenRests);
                driverProfile.GetType().InvokeMember("RestStopDuration", System.Reflection.BindingFlags.SetProperty, null, driverProfile, this.Param1_RestStopDuration);
            }
            // The profile is fetched fresh on every call, so its reference is released here.
            ReleaseComObject(driverProfile);
        }

        /// <summary>
        /// Releases a COM object; a managed stand-in needs no release.
        /// </summary>
        private static void ReleaseComObject(object o)
        {
            if (Marshal.IsComObject(o))
                Marshal.ReleaseComObject(o);
        }

        /// <summary>
        /// Closes any open application first, then under the shared lock creates a hidden instance,
        /// opens the map file only for pushpin input, sets distance units and stores the active map
        /// and route. Returns false after showing a message if any step fails or the user declines
        /// to retry.
        /// </summary>
        private bool StartMapPoint(string fname)
        {
            object[] unitsArgs;
            object[] openMapArgs;
            bool retry;
            if (this._mpApp != null)
                this.CloseMapPoint();
            lock (_oCreatorLock)
            {
                unitsArgs = new object[1];
                openMapArgs = new object[2];
                retry = true;
                // Creation is retried for as long as the user answers Yes; the lock stays held
                // while the dialog waits, so other threads' starts and closes wait as well.
                while (retry)
                {
                    try
                    {
                        this._mpApp = Microsoft.VisualBasic.Interaction.CreateObject("MapPoint.Application");
                        this._mpApp.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, this._mpApp, this.Param1_False);
                        retry = false;
                    }
                    catch (Exception exception)
                    {
                        if (MessageBox.Show("Could not start MapPoint. This might be because the operating system was paused, or MapPoint has not been properly installed.\nError Message:" + exception.Message + "\nWould you like to try again?", "MPMileage: MapPoint Error", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                        {
                            retry = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                openMapArgs[0] = fname;
                openMapArgs[1] = false;
                // Only pushpin input opens the map file; other location types use whatever
                // ActiveMap the new instance has.
                if (myPM.LocationType == LocationTypeEnum.Pushpins)
                {
                    try
                    {
                        this._mpApp.GetType().InvokeMember("OpenMap", System.Reflection.BindingFlags.InvokeMethod, null, this._mpApp, openMapArgs);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Could not open the input MapPoint file - Does it exist and is it of the correct format?", "MPMileage: MapPoint Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this._mpMap = null;
                        this._mpRoute = null;
                        this._mpApp.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, this._mpApp, null);
                        this._mpApp = null;
                        return false;
                    }
                }
                try
                {
                    unitsArgs[0] = myPM.DistanceUnits;
                    this._mpApp.GetType().InvokeMember("Units", System.Reflection.BindingFlags.SetProperty, null, this._mpApp, unitsArgs);
                    this._mpMap = this._mpApp.GetType().InvokeMember("ActiveMap", System.Reflection.BindingFlags.GetProperty, null, this._mpApp, null);
                    this._mpRoute = this._mpMap.GetType().InvokeMember("ActiveRoute", System.Reflection.BindingFlags.GetProperty, null, this._mpMap, null);
                    int region = (int)this._mpApp.GetType().InvokeMember("Region", System.Reflection.BindingFlags.GetProperty, null, this._mpApp, null);
                    // Region code 2 sets _bEurope, which SetRouteParameters uses to decide on the
                    // ferry preference.
                    this._bEurope = region == 2;
                }
                catch (Exception)
                {
                    MessageBox.Show("There was a problem initializing MapPoint: Was it installed correctly?", "MPMileage: MapPoint Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this._mpMap = null;
                    this._mpRoute = null;
                    this._mpApp.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, this._mpApp, null);
                    this._mpApp = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets Saved to true on the map and then calls Quit; if either call throws, the references
        /// are dropped without quitting.
        /// </summary>
        private void CloseMapPoint()
        {
            if (this._mpApp != null)
            {
                lock (_oCreatorLock)
                {
                    this._mpRoute = null;
                    try
                    {
                        this._mpMap.GetType().InvokeMember("Saved", System.Reflection.BindingFlags.SetProperty, null, this._mpMap, this.Param1_True);
                        this._mpMap = null;
                        this._mpApp.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, this._mpApp, null);
                        this._mpApp = null;
                    }
                    catch (Exception)
                    {
                        this._mpMap = null;
                        this._mpApp = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same shutdown as CloseMapPoint, followed by two rounds of garbage collection, finalizer
        /// waits and 200 ms pauses before the caller starts a new instance. It is used only for the
        /// retry restart in DoProcessing.
        /// </summary>
        private void CloseMapPointForRestart()
        {
            if (this._mpApp != null)
            {
                lock (_oCreatorLock)
                {
                    this._mpRoute = null;
                    try
                    {
                        this._mpMap.GetType().InvokeMember("Saved", System.Reflection.BindingFlags.SetProperty, null, this._mpMap, this.Param1_True);
                        this._mpMap = null;
                        this._mpApp.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, this._mpApp, null);
                        this._mpApp = null;
                    }
                    catch (Exception)
                    {
                        this._mpMap = null;
                        this._mpApp = null;
                    }
                }
                // Collecting and running finalizers lets runtime-callable wrappers still held from
                // the old instance release their COM references.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Thread.Sleep(200);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Thread.Sleep(200);
            }
        }
    }
}
