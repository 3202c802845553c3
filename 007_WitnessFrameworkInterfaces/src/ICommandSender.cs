/*
 * Identifies the sender of a command by id, with a network address and port.
 */
namespace Witness.Framework.Interfaces
{
    public interface ICommandSender
    {
        string SenderId { get; set; }

        string NetworkAddress { get; set; }

        int NetworkPort { get; set; }        
    }
}
