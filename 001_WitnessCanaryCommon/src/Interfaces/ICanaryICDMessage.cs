namespace Witness.Canary.Common.Interfaces
{
    /// <summary>
    /// Marks a message that the plugin server passes to plugins through SendIcdMessage and
    /// OnNewICDMessage; plugins test for the concrete message type they handle.
    /// </summary>
    public interface ICanaryICDMessage
    {
    }
}
