namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ITrackerDataDistribution - defines how tracts get sent out to clients
    /// 
    /// Frequency etc?
    /// </summary>
    public interface ITrackerDataDistributionStatus
    {
        /// <summary>
        /// Gets or sets a value indicating whether [is acive].
        /// </summary>
        /// <value><c>true</c> if [is acive]; otherwise, <c>false</c>.</value>
        bool Active { get; set; }
    }
}
