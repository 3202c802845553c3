namespace Witness.Canary.Common.Interfaces
{
    /// <summary>
    /// Interface for a client that is establishing a connection to the witness server.
    /// </summary>
    public interface IConnectable
    {
        /// <summary>
        /// Initiates a connection to the witness server.
        /// </summary>
        void Connect();

        /// <summary>
        /// Disconnects from the witness server.
        /// </summary>
        void Disconnect();
    }
}
