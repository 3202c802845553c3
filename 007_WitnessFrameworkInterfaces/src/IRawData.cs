namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IRawData
    /// </summary>
    public interface IRawData
    {
        /// <summary>
        /// Gets the raw data.
        /// </summary>
        /// <value>The raw data.</value>
        byte[] RawData { get; }
    }
}
