namespace BraveVel.Collections
{
    /// <summary>
    /// Keeps only the newest 255 test records; once full, each new record pushes out the oldest.
    /// </summary>
    public class FlowRateDataCollection : FixedConcurrentQueue<FlowRateData>
    {
        /// <summary>
        /// The reason the 255 is hard coded is because we know that the module ring buffer has
        /// 255 entries.   So if we create more than this then we run the risk of bad data when getting
        /// data from LCD.   The higher the better since it allows for the most amount of data to get
        /// uploaded quicker before the ring buffer heads overwrite the data.
        /// Note:  If the data collection is full it only means that there were >= 255 tests that were logged to the module at some
        /// point and we only have the last 255 tests within that time frame.   It does not mean that we finished all 255.
        /// </summary>
        public FlowRateDataCollection() : base(255)
        {
        }
    }
}
