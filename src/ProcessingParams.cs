namespace MPMileage
{
    /// <summary>
    /// Controls how many rows are fetched from the database, when to sleep if a thread has to wait on another thread.
    /// Increasing any of these parameters will decrease the frequency with which the program access the database.
    /// </summary>
    class ProcessingParams
    {
        /// <summary>
        /// Milliseconds, as passed to Thread.Sleep.
        /// </summary>
        internal const int SleepPeriod = 250;
        /// <summary>
        /// The input queue is refilled only when it holds fewer than this.
        /// </summary>
        internal const int MinQueueSize = 1000;
        internal const int BatchSize = 2000;
    }
}
