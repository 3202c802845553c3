/*
 * Outcome of a command, where Success is zero and therefore the default.
 */
namespace Witness.Plugin.ICD001Interface.Commands
{
    public enum CommandStatus
    {
        Success,
        
        Failure
    }
}
