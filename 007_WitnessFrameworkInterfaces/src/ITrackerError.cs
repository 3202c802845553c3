using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     ITrackerData Error - reports common track based errors
    /// </summary>
    public interface ITrackerError
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        string Message { get; }

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        TrackerErrorCodes Code { get; }

        /// <summary>
        /// Gets the data sent with the error, normally raw data that caused the error.
        /// </summary>
        /// <value>The data.</value>
        byte[] Data { get; }
    }
}
