using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace MPMileage
{
    /// <summary>
    /// Encapsulates the data manager, location cache, and back-end processing threads.  Manages "high-level" interaction with the UI.  Wraps the background thread. 
    /// </summary>
    class Controller
    {
        #region Private members
        private ParameterModel myPM;
        private DataManager myDM;
        private LocationCache myCache;
        private bool _bStopNow;         // if this is true, then the Controller should stop and cleanup processing
        private bool _bFinished;        // true if the Controller has stopped
        private bool _bError;           // if true, kill all processing threads and quit
        private Thread myThread;        

        private ProcessingThread[] _thProcessors;   // array of processing threads (where the calculation of mileage takes place)
        private int _nThreads;                      // number of active threads
        private BlockingCollection<WorkUnit> _inputQueue;        // queue of work units as read from the database
        private BlockingCollection<WorkUnit> _outputQueue;       // queue of finished work unit after they have been processed but not yet saved to the DB
        #endregion

        #region Public Members
        internal Controller(ParameterModel pm)
        {
            myPM = pm;
            myDM = new DataManager(pm);
            myCache = new LocationCache();

            _bFinished = false;
            _bStopNow = false;
            _bError = false;
        }

        internal DataManager DataManager { get { return myDM; } }
        internal LocationCache LocationCache { get { return myCache; } }

        /// <summary>
        /// Top level function to start processing 
        /// </summary>
        internal void StartProcessing()
        {
            ThreadStart tdelegate = new ThreadStart(this.DoProcessing);
            myThread = new Thread(tdelegate);
            // The flags are reset before the thread starts, so Finished reads false as soon as
            // this returns.
            _bFinished = false;
            _bStopNow = false;
            _bError = false;
            myThread.Start();
        }

        /// <summary>
        /// Set internal flag to cause the Controller thread and all worker threads to stop as soon as possible
        /// </summary>
        internal void StopProcessing()
        {
            _bStopNow = true;
        }

        /// <summary>
        /// Returns true if the controller and worker threads have finished
        /// </summary>
        internal bool Finished { get { return _bFinished; } }

        /// <summary>
        /// Returns true if an error condition has occurred in the controller or worker threads
        /// </summary>
        internal bool Error { get { return _bError; } }

        /// <summary>
        /// Returns true if user interrupted processing 
        /// </summary>
        internal bool StoppedByUser { get { return _bStopNow; } }

        /// <summary>
        /// Returns the number of completed rows (while processing).  Always "0" if processing has not yet started.
        /// </summary>
        internal int RowsCompleted { get { return myDM.RowsWritten; } }

        /// <summary>
        /// Returns the total number of data rows in the input file set.
        /// </summary>
        internal int TotalDataRows { get { return myDM.TotalInputRows; } }

        /// <summary>
        /// Returns the number of Work Units that were skipped without processing because the Location was unknown or the observation 
        /// was not on a scheduled train.
        /// </summary>
        internal int RowsSkipped { get { return myDM.RowsSkipped; } }

        /// <summary>
        /// Returns the queue of input work units fetched from the DB.  Public so processing threads can access
        /// </summary>
        internal BlockingCollection<WorkUnit> InputQueue { get { return _inputQueue; } }

        /// <summary>
        /// Returns the queue of work units that have been processed (but not yet committed to the DB)
        /// </summary>
        internal BlockingCollection<WorkUnit> OutputQueue { get { return _outputQueue; } } 
        #endregion

        #region Private members
        /// <summary>
        /// Blocks while waiting for the threads to stop.
        /// </summary>
        internal void WaitUntilThreadHasStopped()
        {
            // Polls every SleepPeriod milliseconds. Only DoProcessing sets the flag, as its very
            // last step.
            while (!_bFinished)
            {
                Thread.Sleep(ProcessingParams.SleepPeriod);
            }
        }

        /// <summary>
        /// Main utility function called by the Controller thread.  
        /// </summary>
        private void DoProcessing()
        {
            /// Connect to the database to fetch data rows 
            if (!myDM.OpenForProcessing()) { MessageBox.Show("Could not open the database.", "MPMileage: Error", MessageBoxButtons.OK, MessageBoxIcon.Error); _bError = true; }

            // Each run gets a fresh cache, which is cleared again when processing ends.
            myCache = new LocationCache();

            /// Create the queues and processing threads
            _inputQueue = new BlockingCollection<WorkUnit>(new ConcurrentQueue<WorkUnit>());
            _outputQueue = new BlockingCollection<WorkUnit>(new ConcurrentQueue<WorkUnit>());
            _nThreads = myPM.NumberOfThreads;
            // With fewer rows than threads, a single worker is used.
            if (myDM.TotalInputRows < _nThreads) { _nThreads = 1; } // don't multitask a small file

            _thProcessors = new ProcessingThread[_nThreads];
            for (int i = 0; i < _nThreads; i++)
            {
                _thProcessors[i] = new ProcessingThread(myPM, this, i);
                _thProcessors[i].StartProcessing();
                // A start failure ends the loop early and leaves the later slots null, so the
                // cleanup below checks for null.
                if (_thProcessors[i].Error)
                {
                    _bError = true;
                    break;
                }
            }

            bool queryData = true;      // a flag to indicate whether to keep fetching data from the DB

            /// Until we have processed all the rows of data, while we are not asked to stop ...
            while (!_bStopNow && !_bError)
            {
                // Records whether this pass did any work, so that an idle pass sleeps instead of
                // spinning.
                bool processedSomethingThisPass = false;

                /// if there is data, read more data and enqueue
                bool checkQueue = _inputQueue.Count < ProcessingParams.MinQueueSize;
                // The queue is refilled only below MinQueueSize, so it holds at most MinQueueSize
                // - 1 + BatchSize work units (2999).
                if (queryData && checkQueue)
                {
                    if (_bError || _bStopNow) { break; }    // if error, stop immediately
                    // The batch ends early at end of data, on a user stop or on an error.
                    for (int i = 0; i < ProcessingParams.BatchSize && queryData && (!_bStopNow && !_bError); i++)
                    {
                        WorkUnit wu = myDM.FetchNextWorkUnit();
                        // Null means no rows are left. Completing the queue lets workers drain it
                        // and then finish.
                        if (wu == null)
                        {
                            queryData = false;
                            _inputQueue.CompleteAdding();
                        }
                        else { _inputQueue.Add(wu); }
                    }

                    processedSomethingThisPass = true;
                }

                if (_bError) { break; }                 // this may get triggered again on the inner loop below 

                // Results still waiting in the output queue are dropped, not saved.
                if (_bStopNow) { break; }               // bail out and don't commit anything if the user stopped us

                /// Commit all available completed work units 
                while (_outputQueue.Count > 0 && (!_bError && !_bStopNow))
                {
                    WorkUnit wu = _outputQueue.Take();
                    // A true result is treated as a database error.
                    if (myDM.SaveCompletedWorkUnit(wu)) { _bError = true; }     // DB error.  Processing threads will see errors and stop.
                    processedSomethingThisPass = true;
                }

                /// if all threads have completed, stop here
                bool allThreadsAreDone = true;
                // A worker can queue its last result after the commit step, so the loop also waits
                // for the output queue to be empty.
                foreach (ProcessingThread th in _thProcessors)
                {
                    if (th.Error) { _bError = true; }
                    if (_bError || _bStopNow) { break; }
                    allThreadsAreDone = allThreadsAreDone && th.Finished;
                }

                // All workers have finished and every result is saved, so the stop-and-wait block
                // below is skipped.
                if (allThreadsAreDone && _outputQueue.Count == 0) { break; }       // stop looping and write out the final results

                /// if we've done nothing during this whole loop pass--no new data, no new results--and no errors occurred, sleep.
                if (!processedSomethingThisPass && !_bStopNow && !_bError)
                {
                    Thread.Sleep(ProcessingParams.SleepPeriod);
                }
            }


            /// Errors have occurred or user has stopped processing.  Stop the threads 
            if (_bStopNow || _bError)
            {
                // The queue may already be complete from end of data. All workers are told to stop
                // before any is waited on, so they wind down together.
                _inputQueue.CompleteAdding();
                foreach (ProcessingThread th in _thProcessors)
                {
                    if (th != null) { th.StopProcessing(); }
                }
                foreach (ProcessingThread th in _thProcessors)
                {
                    if (th != null) { th.WaitUntilThreadHasStopped(); }
                }
            }

            /// That's it!
            myDM.Close();
            myCache.Clear();
            // This is set last, so anyone waiting sees the database already closed and the cache
            // cleared.
            _bFinished = true;
        }         
        #endregion
    }
}
