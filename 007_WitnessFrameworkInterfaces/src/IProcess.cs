namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IProcess
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        /// Start process
        /// </summary>
        void Start();

        /// <summary>
        /// Stop process
        /// </summary>
        void Stop();
    }
}
