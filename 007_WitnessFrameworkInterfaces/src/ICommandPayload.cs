/*
 * Payload attached to a command; it carries just one IArea.
 */
namespace Witness.Framework.Interfaces
{
    public interface ICommandPayload
    {
        IArea Area { get; set; }
    }
}
