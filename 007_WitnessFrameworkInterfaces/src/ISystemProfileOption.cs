/*
 * A menu option for a system profile, tied to a relay input id.
 */
namespace Witness.Framework.Interfaces
{
    public interface ISystemProfileOption : IMenuOption
    {
        int RelayInputId { get; set; }
    }
}
